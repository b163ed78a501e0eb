/*
 * Moves the object forward along its own axis at one unit per second.
 */
using UnityEngine;

public class DropMoveTo : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector3.forward*Time.deltaTime);
    }
}
