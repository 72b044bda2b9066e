/*
 * Connects in-app purchases to native iOS code. The static methods pass a product ID or a restore
 * request to external native functions, and results come back through instance methods that raise
 * static events. Purchase listeners get the product key on success and an empty string on failure.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOS_StoreKitManagerScript : MonoBehaviour
{

    /// <summary>
    /// "__Internal" binds to functions linked into the iOS player itself, not to a separate
    /// library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _purchaseItem(string inApp_id);
    [DllImport("__Internal")]
    private static extern void _restoreNonConsumableItems();
    
    public static event PurchaseCompleteEvent itemPurchaseCompleteEvent;
    public delegate void PurchaseCompleteEvent(string itemKey);

    public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;
    public delegate void SuccessfullRestoreEvent(string itemKey);

    void Awake()
    {
    }

    void Start()
    {
    }

	public static void PurchaseItem( string itemID )
	{
		_purchaseItem(itemID);
	}

    public static void RestoreProducts()
    {
        _restoreNonConsumableItems();
    }

    void InAppSuccessfull(string name)
    {
        if (itemPurchaseCompleteEvent != null)
        {
            itemPurchaseCompleteEvent(name);
        }
    }

    void InAppFailed(string name)
    {
        Debug.Log(name + " InAppFailed KEY " + name);
        if (itemPurchaseCompleteEvent != null)
        {
            itemPurchaseCompleteEvent(string.Empty);
        }
    }

    void RestoreSuccessfull(string name)
    {
        Debug.Log(name + " Restore Success KEY " + name);
        if (itemRestoreSuccessfullEvent != null)
        {
            itemRestoreSuccessfullEvent(name);
        }
    }

    void RestoreFailed(string name)
    {
        // A failed restore is only logged; no event is raised, so listeners get no signal.
        Debug.Log(name + " RestoreFailed");
    }
}
