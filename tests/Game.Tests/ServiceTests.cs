/*
 * Checks the platform bridges through the harness log, where lines are tagged [android], [umeng]
 * or [audio]. The tests cover the ad call reaching Android, ad result callbacks fired by number
 * keys, analytics session and level start, score bucketing and the sound source pool.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void TheAdsBridgeReachesTheActivityAndRunsEachAnswerOnce()
    {
        StartGame();
        ClearOutput();
        GameSDKMsgManager.callToShowAd(3);
        Assert.Contains("[android] callToShowAd(3)", Output);

        int finished = 0;
        int skipped = 0;
        // The callbacks are replaced with counters. In the harness Alpha2 reports a finished ad
        // and Alpha1 a skipped one. The second Alpha2 leaves finished at 1, so each answer runs
        // its callback once only.
        GameSDKMsgManager._GameSDK_ADS_Finish = () => finished++;
        GameSDKMsgManager._GameSDK_ADS_Skipped = () => skipped++;
        Commands.Key(KeyCode.Alpha2);
        Commands.Key(KeyCode.Alpha2);
        Assert.Equal(1, finished);
        Assert.Equal(0, skipped);
        Commands.Key(KeyCode.Alpha1);
        Assert.Equal(1, skipped);
    }

    [Fact]
    public void AnalyticsStartsASessionAndLevel()
    {
        StartGame();

        Assert.Contains("[umeng] StartWithAppKeyAndChannelId  App Store", Output);
        Assert.Contains("[umeng] StartLevel shotshot", Output);
    }

    /// <summary>
    /// Bucket examples: scores under 10 report as they are, 99 drops to 90, and 100, 150 and 950
    /// stay, while 949 drops to 900.
    /// </summary>
    [Theory]
    [InlineData(0, "Score_ID_0")]
    [InlineData(1, "Score_ID_1")]
    [InlineData(9, "Score_ID_9")]
    [InlineData(10, "Score_ID_10")]
    [InlineData(99, "Score_ID_90")]
    [InlineData(100, "Score_ID_100")]
    [InlineData(150, "Score_ID_150")]
    [InlineData(949, "Score_ID_900")]
    [InlineData(950, "Score_ID_950")]
    public void ScoresAreReportedInTheirBuckets(int score, string key)
    {
        // The component sits on a fresh object without StartGame, so Output holds only this one
        // event line.
        new GameObject("UmengManager").AddComponent<UmengManager>().OnEventAllScore(score);

        Assert.Equal("[umeng] Event " + key + "\n", Output);
    }

    [Fact]
    public void SoundsPlayOnAFreeSourceAndNotWhenSoundIsOff()
    {
        StartGame();
        ClearOutput();
        // Seven plays in the same instant give six log lines, so the seventh finds no free source.
        for (int i = 0; i < 7; i++)
        {
            GameSoundManager._Ins.PlaySound("ev_score_simple");
        }
        Assert.Equal(6, Regex.Matches(Output, @"\[audio\] ev_score_simple").Count);

        // After 0.3 s a source is free again. The two background-music calls log in call order.
        Commands.Wait(0.3f);
        GameSoundManager._Ins.PlaySound("ev_release_low");
        Assert.Contains("[audio] ev_release_low", Output);
        GameSoundManager._Ins.PlayGameBGM("scale_loop");
        GameSoundManager._Ins.PlayBGM("scale_intro");
        Assert.EndsWith("[audio] scale_loop\n[audio] scale_intro\n", Output);

        ClearOutput();
        // Setting the field directly, without the settings screen, is enough to silence PlaySound.
        GameData.IsOpenMusic = 0;
        Commands.Wait(0.3f);
        GameSoundManager._Ins.PlaySound("ev_release_low");
        Assert.Equal("", Output);
    }
}
