using UnityEngine;

public class SharingManager : MonoBehaviour
{
    public GameObject sharingDia;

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
    }

    public void btnTwitter()
    {
        Click();
    }

    void Click()
    {

        // Needs an active object named "ClickSfx" with an AudioSource; otherwise this throws.
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
}
