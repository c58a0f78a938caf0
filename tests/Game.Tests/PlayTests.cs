/*
 * Plays rounds of the examples/Host scene through the GameTest helpers. A drag held and released
 * aims and shoots, Throw places the ball with a set velocity, and Land scores without a throw.
 * Each test then reads the static GameData, the Player's baskets, ball and camera, the shown
 * screens and texts, and the printed audio, animation and SDK lines. Most tests start from
 * StartRound, and the relive tests start from MissWithTenPoints, a returning player with ten
 * points.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void DraggingTurnsTheBasketStretchesTheNetAndPastHalfPowerShowsTheAimLine()
    {
        StartRound();
        BasketNet basket = Player.NowBasket;
        // A 25-pixel pull is too short to count: power stays 0 and the basket does not turn.
        Hold(540, 1200, 540, 1175);
        Assert.Equal(0, GameData.TouchPower);
        Assert.Equal(0, basket.transform.localRotation.eulerAngles.z);
        Release();
        Commands.Wait(0.3f);

        // The button stays down from here to the end of the test, and each Hold moves the pointer
        // back to the start and then on. A 200-pixel pull gives 0.4, under the half power the aim
        // line needs.
        Hold(540, 1200, 520, 1000);
        Assert.Equal(0.4f, GameData.TouchPower, 3);
        Assert.NotEqual(0, basket.transform.localRotation.eulerAngles.z);
        Assert.True(basket.nNet.transform.localScale.y > 1);
        Assert.False(Player.nAimLine.gameObject.activeSelf);

        // A 300-pixel pull gives 0.6, past half, so the aim line appears and the drag is not
        // flagged as wrong.
        Hold(540, 1200, 470, 900);
        Assert.True(Player.nAimLine.gameObject.activeSelf);
        Assert.False(Player.ErrorTouch.activeSelf);

        // This pull goes 300 right and 300 down, 45 degrees off vertical. Every aim-line dot, with
        // its x taken as the line's local x plus its own, must still lie within ±2.6.
        Hold(540, 1200, 840, 900);
        Transform line = Player.nAimLine.transform;
        foreach (Transform dot in line)
        {
            Assert.InRange(line.localPosition.x + dot.localPosition.x, -2.6f, 2.6f);
        }
    }

    /// <summary>
    /// The expected powers fit the downward pull divided by 500, capped at 1: 107.5 / 500 = 0.215,
    /// and 800 / 500 is held to 1. A pull of 280 by 107.5 is about 69 degrees off straight down and
    /// counts, while 283.6 by 97.6 is about 71 degrees off, so power is 0 and the error mark shows.
    /// </summary>
    [Theory]
    [InlineData(0, -800, 1, false)]
    [InlineData(280, -107.5f, 0.215f, false)]
    [InlineData(-280, -107.5f, 0.215f, false)]
    [InlineData(283.6f, -97.6f, 0, true)]
    [InlineData(-283.6f, -97.6f, 0, true)]
    public void ADragCountsWithinSeventyDegreesOfStraightDown(float dx, float dy, float power, bool error)
    {
        StartRound();
        Hold(540, 1200, 540 + dx, 1200 + dy);

        Assert.Equal(power, GameData.TouchPower, 3);
        Assert.Equal(error, Player.ErrorTouch.activeSelf);
    }

    [Fact]
    public void ReleasingPastHalfPowerShootsAlongTheBasketAndTheCameraFollows()
    {
        StartRound();
        ClearOutput();
        Hold(540, 1200, 470, 900);
        // The basket's up direction is read while the drag is held, since the shot must leave
        // along it.
        Vector3 up = Player.NowBasket.transform.rotation * Vector3.up;
        Release();

        Rigidbody2D body = Player.nBall.My_Rigid2D;
        Assert.True(body.simulated);
        // A 0.6-power shot leaves at 13 × 0.6 = 7.8 units per second along that direction.
        Assert.Equal(13 * 0.6f * up.x, body.velocity.x, 3);
        Assert.Equal(13 * 0.6f * up.y, body.velocity.y, 3);
        Assert.Contains("[audio] ev_release_mid", Output);
        Commands.Wait(0.6f);
        Assert.True(Player.GameCamera.transform.localPosition.y > 1.2f);
    }

    [Fact]
    public void AWeakReleaseTurnsTheBasketBackAndShootsNothing()
    {
        StartRound();
        // A 200-pixel pull is 0.4 power, under half, so letting go shoots nothing and the basket
        // turns back upright within half a second.
        Hold(540, 1200, 500, 1000);
        Release();
        Commands.Wait(0.5f);

        Assert.False(Player.nBall.My_Rigid2D.simulated);
        Assert.Same(Player.NowBasket.nBallRoom, Player.nBall.transform.parent);
        Assert.Equal(0, Player.NowBasket.transform.localRotation.eulerAngles.z, 2);
    }

    [Fact]
    public void ScoringMovesBasketsAndCameraOnAndShowsThePoints()
    {
        StartRound();
        BasketNet next = Player.NextBasket;
        ClearOutput();
        // The first shot lands perfect for 2 points. The camera rises to y 3, and the new next
        // basket takes the second of the scene's preset positions.
        Shoot();

        Assert.Same(next, Player.NowBasket);
        Assert.Equal(2, GameData.Score);
        Assert.Equal(3, Player.GameCamera.transform.localPosition.y, 3);
        Assert.Equal(Scene.NextBaskets[1], Player.NextBasket.transform.localPosition);
        Assert.Equal("2", TextOf("UI_Main/GameBack/Score"));
        Assert.Equal("+2", TextOf("UI_Main/GetScore/2"));
        Assert.Equal(GameData.Language_List[1].Perfect + "!", TextOf("UI_Main/GetScore/0"));
        Assert.True(Player.Effect.activeSelf);
        Assert.Contains("[audio] ev_score_perfect_1", Output);
        Assert.Contains("[audio] confetti_burst_1", Output);
    }

    /// <summary>
    /// Scores in the next basket without a throw, as the ball landing in it does.
    /// </summary>
    static void Land()
    {
        Player.BuildBasketNet(Player.NextBasket.transform);
        Commands.Wait(0.7f);
    }

    [Fact]
    public void ABasketGivesPerfectPlusOneTimesBouncesPlusOnePlusFiveForHighAtMostThirty()
    {
        StartRound();
        GameData.Perfect = 3;
        GameData.Bounce = 2;
        GameData.HighBasket = 1;
        Land();
        // (3 + 1) × (2 + 1) + 5 for the high basket = 17, and the Perfect label shows the streak
        // as x3.
        Assert.Equal(17, GameData.Score);
        Assert.True(Player.Effect.activeSelf);
        Player.Effect.SetActive(false);
        Assert.Equal(GameData.Language_List[1].Perfect + " x3", TextOf("UI_Main/GetScore/0"));
        Assert.Equal(GameData.Language_List[1].TrickShots + "!", TextOf("UI_Main/effects_Bounce/Bounce"));

        GameData.Perfect = 5;
        GameData.Bounce = 5;
        Land();
        // (5 + 1) × (5 + 1) = 36 is capped at 30, so the score goes from 17 to 47.
        Assert.Equal(47, GameData.Score);
        Assert.False(Player.Effect.activeSelf);
    }

    [Fact]
    public void APerfectStreakGrowsShotByShotAndPastThreeShakesAndVibrates()
    {
        StartRound();
        GameData.Perfect = 3;
        ClearOutput();
        // The streak rises from 3 to 4 and the shot is worth 4 + 1 = 5. A streak past three also
        // shakes the screen, vibrates and lights the ball's second effect.
        Shoot();

        Assert.Equal(4, GameData.Perfect);
        Assert.Equal(5, GameData.Score);
        Assert.Contains("[audio] ev_fireball_release_2", Output);
        Assert.Contains("[audio] ev_score_perfect_4", Output);
        Assert.Contains("[anim] ShakeAni", Output);
        Assert.Contains("[vibrate]", Output);
        Assert.True(Player.nBall.My_Effect2.activeSelf);
    }

    [Fact]
    public void WallsCountBouncesRimsEndTheStreakAndObstaclesAndTheHighZonePlay()
    {
        StartRound();
        ClearOutput();
        GameData.Bounce = 9;
        // Each throw sends the ball right from (2, 2) into the side wall; starting from 9, the
        // count stands at 10 after both.
        Throw(2, 2, 8, 0, 0.2f);
        Throw(2, 2, 8, 0, 0.2f);
        Assert.Equal(10, GameData.Bounce);
        Assert.Contains("[audio] ev_score_bounce", Output);
        Assert.Contains("[anim] effects_collide", Output);

        GameData.Perfect = 2;
        // Dropping onto the rim at x 1.776 ends a streak of 2 and shakes the net.
        Throw(1.776f, 3, 0, -3, 0.4f);
        Assert.Equal(0, GameData.Perfect);
        Assert.Contains("[audio] ev_hoop_ball_0", Output);
        Assert.Contains("[anim] ShakeNet", Output);

        // An obstacle is placed between the two baskets so that the next throw, falling from (1.2,
        // 4.5), strikes it.
        Player.Obstacle.SetObstacle(Player.NowBasket.transform.localPosition, Player.NextBasket.transform.localPosition, 10);
        Throw(1.2f, 4.5f, 0, -2, 0.3f);
        Assert.Contains("[anim] effects_obstacle", Output);

        // An upward throw from y 3.5 reaches the high zone, which counts one high basket and
        // lights the effect under the camera.
        Throw(0, 3.5f, 0, 6, 0.1f);
        Assert.Equal(1, GameData.HighBasket);
        Assert.True(Player.GameCamera.transform.Find("HighBasket/Effect").gameObject.activeSelf);
    }

    [Fact]
    public void ABallLostBeforeTheFirstScoreIsPutBack()
    {
        StartRound();
        // A ball that falls below the first basket before any score is returned to it, and the
        // round does not end.
        Throw(0, -3, 0, -8, 0.5f);
        Commands.Wait(1.5f);

        Assert.Same(Player.NowBasket.nBallRoom, Player.nBall.transform.parent);
        Assert.True(Shown("UI_Main"));
        Assert.False(Shown("UI_Main/Replay"));
    }

    [Fact]
    public void AMissUnderTenPointsEndsTheRoundAndKeepsTheBest()
    {
        StartRound();
        Shoot();
        ClearOutput();
        // The round's score is 2, under ten, so the miss skips the relive screen, and the best of
        // 2 is both shown and written to the prefs file.
        Throw(0, 0, 0, -8, 1);

        Assert.False(Shown("UI_Relive"));
        Assert.True(Shown("UI_Main/Replay"));
        Assert.True(Shown("UI_Main/HighScore"));
        Assert.Equal("2", TextOf("UI_Main/HighScore/Score"));
        Assert.Equal(2, GameData.HighScore);
        Assert.True(Saved("HighScore", 2));
        Assert.Contains("[umeng] Event Score_ID_2", Output);
    }

    [Fact]
    public void ReplayStartsANewRoundOnTheTitle()
    {
        StartRound();
        Shoot();
        Throw(0, 0, 0, -8, 1);
        Click("UI_Main/Replay");
        Commands.Wait(1);

        Assert.True(Shown("UI_Start"));
        Assert.False(Shown("UI_Main"));
        Assert.Equal(0, GameData.Score);
        Assert.Equal(Scene.FirstBasket, Player.NowBasket.transform.localPosition);
        Assert.Same(Player.NowBasket.nBallRoom, Player.nBall.transform.parent);
    }

    /// <summary>
    /// A returning player scores, is given ten points and misses.
    /// </summary>
    void MissWithTenPoints()
    {
        // Sets best 0, sound and vibration on, language 1 and not a new player, so the texts come
        // from Language_List[1].
        SaveGame(0, 1, 1, 1, 0);
        StartRound();
        Shoot();
        // Ten points earns the relive offer, where the 2 points of AMissUnderTenPoints do not.
        GameData.Score = 10;
        ClearOutput();
        Throw(0, 0, 0, -8, 1);
    }

    [Fact]
    public void AMissWithTenPointsOffersARelive()
    {
        MissWithTenPoints();

        Assert.True(Shown("UI_Relive"));
        Assert.False(GameTouch.OpenTouch);
        // The ad request may carry 1 or 2, so either is accepted.
        Assert.Matches(@"callToShowAd\([12]\)", Output);
        Assert.Equal(GameData.Language_List[1].Continue, TextOf("UI_Relive/Front/Continue/Button/Text"));
    }

    [Fact]
    public void TheAdsFinishPutsTheBallBackOnceARound()
    {
        MissWithTenPoints();
        Click("UI_Relive/Front/Continue/Button");
        Assert.Contains("[android] callToShowAd(2)", Output);
        Commands.Key(KeyCode.Alpha2);
        Commands.Wait(1.5f);

        Assert.False(Shown("UI_Relive"));
        Assert.Same(Player.NowBasket.nBallRoom, Player.nBall.transform.parent);

        // A second miss in the same round gets no relive and goes straight to Replay.
        Throw(0, 2, 0, -8, 1);
        Assert.False(Shown("UI_Relive"));
        Assert.True(Shown("UI_Main/Replay"));
    }

    [Theory]
    [InlineData("skip")]
    [InlineData("no")]
    [InlineData("countdown")]
    public void TheAdsSkipNoOrTheCountdownEndTheRound(string way)
    {
        MissWithTenPoints();
        if (way == "skip")
        {
            Click("UI_Relive/Front/Continue/Button");
            Commands.Key(KeyCode.Alpha1);
        }
        else if (way == "no")
        {
            Click("UI_Relive/Front/NoNow/Button");
        }
        else
        {
            // After nine seconds the offer is still up; by ten and a half seconds the countdown
            // has run out.
            Commands.Wait(9);
            Assert.True(Shown("UI_Relive"));
            Commands.Wait(1.5f);
        }

        Assert.False(Shown("UI_Relive"));
        Assert.True(Shown("UI_Main/Replay"));
        // Whichever way the relive ends, the ten points become the best score.
        Assert.Equal(10, GameData.HighScore);
    }

    [Fact]
    public void SpecialBasketsComeOnceTheScoreReachesTheirThresholdsAndStayReachable()
    {
        StartRound();
        bool moved = false;
        bool blocked = false;
        bool tilted = false;
        // The first six baskets, built under ten points, must not move or carry obstacles. The
        // score then jumps to 100 and forty more baskets are built.
        for (int i = 0; i < 46; i++)
        {
            if (i == 6)
            {
                Assert.False(moved || blocked);
                Assert.True(GameData.Score < 10);
                GameData.Score = 100;
            }
            GameData.SpecialRate = 1;
            Player.BuildBasketNet(Player.NextBasket.transform);
            Vector3 now = Player.NowBasket.transform.localPosition;
            Vector3 next = Player.NextBasket.transform.localPosition;
            // Whatever its kind, the next basket stays 1 to 3 units above the current one and
            // within 2.2 of centre on x, so it can still be reached.
            Assert.InRange(next.y - now.y, 1, 3.001f);
            Assert.InRange(next.x, -2.2f, 2.2f);
            tilted |= Player.NextBasket.transform.localRotation.eulerAngles.z != 0;
            blocked |= Player.Obstacle.Obstacle_List.Exists(o => o.gameObject.activeSelf);
            Commands.Wait(0.7f);
            // A basket whose position changes during the 0.7-second wait counts as moving.
            moved |= Player.NextBasket.transform.localPosition != next;
        }
        Assert.True(moved && blocked && tilted);
    }
}
