/*
 * Schedules local reminders when the app pauses or quits, and cancels them when it starts or
 * resumes. Parameters holds five notification kinds with ids 0 to 4; each has a Japanese entry at
 * an even index followed by its English entry. SetNotification picks the language variant of each
 * kind and checks that the player has not switched that reminder off. For three kinds it also
 * needs a pending event from the owning manager. It then converts a delay in seconds to
 * milliseconds for the schedule call. InitNotification clears everything, so a resume removes what
 * a pause scheduled.
 */
using UnityEngine;
using Cross.Android;

public class NotificationController : MonoBehaviour
{
	//////// パラメータ定義 ////////
	private readonly Notification.Parameter[] Parameters = new Notification.Parameter[]
	{
		new Notification.Parameter(0, "エサがきれています。補充しましょう！", "金魚コレクション", "エサがきれています。補充しましょう！", 0),
        new Notification.Parameter(0, "Food is no longer.", "Gold Fish Collection", "Food is no longer.", 0),
        new Notification.Parameter(1, "番犬の愛情度が足りていません！猫に襲われてしまいます！", "金魚コレクション", "番犬の愛情度が足りていません！猫に襲われてしまいます！", 0),
        new Notification.Parameter(1, "Dog of affection degree is not enough! Goldfish will be attacked by a cat!", "Gold Fish Collection", "Dog of affection degree is not enough! Goldfish will be attacked by a cat!", 0),
        new Notification.Parameter(2, "金魚が育ったみたいじゃの", "金魚コレクション", "金魚が育ったみたいじゃの", 0),
        new Notification.Parameter(2, "A goldfish grew up.", "Gold Fish Collection", "A goldfish grew up.", 0),
        new Notification.Parameter(3, "水槽の金魚が出荷可能になったみたいじゃの", "金魚コレクション", "水槽の金魚が出荷可能になったみたいじゃの", 0),
        new Notification.Parameter(3, "Goldfish are in the fish tank can now be shipped.", "Gold Fish Collection", "Goldfish are in the fish tank can now be shipped.", 0),
        new Notification.Parameter(4, "屋台の金魚が売れたようじゃの", "金魚コレクション", "屋台の金魚が売れたようじゃの", 0),
        new Notification.Parameter(4, "Stalls of goldfish was sold.", "Gold Fish Collection", "Stalls of goldfish was sold.", 0)
	};

	//////// パラメータ終わり ////////

	// Use this for initialization
	void Start ()
	{
		// Clears any reminders left from an earlier session.
		this.InitNotification();
	}

    /// <summary>
    /// 指定した秒後に指定した文章と共にメッセージを表示する
    /// </summary>
    void SetNotification()
    {
        if (this.Parameters == null && this.Parameters.Length <= 0)
        {
            return;
        }

        Notification.Parameter feedParam = this.Parameters[0];

        // Non-Japanese players get the English entry at the next index; the same pattern repeats
        // for each kind below.
        if (!Utility.Japanese && this.Parameters.Length >= 1)
        {
            feedParam = this.Parameters[1];
        }

        // A notice key of 0 means the reminder is enabled. The food gauge value is used directly
        // as seconds, so a gauge of 90 schedules the reminder 90,000 ms later.
        if (UserSave.KeyFishFoodNotice == 0 && feedParam != null)
        {
            float timeSet = -1f;
            timeSet = 15f;

            timeSet = (float)UserSave.StatusFishFoodGauge;

            long notificationTime = (long)(timeSet * 1000);
            Notification.SetNotificationSchedule(feedParam.id, feedParam.ticker, feedParam.title, feedParam.text, notificationTime);
        }

        Notification.Parameter dogLove = this.Parameters[2];
        if (!Utility.Japanese && this.Parameters.Length >= 1)
        {
            dogLove = this.Parameters[3];
        }

        if (UserSave.KeyDogLoveNotice == 0 && dogLove != null)
        {
            float timeSet = -1f;
            timeSet = 15f;

            // Fires 5,760 seconds (16 × 60 × 6) before the dog love value runs out; a value of
            // 7,000 gives 1,240 s, which is 1,240,000 ms.
            timeSet = (float)UserSave.DogLove - 16.0f * 60 * 6;

            long notificationTime = (long)(timeSet * 1000);
            Notification.SetNotificationSchedule(dogLove.id, dogLove.ticker, dogLove.title, dogLove.text, notificationTime);
        }

        Notification.Parameter fishGrowth = this.Parameters[4];
        if (!Utility.Japanese && this.Parameters.Length >= 1)
        {
            fishGrowth = this.Parameters[5];
        }

        // The growth, shipping and stall-sale reminders also need the owning manager's flag, and
        // each uses that manager's stored delay in seconds.
        if (UserSave.KeyFishGrowthNotice == 0 && GoldFishManager.GrowthNoticeFlg && fishGrowth != null)
        {
            float timeSet = -1f;
            timeSet = GoldFishManager.GrowthNoticeTime;

            long notificationTime = (long)(timeSet * 1000);
            Notification.SetNotificationSchedule(fishGrowth.id, fishGrowth.ticker, fishGrowth.title, fishGrowth.text, notificationTime);
        }

        Notification.Parameter aquariumFishGrowth = this.Parameters[6];
        if (!Utility.Japanese && this.Parameters.Length >= 1)
        {
            aquariumFishGrowth = this.Parameters[7];
        }

        if (UserSave.KeyAquariumFishNotice == 0 && AquariumManager.AquaiumFishNoticeFlg && aquariumFishGrowth != null)
        {
            float timeSet = -1f;
            timeSet = AquariumManager.AquaiumFishNoticeTime;

            long notificationTime = (long)(timeSet * 1000);
            Notification.SetNotificationSchedule(aquariumFishGrowth.id, aquariumFishGrowth.ticker, aquariumFishGrowth.title, aquariumFishGrowth.text, notificationTime);
        }

        Notification.Parameter aquariumFishSell = this.Parameters[8];
        if (!Utility.Japanese && this.Parameters.Length >= 1)
        {
            aquariumFishSell = this.Parameters[9];
        }

        if (UserSave.KeyAquariumSellNotice == 0 && AquariumManager.AquaiumSellNoticeFlg && aquariumFishSell != null)
        {
            float timeSet = -1f;
            timeSet = AquariumManager.AquaiumSellNoticeTime;

            long notificationTime = (long)(timeSet * 1000);
            Notification.SetNotificationSchedule(aquariumFishSell.id, aquariumFishSell.ticker, aquariumFishSell.title, aquariumFishSell.text, notificationTime);
        }
    }

    /// <summary>
    /// Cancels all notifications, then each scheduled id from 0 up to the parameter count, which
    /// covers the ids 0 to 4 used above.
    /// </summary>
    void InitNotification()
    {
        Notification.CancelNotificationAll();
        for (int i = 0, count = this.Parameters.Length; i < count; i++)
        {
            Notification.CancelNotificationSchedule(i);
        }
    }

    /// <summary>
    /// Going to the background schedules the reminders; coming back cancels them.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            this.SetNotification();
        }
        else
        {
            this.InitNotification();
        }
    }

    /// <summary>
    /// Also schedules the reminders when the app quits.
    /// </summary>
    void OnApplicationQuit()
    {
        this.SetNotification();
    }
}
