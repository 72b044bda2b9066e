/* A plain stand-in of the iOS StoreKit bridge ("__Internal"), written from how
 * IOS_StoreKitManagerScript calls it; this is not the bridge's own code. There is no store
 * here: it answers as a store that takes no payment, through UnitySendMessage to the object
 * named IOS_StoreKitManagerScript. Every purchase answers InAppFailed with the item's id, every
 * restore answers RestoreFailed; it never answers paid. */

typedef void (*SendMessageCall)(const char* objectName, const char* methodName, const char* message);

/* The engine's call for native plug-ins, handed over by the engine when it loads the plug-in. */
static SendMessageCall UnitySendMessage;

void UnitySetSendMessage(SendMessageCall call)
{
	UnitySendMessage = call;
}

void _purchaseItem(const char* id)
{
	UnitySendMessage("IOS_StoreKitManagerScript", "InAppFailed", id ? id : "");
}

void _restoreNonConsumableItems(void)
{
	UnitySendMessage("IOS_StoreKitManagerScript", "RestoreFailed", "no store here");
}
