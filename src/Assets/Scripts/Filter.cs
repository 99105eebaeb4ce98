/*
 * Shows or hides one shared overlay root through static calls. It does nothing when the singleton
 * or the root is missing, or when the root is already in the requested state.
 */
using UnityEngine;
using BigInt;
using Cross;

// フィルター
public class Filter : Singleton<Filter> {
  [SerializeField]
  GameObject root = null;

  public static void On() {
    if (Instance == null || Instance.root == null) { return; };
    if (Instance.root.gameObject.activeSelf) { return; }
    Instance.root.gameObject.SetActive(true);
  }
  public static void Off() {
    if (Instance == null || Instance.root == null) { return; };
    if (!Instance.root.gameObject.activeSelf) { return; }
    Instance.root.gameObject.SetActive(false);
  }
}
