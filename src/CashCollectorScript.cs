/*
 * A cash pickup: when an object tagged TukTuk enters its trigger, it shows the cash text with the
 * counting sound, waits half a second, adds 500 to the saved XP total and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CashCollectorScript : MonoBehaviour
{
    public GameManager GameManagerHandler;
    public GameObject CashText;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("TukTuk"))
        {

            StartCoroutine(CollectCoins());

        }
    }
    IEnumerator CollectCoins()
    {
        StartCoroutine(GameManagerHandler.CountingSound());
        CashText.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // XP is read after the wait, so the 500 goes onto whatever is stored at that moment; for
        // example, 1200 becomes 1700.
        int totalCoins = PlayerPrefs.GetInt("XP", 0);
        Debug.Log("Last Value" + totalCoins);
        totalCoins += 500;
        PlayerPrefs.SetInt("XP", totalCoins);
        transform.gameObject.SetActive(false);
        StopCoroutine(GameManagerHandler.CountingSound());
        CashText.SetActive(false);
        Debug.Log("New Value" + PlayerPrefs.GetInt("XP", 0));
    }

}
