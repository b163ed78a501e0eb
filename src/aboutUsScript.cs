/*
 * Handles the buttons of the about dialog: social, store and game links open external pages
 * through Application.OpenURL, while other buttons show or hide the about and consent dialogs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class aboutUsScript : MonoBehaviour
{
    public GameObject[] otherDilogues;
    public GameObject aboutUsDialogue;
    public GameObject ConsentDialog;
    void Start()
    {
    }

    /// <summary>
    /// Each link handler hands a fixed address to Application.OpenURL, which opens it outside the
    /// game, typically in the browser or a matching app.
    /// </summary>
    public void facebookButtonClicked()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }


    public void twitterButtonClicked()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }


    public void gPlusButtonClicked()
    {
        Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
    }


    public void youtubeButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/user/examplestudio");
    }


    public void moreButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
    }

    public void privacyPolicyButtonClicked()
    {
        // The privacy button only activates the consent dialog; the about dialog stays open
        // beneath it.
        ConsentDialog.SetActive(true);
    }


    /// <summary>
    /// Closing hides only the about dialog and leaves any consent dialog as it is.
    /// </summary>
    public void crossButtonClicked()
    {
        aboutUsDialogue.SetActive(false);
    }

    /// <summary>
    /// game1 to game4 open store pages for other games.
    /// </summary>
    public void game1Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.supermarketcarparking&hl=en");
    }

    public void game2Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.army.cargo.truck.transport&hl=en");
    }
    public void game3Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.transportertruckcargodriver&hl=en");
    }

    public void game4Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.cargo.truck.extreme.hill.driving&hl=en");
    }

    public void aboutUsButtonClicked()
    {
        aboutUsDialogue.SetActive(true);
    }

}
