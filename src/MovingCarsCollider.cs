/*
 * Stops the parent's spline mover and this object's animation while a collider tagged Car or Human
 * is inside this trigger, then resumes movement at speed 2 once that collider leaves.
 */
using UnityEngine;

public class MovingCarsCollider : MonoBehaviour

{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs on every physics step while the overlap lasts, so the pause and the zero speed are
    /// applied again each step.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Car" || other.tag == "Human")
        {
            Debug.Log("Yedssssssss");
            transform.parent.GetComponent<SWS.splineMove>().Pause(1);
            transform.parent.GetComponent<SWS.splineMove>().ChangeSpeed(0);
            GetComponent<Animator>().enabled = false;

        }

    }

    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "Car" || other.tag == "Human")
        {
            transform.parent.GetComponent<SWS.splineMove>().Resume();
            transform.parent.GetComponent<SWS.splineMove>().ChangeSpeed(2);
            GetComponent<Animator>().enabled = true;

        }



    }
}
