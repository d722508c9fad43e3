/*
 * On the first run, when isFirstTime is missing or false, writes the default preferences: three
 * unlocks, button controls, volume on and the hard levels locked.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefsX.GetBool("isFirstTime", false))
        {
            PlayerPrefs.SetInt("Unlocks", 3);
            PlayerPrefsX.SetBool("isFirstTime", true);
            PlayerPrefsX.SetBool("sms_unlock_remove_ads", false);
            Game_Manager.Instance.SetControlType(MainMenu.ControlType.BUTTON);
            PlayerPrefsX.SetBool("GAME_VOLUME", true);
            PlayerPrefsX.SetBool("LEVEL_HARD_LOCKED", true);
        }

    }




}
