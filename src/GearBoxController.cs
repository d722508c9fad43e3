/*
 * Switches the driving direction by flipping the static RCCUIController.accerlation flag and
 * swapping which of the two buttons, and which of the scene's Gas and Brake images, is visible.
 * Start forces the forward state, BtnAccerlation and BtnReverse each set one fixed state, and Btn
 * picks whichever state is opposite to the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearBoxController : MonoBehaviour
{

    public GameObject BtnAcc;
    public GameObject BtnRev;

    // Use this for initialization
    void Start()
    {

        BtnAcc.SetActive(true);
        RCCUIController.accerlation = true;
    }
	
    public void BtnAccerlation()
    {
        RCCUIController.accerlation = false;

        BtnAcc.SetActive(false);

        // GameObject.Find looks up objects by name on every call and only finds active ones, so
        // Gas and Brake must be active in the scene.
        GameObject.Find("Gas").GetComponent<Image>().enabled = false;
        GameObject.Find("Brake").GetComponent<Image>().enabled = true;
        BtnRev.SetActive(true);
    }

    public void BtnReverse()
    {
        RCCUIController.accerlation = true;
        BtnAcc.SetActive(true);

        GameObject.Find("Gas").GetComponent<Image>().enabled = true;
        GameObject.Find("Brake").GetComponent<Image>().enabled = false;
        BtnRev.SetActive(false);
    }

    public void Btn()
    {

        // BtnAcc being visible means forward, so one press switches to reverse and the next
        // switches back.
        if (BtnAcc.activeSelf)
        {
            RCCUIController.accerlation = false;

            BtnAcc.SetActive(false);

            GameObject.Find("Gas").GetComponent<Image>().enabled = false;
            GameObject.Find("Brake").GetComponent<Image>().enabled = true;
            BtnRev.SetActive(true);
        }
        else
        {
            RCCUIController.accerlation = true;
            BtnAcc.SetActive(true);

            GameObject.Find("Gas").GetComponent<Image>().enabled = true;
            GameObject.Find("Brake").GetComponent<Image>().enabled = false;
            BtnRev.SetActive(false);
        }

    }
}
