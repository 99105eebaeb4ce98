/*
 * Restores lives either by paying coins or by watching a rewarded video from one of several ad
 * networks. Update shows the video cool-down as mm:ss and switches the video button sprite, and
 * LifeRecoverButton treats the off sprite as the signal that the video is unavailable.
 * VideoInitialize points the shared AdColony and Chartboost callbacks at this instance; every path
 * ends in LifePlus, which adds one life while below five and records the video use. SetKeep shows
 * the life-gain effect after either kind of restore.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Cross;

public class LifeRepairManager : MonoBehaviour
{
	[ SerializeField ]
	private GameObject shopDialog;
	[SerializeField]
	private GameObject noLifeDialog;

	[ SerializeField ]
    private BubbleManager bubbleManager;
    [SerializeField]
    private StageSelectManager stageSelectManager;

	[ SerializeField ]
    private Animator illustHeartAnimUse;
	[ SerializeField ]
    private Animator illustHeartAnimRepair;
	[ SerializeField ]
    private Animator illustHeartAnimNormal;

	private bool repairFlg;

	[SerializeField]
	private Text dummyLifeText;

	[SerializeField]
	private Text effectLifeText;

	[SerializeField]
	private Text videTimeText;

	[SerializeField]
	private GameObject videoTimeObject;

	private float repairTimer = 3.0f;

    public static bool VideoPlaying = false;

	[SerializeField]
	private Image buttonImage;

	[SerializeField]
	private Sprite onSprite;

	[SerializeField]
	private Sprite offSprite;

	void Start ()
	{
		VideoInitialize ();
	}

	void Update ()
	{
		// Remaining cool-down = last video use time + server cool time - now; e.g. 600 s cool time
		// used 130 s ago leaves 470 s, shown as "07:50". Only the Minutes and Seconds components
		// are tested and shown.
		System.TimeSpan checkTimeSpan = System.DateTime.Parse(VideoTimer.VideoLifeUseTime).AddSeconds(ServerKeyGet.ServerVideoCoolTimeLife) - System.DateTime.Now;
		if(checkTimeSpan.Minutes >= 0 && checkTimeSpan.Seconds >=0)
		{
			videoTimeObject.SetActive (true);

			var timeMinute = "";
			timeMinute = checkTimeSpan.Minutes.ToString ();
			if (timeMinute.Length < 2) {
				timeMinute = "0" + timeMinute;
			}

			var timeSecond = "";
			timeSecond = checkTimeSpan.Seconds.ToString ();
			if (timeSecond.Length < 2) {
				timeSecond = "0" + timeSecond;
			}

			videTimeText.text = timeMinute + ":" + timeSecond;

			buttonImage.sprite = offSprite;
		}
		else
		{
			videoTimeObject.SetActive (false);

			buttonImage.sprite = onSprite;
		}
	}

	public void YesButton()
	{
        int startLife = LifeManager.Life;

		// Too few coins opens the shop dialog instead; otherwise the price is deducted and five
		// lives are added.
		if(ItemManager.Coin < BubbleManager.RepairPrice)
		{
			shopDialog.SetActive (true);
		}
		else
		{
			ItemManager.Coin -= BubbleManager.RepairPrice;
			LifeManager.Life += 5;

			this.gameObject.SetActive (false);
			if(illustHeartAnimUse != null && illustHeartAnimUse != null && illustHeartAnimUse != null)
			{
		    	illustHeartAnimUse.gameObject.SetActive (false);
			}
            // startLife was read before the +5, so the effect shows the old count with "+5".
            SetKeep(startLife, 5);
		}
	}

    public void LifeRecoverButton()
    {
		// The off sprite is set by Update while the cool-down runs, so it blocks replays.
		if(buttonImage.sprite == offSprite)
		{
			return;
		}
		
		noLifeDialog.SetActive (false);

        // Rebinds the callbacks so ad completion is routed to this instance.
        VideoInitialize();
        // Builds a weighted pool: each network id appears as many times as its server count; e.g.
        // counts 2,1,0,0 give [1,1,2], so Unity Ads is picked two times in three.
        var videoIdList = new List<int>();
        for (int i = 0, imax = ServerKeyGet.ServerUnityAds1; i < imax; i++)
        {
            videoIdList.Add(1);
        }
        for (int i = 0, imax = ServerKeyGet.ServerAppLovin1; i < imax; i++)
        {
            videoIdList.Add(2);
        }
        for (int i = 0, imax = ServerKeyGet.ServerAdColony1; i < imax; i++)
        {
            videoIdList.Add(3);
        }
        for (int i = 0, imax = ServerKeyGet.ServerChartboost1; i < imax; i++)
        {
            videoIdList.Add(4);
        }
        var videoId = UnityEngine.Random.Range(0, videoIdList.Count);
        switch (videoIdList[videoId])
        {
            case 1:
                UnityAdsManager.Show(LifePlus);
                break;
            case 2:
                if (AppLovin.IsIncentInterstitialReady())
                {
                    // LifePlus is called right after the ad starts, without waiting for an event.
                    AppLovin.ShowRewardedInterstitial();
                    LifePlus(ShowResult.Finished);
                }
                else
                {
                    UnityAdsManager.Show(LifePlus);
                }
                break;
            case 3:
                AdcolonyShow();
                break;
            case 4:
                ChartBoostShow();
                break;
        }
        // Read after the ad calls, so any life already added by a LifePlus run during the switch
        // is included.
        var startLife = LifeManager.Life;

        SetKeep(startLife, 1);
    }
    /// <summary>
    /// Raises lifeFlg on whichever managers are assigned, shows endLife with "+plusLife", and
    /// resets repairTimer to 3 seconds.
    /// </summary>
    private void SetKeep(int endLife, int plusLife)
    {
        if (stageSelectManager != null)
        {
            stageSelectManager.lifeFlg = true;
        }
        if (bubbleManager != null)
        {
            bubbleManager.lifeFlg = true;
        }
        dummyLifeText.text = endLife.ToString();
        dummyLifeText.transform.parent.gameObject.SetActive(true);
        effectLifeText.text = "+" + plusLife.ToString();
        repairTimer = 3.0f;
    }

    private void VideoInitialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        // Clearing before assigning replaces any handler left by another instance.
        ChartboostCustom.RewardAction = null;
        ChartboostCustom.RewardAction = ChartboostReward;
        ChartboostCustom.CloseAction = null;
        ChartboostCustom.CloseAction = ChartboostClose;
    }

    /// <summary>
    /// Set when Chartboost grants a reward; held until the video closes if it is still playing.
    /// </summary>
    private bool chartReward;
    private void ChartboostReward()
    {
        chartReward = true;
        // A reward during playback is deferred to ChartboostClose.
        if (!VideoPlaying)
        {
            GetChartboostReward();
        }
    }
    private void ChartboostClose()
    {
        VideoPlay(false);
        if (chartReward)
        {
            GetChartboostReward();
        }
    }
    private void GetChartboostReward()
    {
        // Clearing the flag first keeps the reward from being granted twice.
        chartReward = false;
        GetItem();
    }

    public void ChartBoostShow()
    {
        if (ChartboostCustom.HasRewardedVideo)
        {
            // Marks playback so a reward arriving mid-video waits for close.
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsPlay();
        }
    }

    public void AdcolonyShow()
    {
        // Only an "active" zone plays AdColony; any other status falls back to Unity Ads.
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else
        {
            UnityAdsPlay();
        }
    }

    private void OnVideoFinished(bool ad_was_shown)
    {
        GetItem();
    }

	public void GetItem()
	{
        LifePlus(ShowResult.Finished);
	}

    private void UnityAdsPlay ()
    {
		UnityAdsManager.Show (LifePlus);
    }

    private void VideoPlay (bool play)
    {
        VideoPlaying = play;
    }

    public void onAppLovinEventReceived(string ev)
    {
        // Events are matched by substring: an approved reward adds a life, a hidden rewarded ad
        // loads the next one.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            LifePlus(ShowResult.Finished);
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }
    public void LifePlus(ShowResult s)
    {
        // Caps lives at five; at five or more nothing changes and no video use is recorded.
        if (LifeManager.Life < 5)
        {
            LifeManager.Life += 1;
            if (illustHeartAnimUse != null && illustHeartAnimUse != null && illustHeartAnimUse != null)
            {
                illustHeartAnimUse.gameObject.SetActive(false);
            }
            VideoTimer.UseLifeVideo();
        }
    }
}
