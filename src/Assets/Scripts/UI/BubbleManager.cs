/*
 * Drives the visual effects, result-screen buttons, rewarded-video boosts, rating prompt and shot
 * guide for a hex grid of bubbles stored as bubbleList[y][x], where odd rows hold mapSizeX - 1
 * cells and even rows hold mapSizeX. Several routines count down with Time.deltaTime and read
 * shared fields such as shootBubbleTempNext, EndFlg and guidedFlg, so their result depends on the
 * current game state rather than on arguments. Effect prefabs are cloned onto bubbles, and their
 * particle objects are collected so that open dialogs can hide them. Every rewarded-video provider
 * ends in the same path: sendBoostRetry is incremented, BoostRetryFlg is set and RetryButton
 * restarts the stage. The scene-leaving buttons share the SceneChange guard, so only the first
 * press takes effect.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BubbleManager : MonoBehaviour
{

    /// <summary>
    /// Clones the effect prefab that matches the bubble's type as a child of the bubble and hides
    /// the bubble's own sprite, so the effect takes its place visually. Bubbles with noneFlg set
    /// get nothing.
    /// </summary>
    private void NormalEffectSet(Bubble bubble)
    {
        if (!bubble.noneFlg)
        {
            GameObject target = null;
            // ChangeColorMyself and any type not listed in either switch leave target null, and
            // the method then returns before anything is created.
            switch (bubble.BubType)
            {
                case Bubble.BubbleType.RotateRight:
                    target = normalEffectList[2];
                    break;
                case Bubble.BubbleType.RotateLeft:
                    target = normalEffectList[3];
                    break;
                case Bubble.BubbleType.ChangeColorMyself:
                    break;
                case Bubble.BubbleType.Infection:
                    target = normalEffectList[4];
                    break;
            }
            // This second switch covers different types from the first, so at most one of the two
            // assigns target.
            switch (bubble.BubType)
            {
                case Bubble.BubbleType.BreakRound:
                    target = normalEffectList[0];
                    break;
                case Bubble.BubbleType.BreakSideAll:
                    target = normalEffectList[1];
                    break;
            }
            // Returning here leaves the bubble's sprite visible, because only a cloned effect
            // replaces it.
            if (target == null)
            {
                return;
            }
            GameObject effect = (GameObject)Instantiate(target);
            // Parenting to the bubble makes the effect move with it. The local scale and rotation
            // are copied from the prefab, and a zero local position centres the effect on the
            // bubble.
            effect.transform.SetParent(bubble.transform);
            effect.transform.localScale = target.transform.localScale;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localEulerAngles = target.transform.localEulerAngles;
            effect.gameObject.SetActive(true);
            // The particle set is recorded so that ParticleDialogCheck can hide or show it while
            // dialogs are open.
            if (effect.gameObject.GetComponent<EffectParticleSet>() != null)
            {
                particleObjectList.Add(effect.gameObject.GetComponent<EffectParticleSet>().particles);
            }
            // Runs only after an effect exists, so the bubble never ends up with neither a sprite
            // nor an effect.
            bubble.uiSprite.enabled = false;
        }
    }

    /// <summary>
    /// Queues an object to be hidden until the turn-end delay runs out, and marks its Bubble
    /// component, if it has one, as being in a turn effect.
    /// </summary>
    private void TurnEndGimmickAdd(GameObject go)
    {
        Bubble bubble = go.GetComponent<Bubble>();
        if (bubble != null)
        {
            bubble.turnEffectFlg = true;
        }
        turnGimmickEffectOriginalList.Add(go);
        // Every add restarts the shared 0.5 s delay, so a burst of adds is revealed together 0.5 s
        // after the last one.
        turnGimmickTimer = 0.5f;
        go.SetActive(false);
    }

    /// <summary>
    /// Once the shared delay from TurnEndGimmickAdd has expired, shows the queued objects again and
    /// destroys the entries in turnGimmickEffectEffectList.
    /// </summary>
    private void TurnEndGimmickCheck()
    {
        if (turnGimmickEffectOriginalList == null || turnGimmickEffectOriginalList.Count == 0)
        {
            return;
        }
        // The delay counts down only while something is queued, because the empty-list check above
        // returns first.
        turnGimmickTimer -= Time.deltaTime;
        if (turnGimmickTimer > 0)
        {
            return;
        }
        // Neither list is cleared here, so after the timer reaches zero this pass repeats on each
        // call until TurnEndGimmickAdd resets the timer.
        for (int i = 0, l = turnGimmickEffectOriginalList.Count; i < l; i++)
        {
            if (turnGimmickEffectOriginalList[i] == null)
            {
                continue;
            }
            Bubble bubble = turnGimmickEffectOriginalList[i].GetComponent<Bubble>();
            if (bubble != null)
            {
                bubble.turnEffectFlg = false;
                // The animator is turned off for every queued bubble. Bubbles marked noneFlg skip
                // reactivation and stay hidden.
                bubble.animator.enabled = false;
                if (bubble.noneFlg)
                {
                    continue;
                }
            }
            turnGimmickEffectOriginalList[i].SetActive(true);
        }
        // Unity destroyed objects compare equal to null, so entries destroyed on an earlier pass
        // are skipped by the null check.
        for (int i = 0, l = turnGimmickEffectEffectList.Count; i < l; i++)
        {
            if (turnGimmickEffectEffectList[i] == null)
            {
                continue;
            }
            Destroy(turnGimmickEffectEffectList[i].gameObject);
        }
    }

    /// <summary>
    /// Hides every registered particle object while any dialog in particleDialogList is active, and
    /// shows them all again once none is.
    /// </summary>
    private void ParticleDialogCheck()
    {
        if (particleDialogList == null || particleDialogList.Count == 0)
        {
            return;
        }
        if (particleObjectList == null || particleObjectList.Count == 0)
        {
            return;
        }
        // Counts the active dialogs. Only whether the count is above zero matters: one open dialog
        // has the same effect as three.
        int check = 0;
        for (int i = 0, l = particleDialogList.Count; i < l; i++)
        {
            if (particleDialogList[i] == null)
            {
                continue;
            }
            if (particleDialogList[i].activeSelf)
            {
                check++;
            }
        }
        if (check > 0)
        {
            for (int i = 0, l = particleObjectList.Count; i < l; i++)
            {
                if (particleObjectList[i] == null)
                {
                    continue;
                }
                particleObjectList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0, l = particleObjectList.Count; i < l; i++)
            {
                if (particleObjectList[i] == null)
                {
                    continue;
                }
                particleObjectList[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows at most one of the three item indicators for the next shot bubble. While shooting or
    /// after the end, none is shown. Otherwise the penetrate flag wins over the almighty flag, and
    /// normal is the fallback when neither is set.
    /// </summary>
    private void ItemEffectCheck()
    {
        if (shootFlg || EndFlg)
        {
            itemEffectNormal.SetActive(false);
            itemEffectPenetration.SetActive(false);
            itemEffectAlmighty.SetActive(false);
        }
        else if (shootBubbleTempNext.penetrateFlg)
        {
            itemEffectNormal.SetActive(false);
            itemEffectPenetration.SetActive(true);
            itemEffectAlmighty.SetActive(false);
        }
        else if (shootBubbleTempNext.almightyFlg)
        {
            itemEffectNormal.SetActive(false);
            itemEffectPenetration.SetActive(false);
            itemEffectAlmighty.SetActive(true);
        }
        else
        {
            itemEffectNormal.SetActive(true);
            itemEffectPenetration.SetActive(false);
            itemEffectAlmighty.SetActive(false);
        }
    }

    private void ChainEffect(int chain)
    {
    }

    /// <summary>
    /// Lights the single shot effect that matches the next bubble's colour type and turns off the
    /// others. In the blocked states listed below, all of them are turned off.
    /// </summary>
    private void ShootBubbleEffect()
    {
        if (shootBubbleTempNext == null)
        {
            return;
        }
        // No moves left, any end state, a shot in flight, a special item bubble, skill placement,
        // or a type above 5 hides every effect.
        if (moves == 0 || EndFlg || ClearFlg || GameOverFlg || shootFlg || shootBubbleTempNext.penetrateFlg
            || shootBubbleTempNext.almightyFlg || skillSetFlg || shootBubbleTempNext.Type > 5)
        {
            for (int i = 0, l = shootBubbleEffectList.Count; i < l; i++)
            {
                if (shootBubbleEffectList[i] == null)
                {
                    continue;
                }
                shootBubbleEffectList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0, l = shootBubbleEffectList.Count; i < l; i++)
            {
                if (shootBubbleEffectList[i] == null)
                {
                    continue;
                }
                // Types 1 to 5 map to indices 0 to 4. For example, type 3 lights index 2. A type
                // of 0 or less matches no index, so all effects stay off.
                if (i == shootBubbleTempNext.Type - 1)
                {
                    shootBubbleEffectList[i].gameObject.SetActive(true);
                }
                else
                {
                    shootBubbleEffectList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Spawns one bouncing finish bubble per remaining move, one every fourth call, and counts the
    /// finish-moves label down to zero.
    /// </summary>
    private void FinishEffectGenerate()
    {
        if (generateFinishMoves < 1)
        {
            return;
        }
        // The counter cycles through -3, -2, -1 and 0. Starting from 0, a call makes it 1, which
        // is reset to -3 with an early return. The next three calls go -2, -1 and then 0, and the
        // spawn happens only at 0.
        finishFrameCount++;
        if (finishFrameCount > 0)
        {
            finishFrameCount = -3;
        }
        if (finishFrameCount != 0)
        {
            return;
        }

        FinishBubble bubble = Instantiate(finishBubble) as FinishBubble;
        bubble.transform.SetParent(finishBubble.transform.parent);
        bubble.transform.localScale = finishBubble.transform.localScale;
        bubble.transform.position = finishBubble.transform.position;
        bubble.transform.localEulerAngles = finishBubble.transform.localEulerAngles;
        bubble.gameObject.SetActive(true);
        // A random sideways force of up to 50 either way, plus a fixed upward force of 450, sends
        // each bubble up in a spread.
        bubble.rigidBody.AddForce(Random.Range(-50f, 50f), 450, 0);
        // The integer overload of Random.Range excludes its upper bound, so sprite indices 1 to 5
        // are chosen.
        bubble.Initialize(bubbleSpriteList[Random.Range(1, 6)]);
        finishBubbleList.Add(bubble);

        // Gives 1 or 2 decorative effects per bubble, because the upper bound of 3 is excluded.
        int effectNum = Random.Range(1, 3);
        for (int i = 0, l = effectNum; i < l; i++)
        {
            FinishBubble effect = Instantiate(finishEffect) as FinishBubble;
            effect.transform.SetParent(finishBubble.transform.parent);
            effect.transform.localScale = finishBubble.transform.localScale;
            effect.transform.position = finishBubble.transform.position;
            effect.transform.localEulerAngles = finishBubble.transform.localEulerAngles;
            effect.gameObject.SetActive(true);
            effect.rigidBody.AddForce(Random.Range(-70f, 70f), 350, 0);
        }
        generateFinishMoves--;
        finishMovesUILabel.text = generateFinishMoves.ToString();
        // When the last move is spent, the normal moves label is swapped for the finish label and
        // the character plays motion 6.
        if (generateFinishMoves <= 0)
        {
            movesUILabel.gameObject.SetActive(false);
            finishMovesUILabel.gameObject.SetActive(true);
            CharacterMotionSet(6);
        }
        // The shooter and its preview sprites are hidden again on each spawn, so they stay hidden
        // during the finish sequence.
        shootBubbleTemp.gameObject.SetActive(false);
        shootBubbleSubUISprite.gameObject.SetActive(false);
        shootBubbleSub2UISprite.gameObject.SetActive(false);
        if (!logoEffectList[3].gameObject.activeSelf)
        {
            logoEffectList[3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Pays out each finish bubble whose timer has run out: a relief effect plays at its position,
    /// a 500-point label appears, 500 is added to the score and the bubble is destroyed. When
    /// restFinishMoves reaches zero, the end timer starts.
    /// </summary>
    private void FinishEffectCheck()
    {
        if (restFinishMoves < 1)
        {
            return;
        }
        if (finishBubbleList == null)
        {
            return;
        }
        for (int i = 0, l = finishBubbleList.Count; i < l; i++)
        {
            if (finishBubbleList[i] == null)
            {
                continue;
            }
            // Bubbles with time left are kept for a later call.
            if (finishBubbleList[i].timer > 0)
            {
                continue;
            }
            // The relief objects form a pool that is reused round robin. For example, with a pool
            // of 4, the fifth payout reuses index 0.
            if (eraseReliefObjectCount >= eraseReliefObjectList.Count)
            {
                eraseReliefObjectCount = 0;
            }
            GameObject eraseReliefObject = eraseReliefObjectList[eraseReliefObjectCount];
            eraseReliefObject.transform.SetParent(dropEffect.transform.parent);
            eraseReliefObject.transform.localScale = dropEffect.transform.localScale;
            eraseReliefObject.transform.position = finishBubbleList[i].transform.position;
            eraseReliefObject.transform.localEulerAngles = dropEffect.transform.localEulerAngles;
            eraseReliefObject.gameObject.SetActive(true);
            eraseReliefObjectCount++;
            if (eraseReliefUILabelCount >= eraseReliefObjectList.Count)
            {
                eraseReliefUILabelCount = 0;
            }
            // Point labels are freshly cloned each time, so only their counter wraps with the pool
            // size.
            GameObject eraseReliefUILabel = (GameObject)Instantiate(pointObject500);
            eraseReliefUILabel.transform.SetParent(pointObject500.transform.parent);
            eraseReliefUILabel.transform.localScale = pointObject500.transform.localScale;
            eraseReliefUILabel.transform.position = finishBubbleList[i].transform.position * 1.01f;
            eraseReliefUILabel.transform.localEulerAngles = pointObject500.transform.localEulerAngles;
            // Turning the label off and then on re-runs OnEnable on its components, so its
            // animation starts fresh.
            eraseReliefUILabel.gameObject.SetActive(false);
            eraseReliefUILabel.gameObject.SetActive(true);
            eraseReliefUILabelCount++;
            score += 500;
            Destroy(finishBubbleList[i].gameObject);
            // The slot is set to null rather than removed, which keeps the loop's cached count
            // valid. The null check above skips the slot from then on.
            finishBubbleList[i] = null;

            // endStartTimer = 1 is set when the last awaited payout brings the count to zero or
            // below.
            restFinishMoves--;
            if (restFinishMoves <= 0)
            {
                endStartTimer = 1;
            }
        }
    }

    /// <summary>
    /// Animation.
    /// </summary>
    private void AnimationSet()
    {
        // Restarts the animator of the bubble at (generateX, generateY) and of its six hex
        // neighbours. Only the side effects of AnimCheck matter, not its return values.
        int x = generateX;
        int y = generateY;
        // The centre cell is read without a bounds check, so generateX and generateY must already
        // point at a valid cell.
        if (!bubbleList[generateY][generateX].noneFlg)
        {
            bubbleList[y][x].animator.enabled = true;
            bubbleList[y][x].gameObject.SetActive(false);
            bubbleList[y][x].gameObject.SetActive(true);
        }
        // Odd rows are shifted half a cell right, so their upper and lower neighbours are at x and
        // x+1 in the even rows, which have mapSizeX cells. Even-row neighbours are at x-1 and x in
        // the odd rows, which have mapSizeX - 1 cells. Each limit passed is the width of the row
        // being indexed.
        if (y % 2 == 1)
        {
            if (AnimCheck(x, y - 1, mapSizeX))
            {
            }
            if (AnimCheck(x + 1, y - 1, mapSizeX))
            {
            }
            if (AnimCheck(x + 1, y, mapSizeX - 1))
            {
            }
            if (AnimCheck(x + 1, y + 1, mapSizeX))
            {
            }
            if (AnimCheck(x, y + 1, mapSizeX))
            {
            }
            if (AnimCheck(x - 1, y, mapSizeX - 1))
            {
            }
        }
        else
        {
            if (AnimCheck(x - 1, y - 1, mapSizeX - 1))
            {
            }
            if (AnimCheck(x, y - 1, mapSizeX - 1))
            {
            }
            if (AnimCheck(x + 1, y, mapSizeX))
            {
            }
            if (AnimCheck(x, y + 1, mapSizeX - 1))
            {
            }
            if (AnimCheck(x - 1, y + 1, mapSizeX - 1))
            {
            }
            if (AnimCheck(x - 1, y, mapSizeX))
            {
            }
        }
    }

    /// <summary>
    /// Restarts the animation of the bubble at (x, y) if that cell exists within a row width of
    /// xMaxS, is not empty and is not the rotation parent, and reports whether it did so.
    /// </summary>
    private bool AnimCheck(int x, int y, int xMaxS)
    {
        // The bounds tests come first, and short-circuit evaluation keeps bubbleList from being
        // indexed out of range.
        if (x >= 0 && y >= 0 && x < xMaxS && y < bubbleList.Count
            && !bubbleList[y][x].noneFlg
            && bubbleList[y][x] != rotateParentBubble
            )
        {
            bubbleList[y][x].animator.enabled = true;
            // Turning the object off and on after enabling the animator makes the animation play
            // again from the start.
            bubbleList[y][x].gameObject.SetActive(false);
            bubbleList[y][x].gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    public void ItemStartDialogSetButton()
    {
    }
    public void BoostItemStartDialogSetButton()
    {
    }

    /// <summary>
    /// Spends a life and restarts the stage with a heart animation chosen by how the retry was
    /// reached. With no lives left, it opens the no-life dialog instead.
    /// </summary>
    public void RetryButton()
    {
        // SceneChange blocks repeat presses and any other scene-leaving button once one has run.
        if (!SceneChange)
        {
            retryFlg = true;
            // boostCheck is false here and true in BoostStart, which tells the no-life dialog
            // which kind of retry was refused.
            if (LifeManager.Life == 0)
            {
                boostCheck = false;
                noLifeDialog.SetActive(true);
                return;
            }
            LifeManager.UseLife();
            Debug.Log("Change");
            SceneChange = true;
            // Restores normal time, in case the retry came from a paused state.
            Time.timeScale = 1;
            gameStartFlg = true;
            gameStartTimer = 1;
            sendRetry = 1;
            // On the end screen there are three outcomes. The first boost retry, where
            // sendBoostRetry is exactly 1, sets sendRetry to 0 and plays the boost heart. A failed
            // stage plays the normal heart. A cleared stage sets the start timer to 0 and plays no
            // heart. From the pause menu, the pause heart plays.
            if (EndFlg)
            {
                if (sendBoostRetry == 1)
                {
                    sendRetry = 0;
                    illustHeartAnimUseBoost.gameObject.SetActive(true);
                }
                else if (!resultClear)
                {
                    illustHeartAnimUse.gameObject.SetActive(true);
                }
                else
                {
                    gameStartTimer = 0;
                }
            }
            else
            {
                illustHeartAnimUsePause.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Leaves the stage by fading to black over 0.2 s and then loading the "Stage" scene. Unless
    /// ReleaseFlg is set, it first advances StageNumber and passes the new number to
    /// StageSelectManager.
    /// </summary>
    public void NextButton()
    {
        if (!SceneChange)
        {
            Debug.Log("Change");
            SceneChange = true;
            Time.timeScale = 1;
            if (!StageSelectManager.ReleaseFlg)
            {
                StageSelectManager.NextFlg = true;
                StageNumber++;
                StageSelectManager.NextStageNumber = StageNumber;
            }
            // The scene loads only in the fade-out callback, so the screen is already black when
            // it switches.
            ScreenFadeManager.Instance.FadeOut(0.2f, Color.black, delegate ()
            {
                Debug.Log("フェードアウト完了");
                Application.LoadLevel("Stage");
            });
        }
    }

    /// <summary>
    /// Returns to the "Stage" scene after the same 0.2 s fade, and clears ReleaseFlg first.
    /// </summary>
    public void StageButton()
    {
        if (!SceneChange)
        {
            Debug.Log("Change");
            SceneChange = true;
            StageSelectManager.ReleaseFlg = false;
            Time.timeScale = 1;
            ScreenFadeManager.Instance.FadeOut(0.2f, Color.black, delegate ()
            {
                Application.LoadLevel("Stage");
            });
        }
    }

    /// <summary>
    /// Plays a rewarded video from a provider picked at random with server-set weights. Each
    /// provider's completion path grants a boost retry. With no lives left, it opens the no-life
    /// dialog and plays no video.
    /// </summary>
    public void BoostStart()
    {
        if (SceneChange)
        {
            return;
        }
        retryFlg = true;
        if (LifeManager.Life == 0)
        {
            boostCheck = true;
            noLifeDialog.SetActive(true);
            return;
        }

        // The callbacks must be registered before any video is shown, so that AdColony and
        // Chartboost completions reach GetItem.
        VideoInitialize();

        // Each provider id is added as many times as its server count, so a uniform pick is
        // weighted. For example, counts of 2, 1, 1 and 0 give [1,1,2,3], so Unity Ads has a 2/4
        // chance and Chartboost has none.
        List<int> videoIndex = new List<int>();
        for (int j = 0, count = ServerKeyGet.ServerUnityAds2; j < count; j++)
        {
            videoIndex.Add(1);
        }
        for (int j = 0, count = ServerKeyGet.ServerAppLovin2; j < count; j++)
        {
            videoIndex.Add(2);
        }
        for (int j = 0, count = ServerKeyGet.ServerAdColony2; j < count; j++)
        {
            videoIndex.Add(3);
        }
        for (int j = 0, count = ServerKeyGet.ServerChartboost2; j < count; j++)
        {
            videoIndex.Add(4);
        }
        // At least one count must be positive. With an empty list, Random.Range(0, 0) returns 0
        // and reading index 0 throws.
        int num = Random.Range(0, videoIndex.Count);
        switch (videoIndex[num])
        {
            case 1:
                Cross.UnityAdsManager.Show(BoostRetryAds);
                break;
            case 2:
                // If no AppLovin rewarded ad is ready, Unity Ads is used instead, so the player
                // still gets a video.
                if (AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowRewardedInterstitial();
                    AppLovin.SetUnityAdListener("Bubble Manager");
                }
                else
                {
                    Cross.UnityAdsManager.Show(BoostRetryAds);
                }
                break;
            case 3:
                AdcolonyShow();
                break;
            case 4:
                ChartBoostShow();
                break;
        }
        // Runs for every provider choice, including those that fall back to Unity Ads.
        VideoTimer.UseBoostVideo();
    }

    /// <summary>
    /// Unity Ads completion handler. The ShowResult value is not read here. Incrementing
    /// sendBoostRetry makes it 1 on the first boost, which RetryButton uses to choose the boost
    /// animation.
    /// </summary>
    private void BoostRetryAds(ShowResult s)
    {
        sendBoostRetry++;
        BoostRetryFlg = true;
        RetryButton();
    }

    /// <summary>
    /// Matches AppLovin event strings by substring. A reward grants the boost retry like the other
    /// providers, and a hidden rewarded ad triggers a preload of the next one.
    /// </summary>
    public void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            sendBoostRetry++;
            BoostRetryFlg = true;
            RetryButton();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    /// <summary>
    /// Shows the rating dialog at most once per manager instance, and only if the player has not
    /// yet rated and both the check count and the stage number have reached their server
    /// thresholds.
    /// </summary>
    private void RateCheck()
    {
        if (rateFlg)
        {
            return;
        }
        // For example, with a threshold of 3 and AppRateCount starting at 0, the dialog can first
        // appear on the fourth check, when the count is 3.
        if (AppRateFlg == 0 && AppRateCount >= ServerKeyGet.ServerRateIncentiveAgain
            && StageNumber >= ServerKeyGet.ServerRateIncentiveStage)
        {
            rateDialog.SetActive(true);
        }
        // The count grows on each first check, whether or not the dialog was shown.
        AppRateCount++;
        rateFlg = true;
    }

    /// <summary>
    /// Opens the store page, marks the app as rated so the dialog stops appearing, and grants the
    /// server-set coin reward.
    /// </summary>
    public void RatePositive()
    {
        Application.OpenURL(MarketURL);

        AppRateFlg = 1;
        PlayerPrefs.Save();
        // Uses the dialog's own close behaviour when it has one. Otherwise it is simply
        // deactivated.
        DialogOpenClose ds = rateDialog.GetComponent<DialogOpenClose>();
        if (ds != null)
        {
            ds.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }
        // The coins are granted without any check on whether the store page was actually used.
        ItemManager.Coin += ServerKeyGet.ServerRateIncentiveNum;
        LoginBonusManager.GetSend(3, ServerKeyGet.ServerRateIncentiveNum);
        RateIncentiveSend(1);
    }

    /// <summary>
    /// Marks the app as rated so the dialog stops appearing, and gives no reward.
    /// </summary>
    public void RateNegative()
    {
        AppRateFlg = 1;
        PlayerPrefs.Save();
        DialogOpenClose ds = rateDialog.GetComponent<DialogOpenClose>();
        if (ds != null)
        {
            ds.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }
        RateIncentiveSend(2);
    }

    /// <summary>
    /// Resets AppRateCount to 0 instead of marking the app as rated, so the dialog can come back
    /// once the count reaches the threshold again.
    /// </summary>
    public void RateNeutral()
    {
        AppRateCount = 0;
        PlayerPrefs.Save();
        DialogOpenClose ds = rateDialog.GetComponent<DialogOpenClose>();
        if (ds != null)
        {
            ds.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }
        RateIncentiveSend(3);
    }

    private void RateIncentiveSend(int selectType)
    {
    }

    /// <summary>
    /// Plain assignment replaces any earlier handlers, so calling this before every boost video
    /// does not stack callbacks.
    /// </summary>
    private void VideoInitialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        ChartboostCustom.RewardAction = null;
        ChartboostCustom.RewardAction = ChartboostReward;
        ChartboostCustom.CloseAction = null;
        ChartboostCustom.CloseAction = ChartboostClose;
    }

    /// <summary>
    /// Chartboost may report the reward while the video is still on screen. In that case it is only
    /// flagged here and paid out when the video closes.
    /// </summary>
    private void ChartboostReward()
    {
        chartReward = true;
        if (!VideoPlaying)
        {
            GetChartboostReward();
        }
    }

    /// <summary>
    /// Clears the playing state and pays out a reward that arrived during playback. For example:
    /// show sets playing, the reward sets chartReward, and close pays out once.
    /// </summary>
    private void ChartboostClose()
    {
        VideoPlay(false);
        if (chartReward)
        {
            GetChartboostReward();
        }
    }

    /// <summary>
    /// Clearing chartReward before GetItem ensures that a reward and a later close pay out only
    /// once between them.
    /// </summary>
    private void GetChartboostReward()
    {
        chartReward = false;
        GetItem();
    }

    /// <summary>
    /// Falls back to Unity Ads when Chartboost has no rewarded video loaded.
    /// </summary>
    public void ChartBoostShow()
    {
        if (ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsPlay();
            return;
        }
    }

    /// <summary>
    /// Plays AdColony only when its zone reports "active". Otherwise it falls back to Unity Ads.
    /// </summary>
    public void AdcolonyShow()
    {
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else
        {
            UnityAdsPlay();
            return;
        }
    }

    /// <summary>
    /// The ad_was_shown flag is not read, so every finished callback grants the boost retry.
    /// </summary>
    void OnVideoFinished(bool ad_was_shown)
    {
        GetItem();
    }

    /// <summary>
    /// The shared reward path for AdColony and Chartboost. It mirrors BoostRetryAds.
    /// </summary>
    public void GetItem()
    {
        sendBoostRetry++;
        BoostRetryFlg = true;
        RetryButton();
    }

    void UnityAdsPlay()
    {
        Cross.UnityAdsManager.Show(BoostRetryAds);
    }

    void VideoPlay(bool play)
    {
        VideoPlaying = play;
    }

    private void VideoTimerCheck()
    {
        if (!gameOverDialog.activeSelf)
        {
            return;
        }
    }

    /// <summary>
    /// Destroys every bubble object on the board, switches between stage 1 (type 0) and stage 2
    /// (type 1), and rebuilds the board through Initialize.
    /// </summary>
    public void StageChangeButton()
    {
        for (int i = 0, lenY = bubbleList.Count; i < lenY; i++)
        {
            for (int j = 0, lenX = mapSizeX; j < lenX; j++)
            {
                // Odd rows have one cell fewer, so their last column index is skipped to stay
                // inside the row.
                if (i % 2 == 1 && j >= mapSizeX - 1)
                {
                    continue;
                }
                Destroy(bubbleList[i][j].gameObject);
            }
        }

        // Any stage number other than 2 switches to stage 2.
        if (StageNumber == 2)
        {
            StageNumber = 1;
            StageType = 0;
        }
        else
        {
            StageNumber = 2;
            StageType = 1;
        }
        Initialize();
    }

    /// <summary>
    /// Flips the animator of every non-empty bubble, so pressing twice restores the original state.
    /// </summary>
    public void AnimationChangeButton()
    {
        for (int i = 0, lenY = bubbleList.Count; i < lenY; i++)
        {
            for (int j = 0, lenX = mapSizeX; j < lenX; j++)
            {
                if (i % 2 == 1 && j >= mapSizeX - 1)
                {
                    continue;
                }
                if (bubbleList[i][j].noneFlg)
                {
                    continue;
                }
                bubbleList[i][j].animator.enabled = !bubbleList[i][j].animator.enabled;
            }
        }
    }

    /// <summary>
    /// Used only on stage type 1. When insert is true, every non-Rotate bubble is parented to the
    /// rotate bubble at (rotateBubbleX, rotateBubbleY) so they turn with it. When false, they are
    /// moved back under the parent of the bubble field's transform.
    /// </summary>
    private void RotateStageChangeColor(bool insert)
    {
        if (StageType == 1)
        {
            if (insert)
            {
                for (int i = 0, lenY = bubbleList.Count; i < lenY; i++)
                {
                    for (int j = 0, lenX = mapSizeX; j < lenX; j++)
                    {
                        if (i % 2 == 1 && j >= mapSizeX - 1)
                        {
                            continue;
                        }
                        // The Rotate bubble itself is skipped, so it is never parented to itself.
                        if (bubbleList[i][j].BubType != Bubble.BubbleType.Rotate)
                        {
                            bubbleList[i][j].transform.SetParent(bubbleList[rotateBubbleY][rotateBubbleX].transform);
                        }
                    }
                }
                bubbleList[rotateBubbleY][rotateBubbleX].rigidbody.isKinematic = true;
                bubbleList[rotateBubbleY][rotateBubbleX].rigidbody.isKinematic = false;

            }
            else
            {
                for (int i = 0, lenY = bubbleList.Count; i < lenY; i++)
                {
                    for (int j = 0, lenX = mapSizeX; j < lenX; j++)
                    {
                        if (i % 2 == 1 && j >= mapSizeX - 1)
                        {
                            continue;
                        }
                        if (bubbleList[i][j].BubType != Bubble.BubbleType.Rotate)
                        {
                            bubbleList[i][j].transform.SetParent(bubble.transform.parent);
                        }
                    }
                }
                // The rotate bubble's rigidbody is set kinematic and then non-kinematic in the
                // same step, for both directions.
                bubbleList[rotateBubbleY][rotateBubbleX].rigidbody.isKinematic = true;
                bubbleList[rotateBubbleY][rotateBubbleX].rigidbody.isKinematic = false;
            }
        }
    }

    /// <summary>
    /// Runs the shot-guide raycast once, after guideTimer has run out with no guide shown yet. The
    /// colour-change selection screen blocks it.
    /// </summary>
    private void GuideCheck()
    {
        // The timer keeps counting down even while the selection screen is open, so the guide can
        // appear as soon as that screen closes.
        guideTimer -= Time.deltaTime;
        if (itemColorChangeSelectBack.activeSelf)
        {
            return;
        }
        if (guidedFlg || guideTimer > 0)
        {
            return;
        }
        // The raycast runs with the bubbles detached from the rotator and the shoot-line colliders
        // off. Both are restored afterwards, and guidedFlg then blocks reruns until GuideReset.
        RotateStageChangeColor(false);
        GuideShootLineCollider(false);
        GuideRayCast();
        RotateStageChangeColor(true);
        GuideShootLineCollider(true);
        guidedFlg = true;
    }

    /// <summary>
    /// Removes the guide objects, clears the per-bubble guide flags and rearms the guide to appear
    /// after 6 s.
    /// </summary>
    private void GuideReset()
    {
        if (guideList != null && guideList.Count != 0)
        {
            for (int i = 0, l = guideList.Count; i < l; i++)
            {
                if (guideList[i] == null)
                {
                    continue;
                }
                Destroy(guideList[i].gameObject);
            }
            // A new list is created only when the old one had entries, and it is always empty
            // afterwards.
            guideList = new List<GameObject>();
        }
        for (int i = 0, lenY = bubbleList.Count; i < lenY; i++)
        {
            for (int j = 0, lenX = mapSizeX; j < lenX; j++)
            {
                if (i % 2 == 1 && j >= mapSizeX - 1)
                {
                    continue;
                }
                bubbleList[i][j].guideCheckedFlg = false;
                bubbleList[i][j].guideRestFlg = false;
            }
        }
        guidedFlg = false;
        guideTimer = 6f;
    }

    /// <summary>
    /// Reports whether cell (x, y) has at least one matching same-colour neighbour and at least one
    /// empty neighbour that opens downward. If either is missing, it clears guidedFlg.
    /// </summary>
    private bool GuideDoubleCheck(int x, int y)
    {
        int check = 0;
        int freeCheck = 0;
        // Uses the same parity-based neighbour offsets and row widths as AnimationSet.
        if (y % 2 == 1)
        {
            if (GuideDoubleCheckSub(x, y, x, y - 1, mapSizeX))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x + 1, y - 1, mapSizeX))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x + 1, y, mapSizeX - 1))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x + 1, y + 1, mapSizeX))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x, y + 1, mapSizeX))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x - 1, y, mapSizeX - 1))
            {
                check++;
            }
        }
        else
        {
            if (GuideDoubleCheckSub(x, y, x - 1, y - 1, mapSizeX - 1))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x, y - 1, mapSizeX - 1))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x + 1, y, mapSizeX))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x, y + 1, mapSizeX - 1))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x - 1, y + 1, mapSizeX - 1))
            {
                check++;
            }
            if (GuideDoubleCheckSub(x, y, x - 1, y, mapSizeX))
            {
                check++;
            }
        }

        // The empty-neighbour pass runs after the match pass. GuideEmptyCheck can set guidedFlg,
        // and once it is set the remaining empty checks in this call fail.
        if (y % 2 == 1)
        {
            if (GuideEmptyCheck(x, y, x, y - 1, mapSizeX))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x + 1, y - 1, mapSizeX))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x + 1, y, mapSizeX - 1))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x + 1, y + 1, mapSizeX))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x, y + 1, mapSizeX))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x - 1, y, mapSizeX - 1))
            {
                freeCheck++;
            }
        }
        else
        {
            if (GuideEmptyCheck(x, y, x - 1, y - 1, mapSizeX - 1))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x, y - 1, mapSizeX - 1))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x + 1, y, mapSizeX))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x, y + 1, mapSizeX - 1))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x - 1, y + 1, mapSizeX - 1))
            {
                freeCheck++;
            }
            if (GuideEmptyCheck(x, y, x - 1, y, mapSizeX))
            {
                freeCheck++;
            }
        }
        // For example, one same-colour neighbour and two open empty neighbours give true.
        if (check > 0 && freeCheck > 0)
        {
            return true;
        }
        else
        {
            guidedFlg = false;
            return false;
        }
    }

    /// <summary>
    /// Reports whether empty cell (x, y) can reach below the bottom row through empty cells,
    /// following the two cells beneath it at each step. xO and yO are not read.
    /// </summary>
    private bool GuideEmptyCheck(int xO, int yO, int x, int y, int xMaxS)
    {
        if (x >= 0 && y >= 0 && x < xMaxS && y < bubbleList.Count
            && bubbleList[y][x].noneFlg
            && !guidedFlg
            && !bubbleList[y][x].guideRestFlg
            )
        {
            int countX = 0;
            // Odd rows look down to x+1 and x, and even rows look down to x and x-1, with each
            // limit being the width of the row below.
            if (y % 2 == 1)
            {
                if (RangeEmptyCheck(x + 1, y + 1, mapSizeX))
                {
                    if (GuideEmptyCheck(1, 1, x + 1, y + 1, mapSizeX))
                    {
                        countX++;
                    }
                }
                else
                {
                    // RangeEmptyCheck returns false only when the row below is past the last row,
                    // so an empty bottom-row cell counts as open. That check also sets guidedFlg,
                    // which makes later calls fail.
                    return true;
                }
                if (RangeEmptyCheck(x, y + 1, mapSizeX))
                {
                    if (GuideEmptyCheck(1, 1, x, y + 1, mapSizeX))
                    {
                        countX++;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (RangeEmptyCheck(x, y + 1, mapSizeX - 1))
                {
                    if (GuideEmptyCheck(1, 1, x, y + 1, mapSizeX - 1))
                    {
                        countX++;
                    }
                }
                else
                {
                    return true;
                }
                if (RangeEmptyCheck(x - 1, y + 1, mapSizeX - 1))
                {
                    if (GuideEmptyCheck(1, 1, x - 1, y + 1, mapSizeX - 1))
                    {
                        countX++;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (countX > 0)
            {
                return true;
            }
        }
        // A target row past the last row, such as the neighbour below a bottom-row cell, also
        // counts as open and sets guidedFlg.
        if (y >= bubbleList.Count)
        {
            guidedFlg = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true whenever y is below the row count, whatever x is. An out-of-range x is then
    /// rejected by the recursive GuideEmptyCheck's own bounds test.
    /// </summary>
    private bool RangeEmptyCheck(int x, int y, int xMaxS)
    {
        if (x >= 0 && y >= 0 && x < xMaxS && y < bubbleList.Count)
        {
            return true;
        }
        else if (y < bubbleList.Count)
        {
            return true;
        }
        guidedFlg = true;
        return false;
    }

    /// <summary>
    /// True when the neighbour at (x, y) exists, is not empty, is not marked for deletion and is
    /// not yet guide-checked, and has the same colour as the origin at (xO, yO).
    /// </summary>
    private bool GuideDoubleCheckSub(int xO, int yO, int x, int y, int xMaxS)
    {
        if (x >= 0 && y >= 0 && x < xMaxS && y < bubbleList.Count
            && !bubbleList[y][x].noneFlg
            && !bubbleList[y][x].deleteCheckFlg
            && !bubbleList[y][x].guideCheckedFlg
            )
        {
            // Both bubbles must pass NormalBubbleCheck and have neither clearDropSub nor
            // clearGrowthSub set. The origin is read without a bounds check, so it must be a valid
            // cell.
            if (bubbleList[yO][xO].Type == bubbleList[y][x].Type &&
                bubbleList[y][x].NormalBubbleCheck() && bubbleList[yO][xO].NormalBubbleCheck() &&
                !bubbleList[yO][xO].clearDropSub && !bubbleList[yO][xO].clearGrowthSub &&
                !bubbleList[y][x].clearDropSub && !bubbleList[y][x].clearGrowthSub
            )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
}
