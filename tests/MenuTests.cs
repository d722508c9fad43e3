/*
 * Drives the main menu through scripted commands given to Run, such as clicking a named handler,
 * pressing a key or waiting a number of seconds. Each test then checks stored preferences,
 * Game_Manager state, scene objects looked up by name and the text collected in Output. Several
 * tests assert start-up results before running any command, so the menu is expected to have
 * started already when a test body begins.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Colour of the highlighted control-type button image; the unselected ones are expected to be
    /// white.
    /// </summary>
    static readonly Color Selection = new Color(0, 1, 0, 1);

    [Fact]
    public void FirstLaunchStoresDefaultsAndALaterStartKeepsThem()
    {
        // No command has run yet, so these values are the defaults written by the first start.
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocks"));
        Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
        // The default of true makes this pass only if false was actually stored.
        Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", true));
        Assert.Equal("BUTTON", Game_Manager.Instance.GetControlType());
        Assert.True(PlayerPrefsX.GetBool("GAME_VOLUME"));
        Assert.True(PlayerPrefsX.GetBool("LEVEL_HARD_LOCKED"));

        // Reloading through MainMenu1 runs start again; Unlocks staying 7 shows the defaults are
        // not rewritten on a later start.
        PlayerPrefs.SetInt("Unlocks", 7);
        Run("click MainMenu MainMenu1", "wait 0.2");
        Assert.Equal(7, PlayerPrefs.GetInt("Unlocks"));
    }

    [Fact]
    public void StartReadsVolumeShowsAdsAndUpdateFollowsVolumeLockAndEscape()
    {
        Assert.True(Game_Manager.Instance.volume);
        Assert.Contains("ad 0", Output);
        Assert.True(ConsoliAds.Instance.bannerShown);
        Assert.False(AudioListener.pause);
        Assert.NotNull(Find("LockImg"));

        // Both values are changed directly, without a menu command, so the checks below show that
        // the per-frame update rereads them.
        Game_Manager.Instance.volume = false;
        PlayerPrefsX.SetBool("LEVEL_HARD_LOCKED", false);
        Run("key Escape");
        Assert.True(AudioListener.pause);
        Assert.Null(Find("LockImg"));
        Assert.NotNull(Find("Exit"));
    }

    [Theory]
    [InlineData("Kids_Mode", 1)]
    [InlineData("Normal_Mode", 2)]
    [InlineData("Hard_Mode", 3)]
    [InlineData("testingFunction", 2)]
    public void ModesSetTheModeAndOpenLevelSelection(string method, int mode)
    {
        // The first 0.1 second wait reaches scene 1 and a second one reaches scene 2, so each mode
        // handler loads both scenes in turn.
        Run("click MainMenu " + method, "wait 0.1");
        Assert.Equal(mode, Game_Manager.Instance.mode);
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SettingsShowVolumeAndControlAndVolumeFlips()
    {
        Run("click MainMenu BtnSettings");
        // A white tick means the volume is on; after a toggle, Color.clear means it is off.
        Assert.Equal(Color.white, Get<Image>("Tick").color);
        Assert.Equal(Selection, Get<Image>("BUTTON").color);

        // One BtnVolume click flips the stored flag, Game_Manager.volume, the tick colour and
        // AudioListener.pause together.
        Run("click MainMenu BtnVolume");
        Assert.False(PlayerPrefsX.GetBool("GAME_VOLUME"));
        Assert.False(Game_Manager.Instance.volume);
        Assert.Equal(Color.clear, Get<Image>("Tick").color);
        Assert.True(AudioListener.pause);

        Run("click MainMenu BtnVolume");
        Assert.True(Game_Manager.Instance.volume);
        Assert.Equal(Color.white, Get<Image>("Tick").color);

        Run("click MainMenu CrossSetting");
        Assert.Null(Find("Settings"));
    }

    [Theory]
    [InlineData("Enable_Tilt_Control", "TILT")]
    [InlineData("Enable_Steer_Control", "STEER")]
    [InlineData("Enable_Button_Control", "BUTTON")]
    public void AControlButtonStoresItsTypeAndIsTheOnlyOneHighlighted(string method, string type)
    {
        Run("click MainMenu BtnSettings", "click MainMenu " + method);
        Assert.Equal(type, Game_Manager.Instance.GetControlType());
        // All three buttons are checked, so a stale highlight on an earlier choice would also fail
        // the test.
        foreach (string button in new[] { "BUTTON", "TILT", "STEER" })
            Assert.Equal(button == type ? Selection : Color.white, Get<Image>(button).color);
    }

    [Fact]
    public void RateUsStoresTheDateOrOpensTheStoreOrTheFeedbackMail()
    {
        Run("click MainMenu RateUs");
        Assert.NotNull(Find("RateUs"));
        Run("click MainMenu RateUsYes");
        Assert.Null(Find("RateUs"));
        // A non-empty RatingDate shows that the yes answer stored a value.
        Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Output);

        Run("click MainMenu RateUsNo");
        Assert.Contains("open mailto:support@example.com?subject=Feedback%3a%20", Output);
        // Trimmed Output must end with the mail link, so nothing may be written after it.
        Assert.EndsWith("%20Google%20Play&body=", Output.Trim());

        Run("click MainMenu RateUs", "click MainMenu RateUsLater");
        Assert.Null(Find("RateUs"));
    }

    [Fact]
    public void ExitAndHelpDialogsOpenAndClose()
    {
        Run("click MainMenu Exit");
        Assert.NotNull(Find("Exit"));
        Run("click MainMenu ExitNo");
        Assert.Null(Find("Exit"));
        Run("click MainMenu Help");
        Assert.NotNull(Find("Help"));
        Run("click MainMenu CloseHelp");
        Assert.Null(Find("Help"));
        // ExitYes runs last because quitting ends the output with "quit".
        Run("click MainMenu ExitYes");
        Assert.EndsWith("quit", Output.Trim());
    }

    [Fact]
    public void MoreFunOpensTheAdSdksAddress()
    {
        Run("click MainMenu MoreFun");
        // The expected link comes from ConsoliAds itself rather than from a fixed string.
        Assert.Contains("open " + ConsoliAds.Instance.MoreFunURL(), Output);
    }

    [Fact]
    public void PurchaseAnswersUnpaidAndUnlocksNothing()
    {
        Run("click MainMenu btnPurchase", "click MainMenu BtnRestore");
        Assert.Contains("purchase unlock_hard_levels: not paid", Output);
        Assert.Contains("restore: nothing bought", Output);
        // After the unpaid purchase and the empty restore, the hard levels and their lock image
        // stay in place.
        Assert.True(PlayerPrefsX.GetBool("LEVEL_HARD_LOCKED"));
        Assert.NotNull(Find("LockImg"));
    }

    [Fact]
    public void MainMenu1ReloadsTheMenuAndBackLoadsTheSceneBelow()
    {
        // Help is still open 0.1 seconds after MainMenu1 and gone by 0.15 seconds, so the reload
        // happens in between.
        Run("click MainMenu Help", "click MainMenu MainMenu1", "wait 0.1");
        Assert.NotNull(Find("Help"));
        Run("wait 0.05");
        Assert.Null(Find("Help"));

        Run("click MainMenu backBtn_Method");
        // The back handler asks for scene 0, which the test setup reports as missing.
        Assert.Contains("no scene 0", Output);
    }

    [Fact]
    public void RateUsPromptShowsOnStartsWhoseCountIsNotAMultipleOfThree()
    {
        Assert.Null(Find("RateUs"));
        Run("click MainMenu MainMenu1", "wait 0.2");
        Assert.NotNull(Find("RateUs"));
        // With the counter set to 3, the next start is expected to show no prompt.
        PlayerPrefs.SetInt("SHOW_RATEUS", 3);
        Run("click MainMenu MainMenu1", "wait 0.2");
        Assert.Null(Find("RateUs"));
    }

    [Fact]
    public void SharingOpensTheSharePagesForTheStoreLink()
    {
        Run("click MainMenu btnShare");
        Assert.NotNull(Find("Share"));
        Run("click MainMenu btnFb", "click MainMenu btnTwitter");
        // Each share page receives the store link URL-encoded as its parameter.
        Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=https%3a%2f%2fplay.google.com%2fstore%2fapps%2fdetails%3fid%3d", Output);
        Assert.Contains("open https://twitter.com/intent/tweet?url=https%3a%2f%2fplay.google.com%2fstore%2fapps%2fdetails%3fid%3d", Output);
        Run("click MainMenu btnCross");
        Assert.Null(Find("Share"));
    }
}
