using UnityEngine;

// 発射ラインの光演出
public class ShootLine : MonoBehaviour
{
	public float timer;
	public UISprite uiSprite;
	// Update is called once per frame
	void Update ()
	{
		timer -= Time.deltaTime;
	}
	void OnTriggerStay(Collider collision)
	{
		// ブロック
		if(collision.gameObject.tag == "Brick")
		{
			// Refreshed every physics step a brick overlaps, holding timer at 0.06 and the sprite
			// hidden.
			timer = 0.06f;
			uiSprite.enabled = false;
		}
	}
}
