using UnityEngine;

public class TraficActive : MonoBehaviour
{
    public GameObject Traffic2;
    public GameObject Traffic1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Player entry swaps the active group from Traffic1 to Traffic2. Nothing switches it back.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TukTuk")
        {
            Traffic2.SetActive(true);
            Traffic1.SetActive(false);


        }
    }

}
