/*
 * Smooths the frame time in Update and writes it to a UI text, as milliseconds and frames per
 * second, on every GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    public Text fpsText;
    float deltaTime = 0.0f;

    void Update()
    {
        // Each frame closes 10% of the gap to the new frame time, so a single slow frame only
        // nudges the reading.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        // For example, a smoothed deltaTime of 0.0167 gives "16.7 ms (60 fps)".
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        fpsText.text = text;
    }
}
