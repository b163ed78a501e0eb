/*
 * Plays the barrier's raise animation when any collider enters this trigger, and its close
 * animation on exit unless the leaving collider is tagged dummyBus.
 */
using UnityEngine;


public class BarrierScript : MonoBehaviour
{
    public GameObject barrier;

    void OnTriggerEnter(Collider col)
    {
        barrier.GetComponent<Animation>().Play("BariearUp");
    }

    void OnTriggerExit(Collider col)
    {

        if (!col.gameObject.CompareTag("dummyBus"))
        {

            barrier.GetComponent<Animation>().Play("BarierClose");

        }
    }
}
