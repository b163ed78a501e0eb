/*
 * Shows the current level's objective text when the scene starts; the level stays idle until one
 * of the OK buttons hides its dialogue and calls GameManager.StartLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objectives : MonoBehaviour
{
    public GameObject FreeModeDialogue;
    public GameObject ObjectiveDialogue;
    public Text ObjextiveText;
    public string[] ObjectiveTexts;

    public GameManager gameManager;

    void Start()
    {

        // ObjectiveTexts is indexed by the 1-based saved level, so level 1 uses entry 0.
        ObjextiveText.text = ObjectiveTexts[PlayerPrefs.GetInt("Level", 1)-1];
        ObjectiveDialogue.SetActive(true);


    }
    public void OkFreeModeDialogueClicked()
    {
        FreeModeDialogue.SetActive(false);
        // Each OK handler starts the level itself, so confirming either dialogue begins play.
        gameManager.StartLevel();
    }
    public void ShowObjectiveDialogue()
    {
        ObjectiveDialogue.SetActive(true);
    }
    public void OkObjectiveClicked()
    {
        ObjectiveDialogue.SetActive(false);
        gameManager.StartLevel();
    }

}
