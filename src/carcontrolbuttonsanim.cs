/*
 * Animates on-screen driving buttons by rotating the given object with iTween over one second:
 * each down handler tilts one axis and the matching up handler returns that axis to 0.
 */
using UnityEngine;

public class carcontrolbuttonsanim : MonoBehaviour {

    public AudioSource HandBrakeSound;

	
    /// <summary>
    /// The accelerator tilts 45 degrees on x, the brake 30 on x, left 45 and right -45 on y, and
    /// the handbrake -15 on z.
    /// </summary>
    public void racedown(GameObject racebutton)
    {
        iTween.RotateTo(racebutton, iTween.Hash("x", 45f, "time", 1f));

    }

   
    public void raceup(GameObject raceup)
    {
        iTween.RotateTo(raceup, iTween.Hash("x", 0f, "time", 1f));
    }
   
    public void breakdown(GameObject racebutton)
    {
        iTween.RotateTo(racebutton, iTween.Hash("x", 30f, "time", 1f));

    }

     
    public void breakup(GameObject raceup)
    {
        iTween.RotateTo(raceup, iTween.Hash("x", 0f, "time", 1f));
    }

    
    public void leftbuttondown(GameObject leftbutton)
    {
        iTween.RotateTo(leftbutton, iTween.Hash("y", 45f, "time", 1f));
    }

     
    public void leftbuttonup(GameObject leftbutton)
    {
        iTween.RotateTo(leftbutton, iTween.Hash("y", 0f, "time", 1f));
    }

    
    public void rightbuttondown(GameObject rightbutton)
    {
        iTween.RotateTo(rightbutton, iTween.Hash("y", -45f, "time", 1f));

    }

     
    public void rightbuttonup(GameObject rightbutton)
    {
        iTween.RotateTo(rightbutton, iTween.Hash("y", 0f, "time", 1f));
    }
    /// <summary>
    /// The handbrake is the only control that also plays a sound.
    /// </summary>
    public void handbrakedown(GameObject rightbutton)
    {
        HandBrakeSound.Play();
        iTween.RotateTo(rightbutton, iTween.Hash("z", -15f, "time", 1f));

    }


    public void handbrakeup(GameObject rightbutton)
    {
        iTween.RotateTo(rightbutton, iTween.Hash("z", 0f, "time", 1f));
    }

    public void allbutton(GameObject rightbutton)
    {
        // RotateFrom jumps the object to 90 on z and animates back to its current rotation, the
        // reverse of RotateTo.
        iTween.RotateFrom(rightbutton, iTween.Hash("z", 90f, "time", 1f));

    }
}
