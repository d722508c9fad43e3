using System.Collections.Generic;
using UnityEngine;

public class StarCountManager : MonoBehaviour
{
    public List<GameObject> stars;

    /// <summary>
    /// At least two thirds of the level's time left shows 3 stars, at least one third 2, else 1.
    /// The first stars of the list are shown and the rest hidden.
    /// </summary>
    public void SetStars()
    {
        GameController controller = FindObjectOfType<GameController>();
        int count = 1;
        if (controller.getTime() * 3 >= controller.getStartingTime() * 2)
            count = 3;
        else if (controller.getTime() * 3 >= controller.getStartingTime())
            count = 2;
        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].SetActive(i < count);
        }
    }
}
