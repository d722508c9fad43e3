/*
 * Counts scene starts in SHOW_RATEUS and shows the rating dialog unless the count before
 * incrementing is a multiple of three: it is shown at counts 1 and 2 and skipped at 0 and 3.
 */
using UnityEngine;

public class ShowRateUs : MonoBehaviour
{

    public GameObject RateUsDia;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("SHOW_RATEUS", 0) % 3 != 0)
        {
            RateUsDia.SetActive(true);
        }

        int s = PlayerPrefs.GetInt("SHOW_RATEUS", 0);
        s++;
        PlayerPrefs.SetInt("SHOW_RATEUS", s);
        PlayerPrefs.Save();

    }
}
