/*
 * Starts each test from the main menu of a fresh install and drives level selection with typed
 * commands. The tests check which locks and ads show after entering. They check that an unlocked
 * level loads exactly once while a locked level is ignored, and that Back and Home return to the
 * menu. Muting the volume on the menu is checked to pause audio.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    [Fact]
    public void UnlockedLevelsShowNoLockAndAdsShow()
    {
        Run("click MainMenu Normal_Mode", "wait 0.3");
        Assert.Null(Find("Lock2"));
        Assert.Null(Find("Lock3"));
        Assert.NotNull(Find("Lock4"));
        Assert.Contains("ad 1", Output);
        Assert.True(ConsoliAds.Instance.bannerShown);
    }

    [Fact]
    public void AnUnlockedLevelLoadsOnceAndALockedLevelIsIgnored()
    {
        Run("click MainMenu Normal_Mode", "wait 0.3", "click LevelSelection Level 4");
        Assert.Null(Find("Loading"));

        // The click on level 3 comes after level 2 is already loading. The currentLevel assertion
        // shows that the second click does not replace the first.
        Run("click LevelSelection Level 2", "click LevelSelection Level 3", "wait 2.3");
        Assert.NotNull(Find("Loading"));
        Assert.Equal(2, Application.loadedLevel);
        Run("wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, Game_Manager.Instance.currentLevel);
    }

    [Fact]
    public void BackAndHomeLoadTheMenuAndMutedVolumePausesAudio()
    {
        Run("click MainMenu BtnVolume", "click MainMenu Normal_Mode", "wait 0.3");
        Assert.True(AudioListener.pause);
        Run("click LevelSelection Back", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        // Back loads the menu only after a short delay, so scene 2 is still loaded after the first
        // wait.
        Run("wait 0.05");
        Assert.Equal(1, Application.loadedLevel);

        Run("click MainMenu Normal_Mode", "wait 0.3", "click LevelSelection Home");
        Assert.Equal(1, Application.loadedLevel);
    }
}
