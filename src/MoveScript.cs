/*
 * Moves this object forward at speed units per second while PicUpScript2Handler.isMove is true.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
    public PicUpScript2 PicUpScript2Handler;
    public float speed;

	void Update () {
        if (PicUpScript2Handler.isMove)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
	}
}
