/*
 * When the TukTuk enters, activates the traffic group and, if one is assigned, deactivates
 * trafficOff, swapping which traffic is live.
 */
using UnityEngine;

public class TrafficScript : MonoBehaviour {
    public GameObject traffic;
    public GameObject trafficOff;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            traffic.SetActive(true);
            if (trafficOff != null) {
                trafficOff.SetActive(false);
            }
        }
    }
}
