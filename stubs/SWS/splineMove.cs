// Stand-in for the path-following asset's mover (SWS.splineMove): its way is taken as straight ahead,
// so it drives its object forward at speed each frame until Pause, and on from there after Resume.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 5;
        bool paused;

        void Update()
        {
            if (!paused)
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
        }

        public void Pause()
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}
