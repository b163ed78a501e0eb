/*
 * Sells the remove-ads purchase: the button requests the product, and a successful purchase with
 * the matching id hides the button and switches off ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class removeAds : MonoBehaviour {

    public GameObject removeAdsButton;
    public AudioSource buttonSound;

	void Start () {
	
	}

    public void PurchaseSuccessful(string Id)
    {
        // Ids other than the remove-ads product are ignored here.
        if (Id.Equals("com.elritro.citycoachbusdriver.removeads"))
        {
            removeAdsButton.SetActive(false);
            ConsoliGSSUtills.removeAds(); 
        }
    }

    public void removeAdsButtonClicked()
    {
        buttonSound.Play();
            handlerIAPItem("com.elritro.citycoachbusdriver.removeads");
    }

    public void handlerIAPItem(string id)
    {
        GSSInAppPurchases.PurchaseItem(id, this);
    }

    public void PurchaseCanceled(string sku)
    {

    }
}
