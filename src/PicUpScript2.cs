/*
 * Runs a timed pickup stop for the object tagged TukTuk. Staying in the trigger fills the Parking
 * image; when it is full, PickUpTourists freezes the vehicle, switches the camera off, starts the
 * tourist animations and sets isMove, and six seconds later ResumeCar restores control and shows
 * the destination. The once flag limits the pickup to a single run per component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PicUpScript2 : MonoBehaviour
{
    public GameObject MainCamera,Parking;
    public float speed;
    /// <summary>
    /// Set on the first completed fill and never cleared here, so the pickup runs at most once.
    /// </summary>
    bool once;
    public bool isMove;
    public GameManager GameManagerHandler;
    public List<GameObject> Tourists;
    public GameObject checkInScriptHandler,destination,pickupDot;
    public AudioSource StopSound;
    public GameObject CurrentArrow, NextArrow, PreviousArrow;
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // Image.fillAmount is clamped to 0..1, so the fill lands on exactly 1. With speed 0.5
            // the TukTuk must stay about two seconds.
            if (Parking.GetComponent<Image>().fillAmount == 1 && once == false)
            {
                once = true;
                Parking.SetActive(false);
                CurrentArrow.SetActive(false);
                if (NextArrow != null && PreviousArrow != null)
                {
                    NextArrow.SetActive(true);
                    PreviousArrow.SetActive(false);
                }
                PickUpTourists();
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount = Parking.GetComponent<Image>().fillAmount + speed * Time.deltaTime;
            }
            // After the pickup, this keeps the bar empty and hidden on later stay events.
            if (once == false)
            {
                Parking.SetActive(true);
            }
            else{
                Parking.GetComponent<Image>().fillAmount = 0;
                Parking.SetActive(false);
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Leaving resets progress, so the stop must be completed in one uninterrupted stay.
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            Parking.GetComponent<Image>().fillAmount = 0;
            Parking.SetActive(false);
        }
    }

    public void ResumeCar()
    {
        GameManagerHandler.textGo.SetActive(true);
        StartCoroutine(GameManagerHandler.GoDialogue());
        GameManagerHandler.newJeep.transform.GetChild(9).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(10).gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("Level",1) == 4)
        {
            GameManagerHandler.newJeep.transform.GetChild(11).gameObject.SetActive(true);
            GameManagerHandler.newJeep.transform.GetChild(12).gameObject.SetActive(true);
        }
        MainCamera.SetActive(true);
        GameManagerHandler.RbActive();
        activeDestination();
    }

    public void activeDestination()
    {
        destination.SetActive(true);
        pickupDot.SetActive(false);
    }


    void PickUpTourists()
    {
        StopSound.Play();
        GameManagerHandler.newJeep.transform.GetChild(9).gameObject.SetActive(true);

        GameManagerHandler.RbDeactive();
        isMove = true;
        MainCamera.SetActive(false);
        // Disabling this trigger stops further stay and exit events during the six-second pause.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        foreach (GameObject obj in Tourists)
        {
            obj.GetComponent<Animator>().enabled = true;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        // Invoke finds ResumeCar by its name string, so renaming the method silently breaks the
        // resume.
        Invoke("ResumeCar", 6f);
    }

    public void PlayAnimation()
    {

    }
}
