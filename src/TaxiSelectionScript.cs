/*
 * Drives the bus selection screen. Buses are the children of buses, addressed by a 1-based
 * selectedBusNum; Awake shows the saved bus, the arrow handlers step it by one, and CheckForUnlock
 * swaps the display and either shows the price or saves the choice. Unlock state lives in the
 * PlayerPrefs keys Bus1 to Bus4, and XP is the currency spent by BuyButtonClicked, earned through
 * rewarded videos, or bypassed by the unlock-all purchase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaxiSelectionScript : MonoBehaviour {

    public GameObject buses;
    public GameObject rightButton;
    public GameObject leftButton;
    private int currentLevel;
    private int totalLevelsUnlocked;
    private int selectedlevel = 0;

    public GameObject unlockAllButton, lockedImg;
    public GameObject Loading;

    public Text XPText, costText;
    public int[] cost;
    public GameObject VideoButton;
    public AudioSource buttonSound;
    private bool isWatchVideoClicked = false;
    public int selectedBusNum;

    public GameObject SelectButton;
    void Awake()
    {
        // The first bus is unlocked on every load, so the default selection of 1 is always usable.
        PlayerPrefs.SetInt("Bus1", 1);
        selectedBusNum = PlayerPrefs.GetInt("Selected Bus", 1);
        hideAllBuses();
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        // Only the arrow images are hidden at the ends; the left and right handlers re-enable them
        // when stepping away.
        if (selectedBusNum == 4)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }
        else if (selectedBusNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = false;
        }

        // Bus1 is always set above, so three checks cover all four buses.
        if (PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1 && PlayerPrefs.GetInt("Bus4", 0) == 1)
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
        }
    }

    void hideAllBuses()
    {
        for (int i = 0; i < buses.transform.childCount; i++)
        {
            buses.transform.GetChild(i).gameObject.SetActive(false);
        }
    
    }
    void Start()
    {
        ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;
        Debug.Log("in start rewarded video  ");
        

        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked", 1);

        

        // With selectedlevel fixed to totalLevelsUnlocked - 1, the check in SelectButtonClicked
        // passes whenever Start has run.
        selectedlevel = totalLevelsUnlocked - 1;

        int coins = PlayerPrefs.GetInt("XP", 0);
        XPText.text = "$ " + coins.ToString();

        ShowSelectedBus();
    }

  public  void VideoButtonClicked()
    {
        buttonSound.Play();
        isWatchVideoClicked = true;
        ConsoliGSSUtills.showRewardedVideo();
        Debug.Log("watch vedio after watching");
    }

   public void onRewardedVideoAdShownEvent()
    {
        // The flag ties the reward to a video started from VideoButtonClicked; clearing it grants
        // 300 XP once per click.
        if(isWatchVideoClicked)
        {
            int coins = PlayerPrefs.GetInt("XP", 0);
            PlayerPrefs.SetInt("XP", coins + 300);
            isWatchVideoClicked = false;
            if (XPText != null)
            {
                // The n0 format adds group separators, so 1500 shows as 1,500 in an English
                // culture.
                XPText.text = "$ " + PlayerPrefs.GetInt("XP", 0).ToString("n0");
            }
            else {

                Debug.Log("text is null ");
            }
        }
    }


  public void SelectButtonClicked()
    {
        buttonSound.Play();
        if (selectedlevel+1 <= totalLevelsUnlocked)
        {
            Loading.SetActive(true);
            SceneManager.LoadScene("LevelSelection");
            Debug.Log("bus selcted "+PlayerPrefs.GetInt("Selected Bus", 1));
            
        }
    }

  public  void BackButtonClicked()
    {
        buttonSound.Play();
            SceneManager.LoadScene("TukTukMenu");
            Loading.SetActive(true);
  
    }

    void ShowSelectedBus()
    {
        CheckForUnlock();
    }

    public void LeftNavButton_OnClick()
    {
        buttonSound.Play();
        // Going left from bus 4 lands on 3, which is where the right arrow comes back; stepping
        // onto 1 hides the left arrow.
        selectedBusNum = selectedBusNum - 1;
        
        if (selectedBusNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = false;
        }

        if (selectedBusNum == 3)
        {
            rightButton.GetComponent<Image>().enabled = true;
        }

        CheckForUnlock();
    }

    public void RightNavButton_OnClick()
    {
        buttonSound.Play();
        selectedBusNum = selectedBusNum + 1;

        if (selectedBusNum == 4)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }

        if (selectedBusNum == 2)
        {
            leftButton.GetComponent<Image>().enabled = true;
        }
        CheckForUnlock();
    }

    public void UnlockAllBusClick()
    {
        buttonSound.Play();
        handlerIAPItem("com.elritro.citycoachbusdriver.unlockall");
    }

    public void PurchaseSuccessful(string Id)
    {
        // Must match the product id sent by UnlockAllBusClick.
        if (Id.Equals("com.elritro.citycoachbusdriver.unlockall"))
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
            PlayerPrefs.SetInt("Bus1", 1);
            PlayerPrefs.SetInt("Bus2", 1);
            PlayerPrefs.SetInt("Bus3", 1);
            PlayerPrefs.SetInt("Bus4", 1);
        }
    }

        public void handlerIAPItem(string id)
        {
            GSSInAppPurchases.PurchaseItem(id, this);
        }

        public void PurchaseCanceled(string sku)
        {

        }
        void CheckForUnlock()
    {
        hideAllBuses();
        // The child index is selectedBusNum - 1, so bus 3 shows child 2 and reads cost[2]; cost
        // needs an entry for each bus.
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        // Browsing to a locked bus leaves the saved Selected Bus unchanged; only unlocked buses
        // overwrite it.
        if (PlayerPrefs.GetInt("Bus"+ selectedBusNum,0 )== 0)
        {
            lockedImg.SetActive(true);
            SelectButton.SetActive(false);
            // With cost[2] set to 5000, this reads Earn $ 5,000 to unlock this Bus.
            costText.text = "Earn $ "+cost[selectedBusNum-1].ToString("n0") + " to unlock this Bus";

        }
        else
        {
            
            lockedImg.SetActive(false);
            SelectButton.SetActive(true);
            costText.text = string.Empty;
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }

    public void BuyButtonClicked()
    {
        buttonSound.Play();
        int coins = PlayerPrefs.GetInt("XP", 0);
        // With 8000 XP and a 5000 price, the bus unlocks, becomes the selected bus, and 3000 XP
        // remains; with too little XP nothing changes.
        if (coins >= cost[selectedBusNum-1])
        {
            coins = coins - cost[selectedBusNum - 1];
            PlayerPrefs.SetInt("XP", coins);
            XPText.text = "$ " + coins;
            lockedImg.SetActive(false);

            SelectButton.SetActive(true);
            PlayerPrefs.SetInt("Bus" + selectedBusNum, 1);
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }
}
