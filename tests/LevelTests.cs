/*
 * Drives Level1 through the player's text commands and checks the look output, the active scene
 * and GameManager's images. The tests cover how answers are entered and judged, when the hint and
 * wrong-answer panels appear, how the hint and solution buttons depend on ads, and what a level
 * change does. Waits bracket each expected moment, one just before and one just after, in 20 ms
 * frames.
 */
using Xunit;

/// <summary>
/// Each test plays Level1, opened by Play; its ad is ready one second after the level starts.
/// </summary>
public class LevelTests : PlayerTest
{
    public LevelTests()
    {
        // 5.1 s is 255 frames, enough for the Play fade, which MainMenuTests show ends between 4.9
        // and 5.1 s.
        Do("tap Play", "wait 5.1");
    }

    [Fact]
    public void DigitsBuildTheAnswerClearEmptiesItAndTypedTextCounts()
    {
        // 305 is Level3's answer, so only the final typed 12, which is Level1's answer, opens
        // TruePanel.
        Do("tap 3", "tap 0", "tap 5");
        Assert.Contains("Answer [305]", Do("look"));
        Do("tap Clear");
        Assert.Contains("Answer []", Do("look"));
        Do("type 12", "tap Enter");
        Assert.True(Shown("TruePanel"));
    }

    [Fact]
    public void RightAnswerShowsTruePanelAndContinueOpensLevel2()
    {
        Do("tap 1", "tap 2", "tap Enter");
        Assert.True(Shown("TruePanel"));
        Do("tap Menu", "wait 5.1", "tap Continue", "wait 5.1");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void WrongAnswerShowsFalseAnswerForOneSecondAndEmptiesTheField()
    {
        Do("tap 4", "tap Enter");
        Assert.Contains("Answer []", Do("look"));
        // 0.98 s is 49 frames and 0.02 s is one more, so FalseAnswer must hide on exactly the 50th
        // frame after Enter.
        Do("wait 0.98");
        Assert.True(Shown("FalseAnswer"));
        Do("wait 0.02");
        Assert.False(Shown("FalseAnswer"));
    }

    [Fact]
    public void ThreeWrongAnswersOfferAHintTwoSecondsLaterUnlessRightBefore()
    {
        // Three empty answers count as wrong, and the offer is not up after 95 frames but is after
        // 105. The second round gives the right answer one second later, and that must cancel the
        // pending offer.
        Do("tap Enter", "tap Enter", "tap Enter", "wait 1.9");
        Assert.False(Shown("WannaHint"));
        Do("wait 0.2");
        Assert.True(Shown("WannaHint"));
        Do("tap NoHint");
        Assert.False(Shown("WannaHint"));
        Do("tap Enter", "tap Enter", "tap Enter", "wait 1", "type 12", "tap Enter", "wait 2");
        Assert.False(Shown("WannaHint"));
    }

    [Fact]
    public void NextLevelFadesOutThenOpensTheNextLevel()
    {
        Do("type 12", "tap Enter", "tap NextLevel", "wait 4.9");
        Assert.Equal("Level1", Scene());
        Do("wait 0.2");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void EachLevelShowsItsOwnArtLabelAndCountdown()
    {
        Do("tap Menu", "wait 5.1", "tap Levels", "wait 5.1", "tap Level2", "wait 5.1");
        string screen = Do("look");
        Assert.Contains("LevelText \"Level 2\"", screen);
        Assert.Contains("Countdown \"3\"", screen);
        Assert.Contains("Question image Level2", screen);
        // The hint and solution images sit on inactive panels, which look leaves out, so their
        // sprites are read from GameManager.instance.
        Assert.Equal("Hint2", GameManager.instance.hintImage.sprite.name);
        Assert.Equal("Answer2", GameManager.instance.solutionImage.sprite.name);
        Assert.Contains("Countdown \"1\"", Do("wait 2", "look"));
    }

    [Fact]
    public void HintPlaysAnAdOnceThenShowsTheHintWithoutOne()
    {
        // With no ad ready, RewardedNotReady shows and is gone between 1.4 and 1.5 s. The next
        // ShowHint plays an ad, and after that the hint opens without one.
        Do("tap Hint", "tap ShowHint");
        Assert.True(Shown("RewardedNotReady"));
        Do("wait 1.4");
        Assert.True(Shown("RewardedNotReady"));
        Do("wait 0.1");
        Assert.False(Shown("RewardedNotReady"));
        Assert.Contains("Ad shown", Do("tap ShowHint"));
        Assert.True(Shown("Hinter"));
        Do("tap CloseHint");
        Assert.False(Shown("Hinter"));
        Assert.DoesNotContain("Ad shown", Do("tap Hint", "tap ShowHint"));
        Assert.True(Shown("Hinter"));
    }

    [Fact]
    public void SolutionNeedsTheHintFirstThenPlaysAnAdOnce()
    {
        Do("tap Solution");
        Assert.True(Shown("RewardedNotReady"));
        Do("wait 1.5", "tap Solution");
        Assert.True(Shown("SolutionAccess"));
        Assert.False(Shown("Solutioner"));
        Do("wait 1.5");
        Assert.False(Shown("SolutionAccess"));
        Do("tap Hint", "tap ShowHint", "tap HintSolution");
        Assert.True(Shown("RewardedNotReady"));
        Do("wait 1.5");
        Assert.Contains("Ad shown", Do("tap HintSolution"));
        Assert.True(Shown("Solutioner"));
        Do("tap CloseSolution");
        Assert.False(Shown("Solutioner"));
        Assert.DoesNotContain("Ad shown", Do("tap Solution"));
        Assert.True(Shown("Solutioner"));
    }

    [Fact]
    public void AdsAreAskedForAtStartAndAfterEachCloseAndWorkAnewInTheNextLevel()
    {
        // The 1 s wait lets the ad requested at the level's start become ready. Showing it must
        // issue exactly one new request, and so must opening the next level.
        Do("wait 1", "tap Hint");
        Assert.Equal(1, Count(Do("tap ShowHint"), "Ad requested"));
        Do("type 12", "tap Enter", "tap NextLevel");
        Assert.Equal(1, Count(Do("wait 5.1"), "Ad requested"));
        Do("wait 1", "tap Hint");
        Assert.Equal(1, Count(Do("tap ShowHint"), "Ad requested"));
        Assert.True(Shown("Hinter"));
        Assert.False(Shown("SolutionAccess"));
    }
}
