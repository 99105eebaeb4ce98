/*
 * Holds the coin balance and shows it as a counter that rolls toward the real value a step per
 * frame. The static Coin property is the shared balance; Start copies it into money, purchases and
 * returns change only money, and UseMoney writes money back to Coin. Other code can add coins
 * through the static CoinPlus, which Update folds into money and then clears.
 */
using UnityEngine;
using UnityEngine.UI;
using Cross.WebService;

public class ItemManager : MonoBehaviour
{
    [SerializeField]
    private GameObject goldCheck;
	[SerializeField]
	private GameObject silverCheck;
	[SerializeField]
	private GameObject timeCheck;
	[SerializeField]
	private Image goldImage;
	[SerializeField]
	private Image silverImage;

    [SerializeField]
    private Text dummyMoneyText;

	[SerializeField]
	private GameObject shopDialog;

    public const string CoinSave = "CoinSave";

    private int money;

    private int nowMoney;

    public static int CoinPlus;

    public const int PriceGold = 600;

    public const int PriceSilver = 300;

    public const int PriceTime = 300;
	
    public const int PricePenetrate = 150;

    public const int PriceMoves = 300;

    public const int PriceFree = 300;

	public static int DebugCoin = 5000;

    /// <summary>
    /// Reads and writes the static DebugCoin, so the balance is shared by every instance and is not
    /// persisted here.
    /// </summary>
    public static int Coin
    {
        get { return DebugCoin; }
        set { DebugCoin = value; }
    }
    // Use this for initialization
    void Start ()
    {
        CoinPlus = 0;

        money = Coin;
        nowMoney = money;

        goldCheck.SetActive (false);
        silverCheck.SetActive (false);
        timeCheck.SetActive (false);
	}

    // Update is called once per frame
    void Update ()
    {
        // Moves nowMoney toward money by 100 while the gap is at least 100, then by 1; e.g. 4750
        // toward 5000 takes two steps of 100, then 50 steps of 1.
        if(nowMoney < money)
        {
            if (money - nowMoney >= 100)
            {
                nowMoney += 100;
            }
            else
            {
                nowMoney += 1;
            }
        }
        if (nowMoney > money)
        {
            if (nowMoney - money >= 100)
            {
                nowMoney -= 100;
            }
            else
            {
                nowMoney -= 1;
            }
        }
        dummyMoneyText.text = nowMoney.ToString();
        
        // Added after the text is drawn, so the new coins start showing the next frame.
        if(CoinPlus > 0)
        {
            money += CoinPlus;
            CoinPlus = 0;
        }
    }

    public static int MoneyCheck()
    {
        // The returned value is whatever moneyL holds when LoadUserStatus returns: -1 unless the
        // callback has already run with a non-null user.
        int moneyL = -1;
        Service.LoadUserStatus(
                        (User m) =>
                        {
                            if (m == null) return;
                            Debug.Log(m.int01);
                            moneyL = m.int01;
                        },
                        null
                    );
        return moneyL;
    }

	/// <summary>
	/// Commits the spent balance to Coin before hiding this panel.
	/// </summary>
	public void ItemUseStartButton ()
	{
        UseMoney();
        this.gameObject.SetActive(false);
	}
    private void UseMoney()
    {
        Coin = money;
    }
    private void NoMoney()
    {
        shopDialog.SetActive(true);
    }
    private void UseDummyMoney(int value)
    {
        money -= value;
    }
    private void ReturnDummyMoney(int value)
    {
        money += value;
    }
}
