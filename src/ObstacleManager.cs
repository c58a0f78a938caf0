/*
 * Shows and animates obstacles around the next basket according to a numeric type. SetObstacle
 * first hides everything through HideAllObstacle, then picks entries of Obstacle_List by fixed
 * index, positions them relative to the next basket's position, and may scale them or start
 * looping tweens. Update spins entries 3, 4 and 6 every frame while their flags are set. Those
 * flags and all tweens are cleared by HideAllObstacle, which InitGame also calls.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ObstacleManager : MonoBehaviour {

    /// <summary>
    /// Entries are addressed by fixed index, 0 through 7, so the list must hold at least eight
    /// transforms.
    /// </summary>
    public List<Transform> Obstacle_List = new List<Transform>();

    /// <summary>
    /// Each flag enables the per-frame spin of one obstacle in Update. SetObstacle sets them and
    /// HideAllObstacle clears them.
    /// </summary>
    bool IsRotate_4 = false;
    bool IsRotate_5 = false;
    bool IsRotate_11 = false;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The spin is a fixed step per frame, so its speed depends on frame rate. At 60 fps, -3
        // degrees a frame is 180 degrees a second.
        if(IsRotate_4)
        {
            Obstacle_List[3].transform.Rotate(new Vector3(0,0,-3));
        }

        if (IsRotate_5 )
        {
            Obstacle_List[4].transform.Rotate(new Vector3(0, 0, -3));
        }

        if (IsRotate_11)
        {
            // This entry turns at half the step of the other two.
            Obstacle_List[6].transform.Rotate(new Vector3(0, 0, -1.5f));
        }

    }

    public void InitGame()
    {
        HideAllObstacle();
    }

    /// <summary>
    /// BasketBall is the next basket's position and NowBasket the current one's. Both are struct
    /// copies, so the edits below never reach the caller. Types 4 through 17 are handled, and any
    /// other value only hides all obstacles.
    /// </summary>
    public void SetObstacle(Vector3 NowBasket,Vector3 BasketBall,int Type)
    {
        // Hiding first leaves only this type's obstacles visible, and it also stops earlier spins
        // and tweens.
        HideAllObstacle();

        switch (Type)
        { 
              case 4:
                BasketBall.y += 2;
                Obstacle_List[0].localPosition = BasketBall;
                Obstacle_List[0].gameObject.SetActive(true);
                break;

            case 5:
                // The offset pushes the obstacle away from the current basket. With the current
                // basket at x 2 and the next at x -1, the difference is positive, so the obstacle
                // goes to x -1.75, 0.5 higher.
                if (NowBasket.x - BasketBall.x > 0)
                {
                    BasketBall.x -= 0.75f;
                }
                else
                {
                    BasketBall.x += 0.75f;
                }
                BasketBall.y += 0.5f;
                Obstacle_List[1].localPosition = BasketBall;
                Obstacle_List[1].localScale = new Vector3(0.5f, 0.5f, 0);
                Obstacle_List[1].gameObject.SetActive(true);
                break;
            case 6:
                // This moves the obstacle 2 units toward the centre line. A basket at x 1.5 puts
                // it at -0.5.
                if (BasketBall.x > 0)
                {
                    BasketBall.x -= 2;
                }
                else
                {
                    BasketBall.x += 2;
                }
                Obstacle_List[1].localPosition = BasketBall;
                Obstacle_List[1].localScale = new Vector3(0.5f, 0.8f, 0);
                Obstacle_List[1].gameObject.SetActive(true);
                break;
            case 7:
                Obstacle_List[3].localPosition = BasketBall;
                IsRotate_4 = true;
                Obstacle_List[3].gameObject.SetActive(true);
                break;
            case 8:
                // The obstacle is centred horizontally and set halfway between the two baskets.
                // With the next basket at y 6 and the current one at y 2, it lands at y 4.
                BasketBall.x = 0;
                BasketBall.y -= (BasketBall.y - NowBasket.y) / 2;
                Obstacle_List[4].localPosition = BasketBall;
                IsRotate_5 = true;
                Obstacle_List[4].gameObject.SetActive(true);
                break;
            case 9:
                // The obstacle sits at the mirror image of the next basket across x = 0. A basket
                // at x 1.8 gives -1.8.
                BasketBall.x = -BasketBall.x;
                Obstacle_List[2].localPosition = BasketBall;
                Obstacle_List[2].localScale = Vector3.one;
                Obstacle_List[2].gameObject.SetActive(true);
                break;
            case 10:
                BasketBall.y += 1.5f;
                Obstacle_List[5].localPosition = BasketBall;
                Obstacle_List[5].gameObject.SetActive(true);
                break;
            case 11:
                Obstacle_List[6].localPosition = BasketBall;
                Obstacle_List[6].gameObject.SetActive(true);
                IsRotate_11 = true;
                break;
            case 12:
                // A coin flip picks which side, 1.1 to the right or to the left.
                float r = Random.Range(0f, 1f);
                if (r > 0.5)
                {
                    BasketBall.x += 1.1f;
                }
                else
                {
                    BasketBall.x -= 1.1f;
                }
                Obstacle_List[0].localPosition = BasketBall;
                Obstacle_List[0].gameObject.SetActive(true);
                break;
            case 13:
                // Two posts flank the basket, one 1.1 to each side.
                Vector3 left = BasketBall;
                left.x += 1.1f;
                Vector3 right = BasketBall;
                right.x -= 1.1f;
                Obstacle_List[0].localPosition = left;
                Obstacle_List[0].gameObject.SetActive(true);
                Obstacle_List[7].localPosition = right;
                Obstacle_List[7].gameObject.SetActive(true);
                break;
            case 14:
                BasketBall.y += 2f;
                Obstacle_List[1].localPosition = BasketBall;
                Obstacle_List[1].localScale = new Vector3(0.5f, 0.5f, 0);
                Obstacle_List[1].gameObject.SetActive(true);
                break;
            case 15:
                float rnum = Random.Range(0f, 1f);
                Vector3 Shu = BasketBall;
                Vector3 Heng = BasketBall;
                if (rnum > 0.5)
                {
                    Shu.x += 1.1f;
                    Heng.x -= 2f;
                }
                else
                {
                    Shu.x -= 1.1f;
                    Heng.x += 2f;
                }
                Obstacle_List[0].localPosition = Shu;
                Obstacle_List[0].gameObject.SetActive(true);
                Obstacle_List[1].localPosition = Heng;
                Obstacle_List[1].localScale = new Vector3(0.5f, 0.5f, 0);
                Obstacle_List[1].gameObject.SetActive(true);
                break;
            case 16:
                BasketBall.x = -BasketBall.x;
                Obstacle_List[2].localPosition = BasketBall;
                Obstacle_List[2].localScale = new Vector3(0.5f, 1, 0);
                Obstacle_List[2].gameObject.SetActive(true);
                // This slides from the mirrored x to the centre over 2 s and back, forever, until
                // HideAllObstacle kills it.
                Obstacle_List[2].transform.DOLocalMoveX(0f, 2f).SetLoops(-1, LoopType.Yoyo);
                break;
            case 17:
                if (BasketBall.x > 0)
                {
                    BasketBall.x -= 1.5f;
                }
                else
                {
                    BasketBall.x += 1.5f;
                }
                BasketBall.y -= 0.5f;
                Obstacle_List[1].localPosition = BasketBall;
                Obstacle_List[1].localScale = new Vector3(0.5f, 0.5f, 0);
                Obstacle_List[1].gameObject.SetActive(true);
                // The obstacle bobs between its start y and 1 unit above, over 2 s each way.
                Obstacle_List[1].transform.DOLocalMoveY(BasketBall.y + 1f, 2f).SetLoops(-1, LoopType.Yoyo);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Deactivates every obstacle and kills its tweens even when it is already hidden, then stops
    /// all spins.
    /// </summary>
    void HideAllObstacle()
    {
        for (int i = 0; i < Obstacle_List.Count; i++)
        {
            if (Obstacle_List[i].gameObject.activeSelf)
            {
                Obstacle_List[i].gameObject.SetActive(false);
            }
            Obstacle_List[i].transform.DOKill();
        }
        IsRotate_4 = false;
        IsRotate_5 = false;
        IsRotate_11 = false;
    }

}
