/*
 * One shop entry that shows buy, set or remove controls from its flags, and Update re-evaluates
 * them every frame. PlacementShopItemManager fills the entry through Initialize and receives it
 * back from the button handlers. Those handlers ignore taps unless the item sits inside a vertical
 * band on screen.
 */
using UnityEngine;

public class PlacementShopItem : MonoBehaviour
{
	[SerializeField]
	private PlacementShopItemManager placementShopItemManager;

	public GameObject myItems;

	public int number;

	public int type;

	public GameObject buttonBuy;

	public GameObject buttonSet;

	public GameObject buttonRemove;

	public UILabel coinUILabel;

	public UILabel keyUILabel;

	public GameObject lockGameObject;

	public GameObject useCheck;

	public UISprite pictureUISprite;

	public UILabel nameUILabel;

	public bool isRelease;

	public bool isBuy;

	public bool isSet;

	public int price;

	public GameObject setUILabel;

	private void Update()
	{
		Check();
	}

	public void Initialize(int number, int type, int coin, string keyString, string spriteName, string itemName, bool isRelease, bool isBuy, bool isSet)
	{
		this.number = number;
		this.type = type;
		coinUILabel.text = "x" + coin;
		keyUILabel.text = keyString;
		pictureUISprite.spriteName = spriteName;
		nameUILabel.text = itemName;
		this.isRelease = isRelease;
		this.isBuy = isBuy;
		this.isSet = isSet;
		price = coin;
	}

	/// <summary>
	/// Hides everything, then shows one state. Bought and set shows the check mark, plus remove for
	/// types 9, 30 and 40. Bought but unset shows the set button. Released but unbought shows buy
	/// and the price, except for type 30. Otherwise the key text and the lock show.
	/// </summary>
	private void Check()
	{
		buttonBuy.gameObject.SetActive(false);
		buttonSet.gameObject.SetActive(false);
		buttonRemove.gameObject.SetActive(false);
		coinUILabel.transform.parent.gameObject.SetActive(false);
		keyUILabel.transform.parent.gameObject.SetActive(false);
		lockGameObject.gameObject.SetActive(false);
		useCheck.gameObject.SetActive(false);
		if (isBuy)
		{
			if (isSet)
			{
				if (type == 9 || type == 30 || type == 40)
				{
					buttonRemove.gameObject.SetActive(true);
				}
				useCheck.gameObject.SetActive(true);
			}
			else
			{
				buttonSet.gameObject.SetActive(true);
			}
		}
		else if (isRelease)
		{
			if (type != 30)
			{
				buttonBuy.gameObject.SetActive(true);
				coinUILabel.transform.parent.gameObject.SetActive(true);
			}
		}
		else
		{
			keyUILabel.transform.parent.gameObject.SetActive(true);
			lockGameObject.gameObject.SetActive(true);
		}
		if (isSet)
		{
			setUILabel.gameObject.SetActive(true);
		}
		else
		{
			setUILabel.gameObject.SetActive(false);
		}
	}

	public void BuyButton()
	{
		if (IsPush())
		{
			Debug.Log((object)"Buy");
			// Type 40 purchases go through the decoration dialog handler instead of a direct Buy.
			if (type == 40)
			{
				placementShopItemManager.AquariumDecirationBuyDialogSetButton(this);
			}
			else
			{
				placementShopItemManager.Buy(this);
			}
		}
	}

	public void SetButton()
	{
		if (IsPush())
		{
			Debug.Log((object)"Set");
			placementShopItemManager.Set(this);
		}
	}

	public void RemoveButton()
	{
		if (IsPush())
		{
			Debug.Log((object)"Remove");
			placementShopItemManager.Remove(this);
		}
	}

	/// <summary>
	/// Returns true only when the world y is strictly between -2.74 and 2.74, so buttons on a card
	/// outside that band do nothing.
	/// </summary>
	private bool IsPush()
	{
		Vector3 position = base.transform.position;
		if (position.y < 2.74f && base.transform.position.y > -2.74f)
		{
			return true;
		}
		return false;
	}
}
