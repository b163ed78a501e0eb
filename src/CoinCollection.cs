/*
 * A coin pickup that shows the saved coin total and, on any trigger entry, adds CoinsToBeAwarded
 * to it in PlayerPrefs, plays a sound and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinCollection : MonoBehaviour
{
    public Text CoinsText;
    int totalCoins;
    public int CoinsToBeAwarded;
    public AudioSource CoinCollectSound;
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("Coins", 100);
        CoinsText.text = totalCoins.ToString();

    }
    void OnTriggerEnter(Collider other)
    {
        // Read again here so that coins saved by other pickups since Start are kept; the default
        // of 100 matches Start.
        totalCoins = PlayerPrefs.GetInt("Coins", 100);
        totalCoins += CoinsToBeAwarded;
        CoinsText.text = totalCoins.ToString();
        PlayerPrefs.SetInt("Coins", totalCoins);
        CoinCollectSound.Play();
        gameObject.SetActive(false);
    }
}
