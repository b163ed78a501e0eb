/*
 * Handles the pause and resume buttons: it shows or hides the pause dialogue and passes the muting
 * and unmuting work to GameManager.
 */
using UnityEngine;


public class PauseScript : MonoBehaviour
{
    public GameObject PauseDialogue;
    public GameManager gameManager;

    public void PauseClicked()
    {
        CallAds();
        Debug.Log("Resume------------------");
        PauseDialogue.SetActive(true);
        gameManager.PauseClicked();

        // Set after GameManager.PauseClicked so that the game is nearly frozen behind the
        // dialogue; GameManager.ResumeClicked later brings the time scale back to 1.
        Time.timeScale = 0.00001f;
    }
    public void ResumeClicked()
    {
        Debug.Log("Resume------------------2");
        gameManager.ResumeClicked();
        PauseDialogue.SetActive(false);
    }
    void CallAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
        }
    }
}
