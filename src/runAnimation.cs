/*
 * Fills a loading bar and then loads the scene whose build index is saved under Level, holding
 * activation until a fixed wait ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class runAnimation : MonoBehaviour {

    public Image fillImage;
    float speed = 5;

    bool goGoGo = true;

    AsyncOperation async;
	void Start ()
	{
        if (!Application.loadedLevelName.Equals("LevelSelection"))
           speed = 15;
        // fillIt runs after one second, then every second; at speed 15 with a 0.0167 s frame it
        // adds 0.25 per call and passes 0.38 on the second call.
        InvokeRepeating("fillIt",1,1);

    }
    void fillIt()
    {
        fillImage.fillAmount += Time.deltaTime * speed;

        if (fillImage.fillAmount > 0.38f && goGoGo)
        {
            // Clearing the flag keeps the repeating calls from starting a second load.
            goGoGo = false;
            switchLevel();
        }
    }

    void switchLevel()
    {
        print("switchLevel");
        StartCoroutine(loadLevel());
    }

    IEnumerator loadLevel()
    {
          async = Application.LoadLevelAsync(PlayerPrefs.GetInt("Level"));
          async.allowSceneActivation = false;
        if (!Application.loadedLevelName.Equals("LevelSelection"))
        {
            yield return new WaitForSeconds(2.5f);
            fillImage.fillAmount = 1f;
            async.allowSceneActivation = true;
        }
        else
        {
            yield return new WaitForSeconds(5f);
            fillImage.fillAmount = 1f;
            async.allowSceneActivation = true;
        }
    }
}
