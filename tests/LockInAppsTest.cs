using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LockInAppsTest
{
    [Fact]
    public void FirstLaunchStoresDefaultsAndALaterStartKeepsThem()
    {
        PlayerPrefs.DeleteAll();
        new GameObject("LockInApps").AddComponent<LockInApps>();
        Engine.Frame(0.02f);
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocks"));
        Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
        Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", true));
        Assert.Equal("BUTTON", Game_Manager.Instance.GetControlType());
        Assert.True(PlayerPrefsX.GetBool("GAME_VOLUME"));
        Assert.True(PlayerPrefsX.GetBool("LEVEL_HARD_LOCKED"));

        PlayerPrefs.SetInt("Unlocks", 7);
        new GameObject("LockInApps").AddComponent<LockInApps>();
        Engine.Frame(0.02f);
        Assert.Equal(7, PlayerPrefs.GetInt("Unlocks"));
    }
}
