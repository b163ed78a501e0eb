// Stand-in for the in-app billing package (GSSInAppPurchases). There is no store here: a purchase is
// unpaid, so the caller hears nothing, unless a test's own call has set pays; then the caller's
// PurchaseSuccessful(id) is called.
using UnityEngine;

public static class GSSInAppPurchases
{
    public static bool pays;

    public static void PurchaseItem(string id, MonoBehaviour caller)
    {
        Debug.Log("PurchaseItem " + id + (pays ? " paid" : " unpaid"));
        if (pays)
        {
            caller.gameObject.SendMessage("PurchaseSuccessful", id);
        }
    }
}
