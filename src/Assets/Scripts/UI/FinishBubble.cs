/*
 * Shows one bubble with a given sprite's name and counts its timer down each frame.
 */
using UnityEngine;

//クリア後に残り手数ぶん飛んでいくバブル
public class FinishBubble : MonoBehaviour
{
	public UISprite uiSprite;
	public Rigidbody rigidBody;
	//飛んでいる時間
	public float timer = 1f;

	public void Initialize(Sprite sprite)
	{
		uiSprite.spriteName = sprite.name;
	}

	void Update()
	{
		timer -= Time.deltaTime;
	}
}
