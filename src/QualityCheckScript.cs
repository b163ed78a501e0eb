/*
 * Picks a quality level at startup from the device's graphics memory, and can show the device's
 * memory and GPU details in a text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityCheckScript : MonoBehaviour {
    public bool showDeviceStats;
    public Text GraphicsInfo;
	// Use this for initialization
	void Start () {

        if (showDeviceStats)
        {
            GraphicsInfo.text = "Ram Size " + SystemInfo.systemMemorySize + "\n" +
                        "graphics memory size " + SystemInfo.graphicsMemorySize + " \n" +
                        "graphics ID " + SystemInfo.graphicsDeviceID + " \n" +
                        "graphics name " + SystemInfo.graphicsDeviceName + " \n" +
                        "graphics vendor " + SystemInfo.graphicsDeviceVendor + " \n" +
                        "graphics version " + SystemInfo.graphicsDeviceVersion;
        }

        // graphicsMemorySize is in megabytes: 512 selects the low level, while 1000 or more, such
        // as 2048, selects the high level.
        if (SystemInfo.graphicsMemorySize < 1000)
        {
            SetLowQuality();
        }
        else
        {
            SetHighQuality();
        }

        Debug.Log("graphics memory size " + SystemInfo.graphicsMemorySize);
        Debug.Log("graphics ID " + SystemInfo.graphicsDeviceID);
        Debug.Log("graphics name " + SystemInfo.graphicsDeviceName);
        Debug.Log("graphics vendor " + SystemInfo.graphicsDeviceVendor);
        Debug.Log("graphics version " + SystemInfo.graphicsDeviceVersion);
	}

    void SetLowQuality()
    {
        // The argument is an index into the project's quality level list, so levels 1 and 5 must
        // exist there.
        QualitySettings.SetQualityLevel(1);
    }
    void SetHighQuality()
    {
        QualitySettings.SetQualityLevel(5);
    }
}
