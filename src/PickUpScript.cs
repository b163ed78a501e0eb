/*
 * A parking zone. While an object tagged TukTuk stays inside it, a radial bar fills at speed per
 * second. When the bar is full, the zone disables itself, freezes the vehicle, switches to the
 * animated camera and completes the level three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUpScript : MonoBehaviour
{
    public GameObject MainCamera, Parking;
    public GameObject Animatedcamera;
    public GameManager GameManagerHandler;
    public float speed;

    bool once;
  

    void Start()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
                Debug.Log(other.gameObject.tag + " " + other.gameObject.name);
          
                // The once flag makes the completion steps run a single time, even if stay events
                // keep arriving on the same frame.
                if (Parking.GetComponent<Image>().fillAmount == 1 &&!once)
               
                {
                
                once = true;
                    Parking.SetActive(false);
                    Stop();
                }

                else
                {
                    // fillAmount is clamped to 1 by Image, so the equality check above is
                    // eventually met.
                    Parking.GetComponent<Image>().fillAmount += speed * Time.deltaTime;
                }
                if (!once)
                {
                Debug.Log("enter in");
                    Parking.SetActive(true);
                }

                else
                {
                    // After completion the bar is reset and hidden, so it doesn't show as full
                    // behind the ending camera.
                    Parking.GetComponent<Image>().fillAmount = 0;
                    Parking.SetActive(false);
                }
            }
        }

        

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // Leaving the zone loses all progress; parking has to restart from empty.
            Parking.GetComponent<Image>().fillAmount = 0;
            Parking.SetActive(false);
        }
    }


    void Stop()
    {
        GameManagerHandler.RbDeactive();
        Animatedcamera.SetActive(true);
        MainCamera.SetActive(false);
        // Disabling the collider stops further trigger events, and LevelComplete follows after the
        // camera has had three seconds.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Invoke("GameComplete", 3f);
    }
    void GameComplete()
    {
        GameManagerHandler.LevelComplete();
    }


}
