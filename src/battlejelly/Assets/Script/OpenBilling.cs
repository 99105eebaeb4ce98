/*
 * Hides its object until purchase initialization completes, then shows it again through the
 * InitPurchase callback; if initialization fails, it stays hidden.
 */
using UnityEngine;
using JALNEDOR.Purchase;

public class OpenBilling : MonoBehaviour {

  void OnEnable () {
    if (JALNEDOR.Purchase.PurchaseManager.IsInitialized != JALNEDOR.Purchase.PurchaseManager.InitializeStatus.Complete) {
      gameObject.SetActive(false);
      MainManager.instanceS.InitPurchase(Open);
    }
  }

  void Open () {
    gameObject.SetActive(true);
  }
}
