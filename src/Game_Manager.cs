/*
 * Keeps one lazily created shared settings object and reads or writes the control type and volume
 * flag through PlayerPrefs, saving to disk only after the control type changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager
{
    private static Game_Manager instance;
    public int currentLevel;
    public bool volume;
    public int mode;

    private Game_Manager()
    {
    }

    public static Game_Manager Instance
    {
        get
        {
            if (instance == null)
            {

                instance = new Game_Manager();
            }
            return instance;
        }
    }

    public void SetControlType(MainMenu.ControlType controlType)
    {
        Debug.Log(" " + controlType.ToString());
        PlayerPrefs.SetString("CONTROLS_TYPE", controlType.ToString());
        SavePrefs();
    }

    public string GetControlType()
    {
        // Returns an empty string until SetControlType has stored a value.
        return PlayerPrefs.GetString("CONTROLS_TYPE", string.Empty);
    }

    public bool GetVolume()
    {
        // Uses the one-argument GetBool, so a missing key reads as false.
        return PlayerPrefsX.GetBool("GAME_VOLUME");

    }
		

    public void SavePrefs()
    {
        PlayerPrefs.Save();
    }

}
