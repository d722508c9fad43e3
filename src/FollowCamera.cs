using System.Collections.Generic;
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Transform target;
    // Offsets from the target, one a view.
    public List<Vector3> views;
    private int view;

    void Update()
    {
        transform.position = target.position + views[view];
    }

    /// <summary>
    /// Moves to the next view, after the last back to the first.
    /// </summary>
    public void CameraInc()
    {
        view = (view + 1) % views.Count;
    }
}
