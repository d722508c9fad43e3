// Stand-in for the SWS waypoint mover: speed and a paused state only; the path movement itself
// is not rebuilt.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed;
        public bool paused;
        private float pauseLeft;

        void Update()
        {
            if (pauseLeft > 0 && (pauseLeft -= Time.deltaTime) <= 0)
                Resume();
        }

        /// <summary>Pauses for the given seconds, or until Resume when they are 0.</summary>
        public void Pause(float seconds)
        {
            paused = true;
            pauseLeft = seconds;
        }

        public void Resume()
        {
            paused = false;
            pauseLeft = 0;
        }

        public void ChangeSpeed(float value)
        {
            speed = value;
        }
    }
}
