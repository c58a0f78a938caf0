/*
 * The main scene, built in code as the editor would hold it: only what the scripts find or are
 * handed, wired as their fields and Find calls expect. Units are world units; the screen is 1080 by
 * 1920 pixels and shows 5.6 by 10 units around the camera.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the main scene's objects in code. The camera carries the two walls, the "Dead" trigger
/// and the "HighBasket" trigger as children, so they move with it. The manager objects stand at the
/// root. The Player object holds the ball, three baskets, the aim and move dot lines and the
/// obstacles, each handed to a Player field. Make names, tags, parents and places every object.
/// Build has to finish before the first Engine.Frame, which is why Program calls it before
/// Commands.Wait.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Where the first basket stands, and the next two.
    /// </summary>
    public static readonly Vector3 FirstBasket = new Vector3(-1.2f, 0, 0);
    /// <summary>
    /// Player.BasketVec3 gets a new List built from this array, so changes the player makes to its
    /// list leave this array as it is.
    /// </summary>
    public static readonly Vector3[] NextBaskets = { new Vector3(1.2f, 2, 0), new Vector3(-1.2f, 4, 0) };

    public static void Build()
    {
        GameObject camera = Make("Main Camera", null, 0, 0);
        // The camera stands at y 1, so a child's local y is one less than its world y.
        camera.transform.localPosition = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>();
        Walls(camera.transform);
        // The trigger is 6.5 below the camera. The view is 10 units tall, so its bottom edge is 5
        // below the camera, and the trigger sits 1.5 units under that edge.
        Box(Make("Dead", camera.transform, 0, -6.5f, "Dead"), 20, 1, true);
        GameObject high = Make("HighBasket", camera.transform, 0, 2.5f, "HighBasket");
        Box(high, 20, 1, true);
        high.AddComponent<ObStacle_HighBasket>().Effect = Make("Effect", high.transform, 0, 0);

        GameObject logo = Make("LogoPic", null, 0, 0);
        // GameControl is handed the logo object, which is built just above it as a separate root
        // object.
        Make("GameControl", null, 0, 0).AddComponent<GameControl>().LogoPic = logo;
        Make("UI", null, 0, 0).AddComponent<UI_Manager>();
        Make("ConfigLoad", null, 0, 0).AddComponent<ConfigLoad>();
        GameObject sound = Make("GameSoundManager", null, 0, 0);
        sound.AddComponent<GameSoundManager>();
        GameObject sources = Make("SoundList", sound.transform, 0, 0);
        // The six sources go under the SoundList child. BGM and GameBGM are direct children of the
        // sound manager.
        for (int i = 0; i < 6; i++)
        {
            Make("Source" + i, sources.transform, 0, 0).AddComponent<AudioSource>();
        }
        Make("BGM", sound.transform, 0, 0).AddComponent<AudioSource>();
        Make("GameBGM", sound.transform, 0, 0).AddComponent<AudioSource>();
        Make("GameSDKMsgManager", null, 0, 0).AddComponent<GameSDKMsgManager>();
        Make("UmengManager", null, 0, 0).AddComponent<UmengManager>();
        Make("GameTouch", null, 0, 0).AddComponent<GameTouch>();
        Make("UpdateFrame", null, 0, 0).AddComponent<UpdateFrame>();

        GameObject playerObject = Make("Player", null, 0, 0);
        Player player = playerObject.AddComponent<Player>();
        Transform root = playerObject.transform;
        // This is the Camera added above, since the camera object holds only that one.
        player.GameCamera = camera.GetComponent<Camera>();
        player.StartVec3 = FirstBasket;
        player.BasketVec3 = new List<Vector3>(NextBaskets);
        for (int i = 0; i < 2; i++)
        {
            player.StartTip.Add(Make("StartTip" + i, root, 0, 0));
        }
        // Each basket comes from the same Basket call and starts at the player's origin.
        player.nBall = Ball(root);
        player.NowBasket = Basket("BasketA", root);
        player.NextBasket = Basket("BasketB", root);
        player.WaitBasket = Basket("BasketC", root);
        // The aim line gets 10 dot children and the move line gets 6, named from "1" up.
        player.nAimLine = Dots("AimLine", root, 10).AddComponent<AimLine>();
        player.nAimLine.Axis_x = 2.6f;
        player.nMoveLine = Dots("MoveLine", root, 6).AddComponent<MoveLine>();
        player.Obstacle = Obstacles(root);
        player.Effect = Make("Effect", root, 0, 0);
        player.ErrorTouch = Make("ErrorTouch", root, 0, 0);
    }

    /// <summary>
    /// Make sets the parent before the position, so x and y are taken relative to the parent. With
    /// a null parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Box returns the collider so that callers can set its offset.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static void Walls(Transform camera)
    {
        foreach (string side in new[] { "Left", "Right" })
        {
            // Each wall is 0.4 wide and centred 3 from the camera, so its inner face is at 2.8.
            // That is half the 5.6-unit view width, which puts the faces right on the screen's
            // edges.
            GameObject wall = Make(side, camera, side == "Left" ? -3 : 3, 0, "Wall");
            Box(wall, 0.4f, 30, false);
            wall.AddComponent<Wall>().Main_Camera = camera;
            for (int i = 0; i < 3; i++)
            {
                Make("Effect" + i, wall.transform, 0, 0).AddComponent<Animation>();
            }
        }
    }

    static Ball Ball(Transform player)
    {
        GameObject go = Make("Ball", player, 0, 0, "Ball");
        Ball ball = go.AddComponent<Ball>();
        ball.My_Rigid2D = go.AddComponent<Rigidbody2D>();
        // Physics leaves the ball alone until something sets simulated to true.
        ball.My_Rigid2D.simulated = false;
        go.AddComponent<CircleCollider2D>().radius = 0.22f;
        ball.My_Effect1 = Make("My_Effect1", go.transform, 0, 0);
        ball.My_Effect2 = Make("My_Effect2", go.transform, 0, 0);
        return ball;
    }

    /// <summary>
    /// A hoop at half size: two small solid rims 1.2 to each side (0.58 in the world) and, between
    /// and below them, the trigger where the ball lands.
    /// </summary>
    static BasketNet Basket(string name, Transform player)
    {
        GameObject go = Make(name, player, 0, 0);
        // The 0.48 scale shrinks every size set below. The landing trigger of 1.8 by 0.4 with
        // offset -0.4 becomes 0.864 by 0.192 in the world, 0.192 below the basket's centre, and
        // each rim's radius of 0.1 becomes 0.048.
        go.transform.localScale = Vector3.one * 0.48f;
        BasketNet basket = go.AddComponent<BasketNet>();
        basket.nForce = 13;
        basket.minPower = 0.5f;
        basket.m_ObjAni = go.AddComponent<Animator>();
        Box(go, 1.8f, 0.4f, true).offset = new Vector2(0, -0.4f);
        basket.nNet = Make("Net", go.transform, 0, -0.7f).AddComponent<SpriteRenderer>();
        basket.nBallRoom = Make("BallRoom", go.transform, 0, -0.55f).transform;
        GameObject effect = Make("Effect", go.transform, 0, 0);
        Make("Fashe", effect.transform, 0, 0).AddComponent<Animation>();
        Make("fit", effect.transform, 0, 0);
        Make("effects_perfect", effect.transform, 0, 0);
        Make("Rim_UP", go.transform, 0, 0).AddComponent<SpriteRenderer>();
        Make("Rim_Down", go.transform, 0, 0).AddComponent<SpriteRenderer>();
        foreach (float x in new[] { -1.2f, 1.2f })
        {
            GameObject rim = Make(x < 0 ? "RimLeft" : "RimRight", go.transform, x, 0, "Rim");
            rim.AddComponent<CircleCollider2D>().radius = 0.1f;
            // Both rims get the basket's single Animator.
            rim.AddComponent<TouchKuang>().BasketAni = basket.m_ObjAni;
        }
        // The idle and scored sprite pairs are only handed to the basket. The Rim_UP and Rim_Down
        // renderers start with no sprite.
        basket.RimSprite_UP_S = new Sprite("rim_up_idle");
        basket.RimSprite_Down_S = new Sprite("rim_down_idle");
        basket.RimSprite_UP = new Sprite("rim_up_scored");
        basket.RimSprite_Down = new Sprite("rim_down_scored");
        return basket;
    }

    static GameObject Dots(string name, Transform player, int count)
    {
        GameObject go = Make(name, player, 0, 0);
        for (int i = 1; i <= count; i++)
        {
            Make(i.ToString(), go.transform, 0, 0);
        }
        return go;
    }

    /// <summary>
    /// The eight obstacles that ObstacleManager.SetObstacle places, in its order: bars, a round
    /// one (5), and turning ones (3, 4 and 6) that reach out from their centre.
    /// </summary>
    static ObstacleManager Obstacles(Transform player)
    {
        GameObject go = Make("ObstacleManager", player, 0, 0);
        ObstacleManager manager = go.AddComponent<ObstacleManager>();
        // Each row gives an obstacle's box width, height and vertical offset. For example, row 3
        // makes a 0.8 by 0.15 bar whose centre is 1.3 above the obstacle's origin. Row 5 is never
        // read, since obstacle 5 gets a circle instead.
        float[,] boxes = { { 0.15f, 1.2f, 0 }, { 2, 0.3f, 0 }, { 0.3f, 2, 0 }, { 0.8f, 0.15f, 1.3f }, { 1.6f, 0.15f, 0 }, { 0, 0, 0 }, { 0.6f, 0.15f, 1 }, { 0.15f, 1.2f, 0 } };
        for (int i = 0; i < 8; i++)
        {
            GameObject obstacle = Make("Obstacle" + i, go.transform, 0, 0);
            if (i == 5)
            {
                obstacle.AddComponent<CircleCollider2D>().radius = 0.3f;
                obstacle.AddComponent<ObStacle_Yuan>().Obj_Ani = obstacle.AddComponent<Animation>();
            }
            else
            {
                Box(obstacle, boxes[i, 0], boxes[i, 1], false).offset = new Vector2(0, boxes[i, 2]);
            }
            // The list index matches the row index i, which keeps the order that
            // ObstacleManager.SetObstacle expects.
            manager.Obstacle_List.Add(obstacle.transform);
        }
        return manager;
    }
}
