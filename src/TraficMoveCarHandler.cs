/*
 * Halts a spline-moving traffic car while the TukTuk is in its trigger and restarts it on exit,
 * logging each state. Unlike TrafficMovementHandler, it stops and replays the Animation components
 * on children 0 to 3 of the first child.
 */
using UnityEngine;

public class TraficMoveCarHandler : MonoBehaviour {

	
	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            // print writes to the Unity console like Debug.Log.
            print("There is something in front of the Car pause!");
            // The first child needs at least four children, each carrying an Animation component.
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {

            // Repeated each physics step while the TukTuk remains, so the car stays paused for the
            // whole overlap.
            gameObject.GetComponent<SWS.splineMove>().Pause();
            print("There is something in front of the Car!");
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
         }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {
           
                // Resume and Play undo the pause and the animation stops from entry; the car waits
                // only as long as the TukTuk overlaps.
                gameObject.GetComponent<SWS.splineMove>().Resume();
                gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
                gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
                gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
                gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
            print("There is Nothing in front of the Car!");
            


        }
    }
}
