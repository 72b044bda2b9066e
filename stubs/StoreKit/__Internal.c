/* A plain stand-in of the iOS StoreKit bridge ("__Internal"), written from how
 * IOS_StoreKitManagerScript calls it; this is not the bridge's own code. There is no store
 * here: each call prints a line and returns, and no purchase or restore ever completes. */
#include <stdio.h>

void _purchaseItem(const char* id)
{
	printf("StoreKit: no store here, purchase of %s not made\n", id ? id : "(null)");
	fflush(stdout);
}

void _restoreNonConsumableItems(void)
{
	printf("StoreKit: no store here, nothing restored\n");
	fflush(stdout);
}
