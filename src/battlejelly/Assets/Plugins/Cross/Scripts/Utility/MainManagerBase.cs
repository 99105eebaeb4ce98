/*
 * Defers Initialize to the first Update, running it once per instance through the init flag.
 */
using UnityEngine;
using Cross;

  [System.Serializable]
public abstract class MainManagerBase : SingletonDontDestroy<MainManagerBase> {
  private bool init = true;

  protected virtual void Update() {
    if(init) {
      init = false;
      Initialize();
    }
  }

  protected abstract void Initialize();
}
