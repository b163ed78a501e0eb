/*
 * Pauses this object's spline movement while the TukTuk is in its trigger and resumes it when the
 * TukTuk leaves, without touching animations.
 */
using UnityEngine;

public class trafficcarScript : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        // Logs the tag of every entering collider, not just the TukTuk.
        Debug.Log(">>>>>>>>>>." + col.gameObject.tag+"<<<<<<<<<<<<");
        if (col.gameObject.tag == "TukTuk" )
        {
           
            gameObject.GetComponent<SWS.splineMove>().Pause();
         }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {

            gameObject.GetComponent<SWS.splineMove>().Pause();
          }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {
            gameObject.GetComponent<SWS.splineMove>().Resume();
          }
    }
}
