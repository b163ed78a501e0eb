/*
 * Stops a spline-following traffic vehicle while the TukTuk is inside its trigger and restarts it
 * when the TukTuk leaves. Movement is paused through splineMove, and the Animation components on
 * children 1 to 4 of the first child are stopped and replayed with it.
 */
using UnityEngine;

public class TrafficMovementHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TukTuk" )
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            // Requires the first child to have at least five children, each with an Animation;
            // index 0 is left untouched.
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
        }
    }

    void OnTriggerStay(Collider col)
    {
        // Repeating the pause on every physics step keeps the vehicle held for as long as the
        // TukTuk stays inside.
        if (col.gameObject.tag == "TukTuk" )
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {
            // Resume and Play restart the path and animations stopped on entry.
            gameObject.GetComponent<SWS.splineMove>().Resume();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Play();
        }
    }
}
