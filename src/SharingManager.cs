/*
 * Shows and hides a sharing dialog and opens social share pages in the browser with the
 * URL-escaped store link, playing the click sound before each button's action.
 */
using UnityEngine;

public class SharingManager : MonoBehaviour
{
    public GameObject sharingDia;
    string storeLink = "https://play.google.com/store/apps/details?id=com.belmelix.monster.desert.parking";

    public void btnShare()
    {

        Click();

        sharingDia.SetActive(true);
    }

    public void btnCross()
    {
        Click();

        sharingDia.SetActive(false);
    }

    public void btnFb()
    {
        Click();
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + WWW.EscapeURL(storeLink));
    }

    public void btnTwitter()
    {
        Click();
        Application.OpenURL("https://twitter.com/intent/tweet?url=" + WWW.EscapeURL(storeLink));
    }

    void Click()
    {

        // Needs an active object named ClickSfx with an AudioSource in the scene.
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
}
