/*
 * Handles aiming and firing for the bubble launcher, and the end of a stage. While the player
 * holds the pointer, TapCheck turns the launcher toward or away from it. ShootLineCheck then lays
 * out the dotted aim line by copying positions down a chain of sprite lists, folding each one back
 * at the side walls. On release, TapCheck fires the bubble. FrameCheck, RayCastDummy and
 * RayCastCheck then keep the fired bubble inside the walls and pick the grid cell nearest its
 * predicted contact. Clear, GameOver, the continue and refill buttons, SendServer and
 * ShootChangeButton handle results, purchases and swapping the queued colors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public partial class BubbleManager : MonoBehaviour
{
    /// <summary>
    /// 照準線風表示
    /// </summary>
    void ShootLineGenerateSub(List<UISprite> list, bool check)
    {
        // Eighteen dots cover the normal line; with the reflection item, 120 are made so the
        // longer, multi-bounce line has enough dots. Dot i sits 30 local units above the template,
        // so the 18th dot is 510 units up.
        int num = 18;
        if (itemReflectionFlg == true)
        {
            num = 120;
        }
        for (int i = 0; i < num; i++)
        {
            // Each clone copies the template's parent, scale and rotation, and is appended to the
            // caller's list. The check flag decides whether the clone starts active.
            UISprite original = Instantiate(shootLineUISprite);
            original.transform.SetParent(shootLineUISprite.transform.parent);
            original.transform.localScale = shootLineUISprite.transform.localScale;
            var pos = shootLineUISprite.transform.localPosition;
            original.transform.localPosition = new Vector3(pos.x, pos.y + (30f * i), pos.z);
            original.transform.localEulerAngles = shootLineUISprite.transform.localEulerAngles;
            original.gameObject.SetActive(check);
            list.Add(original);
        }
    }

    /// <summary>
    /// 照準線風更新
    /// </summary>
    void ShootLineCheck()
    {
        // The aim line is recomputed only while a press is in progress.
        if (tapFlg == false)
        {
            return;
        }
        // The bounce counter is reset once per update and summed over every ShootLineCheckSub call
        // below. The final call therefore sees folds from all earlier passes.
        reflect = 0;
        if (itemReflectionFlg == true)
        {
            // Each call copies the positions of the next list into this one and folds any point
            // past a wall back once. A point far outside needs several folds, so the order runs
            // from the deepest list toward the visible one. The reflection item gets five folds;
            // the normal line gets one. The first call has no source and leaves its list as it is.
            ShootLineCheckSub(shootLineDummy4List, null, false);
            ShootLineCheckSub(shootLineDummy3List, shootLineDummy4List, false);
            ShootLineCheckSub(shootLineDummy2List, shootLineDummy3List, false);
            ShootLineCheckSub(shootLineDummy1List, shootLineDummy2List, false);
            ShootLineCheckSub(shootLineDummyList, shootLineDummy1List, false);
            ShootLineCheckSub(shootLineUISpriteList, shootLineDummyList, true);
        }
        else
        {
            ShootLineCheckSub(shootLineDummy5List, null, false);
            ShootLineCheckSub(shootLineUISpriteList, shootLineDummy5List, true);
        }
    }

    /// <summary>
    /// 照準線風更新サブ
    /// </summary>
    void ShootLineCheckSub(List<UISprite> list, List<UISprite> list2, bool check)
    {
        // A null source marks the head of the chain, which keeps its own positions.
        if (list2 == null)
        {
            return;
        }
        // The source list is indexed with the same i, so it must hold at least as many entries as
        // the target list.
        for (int i = 0, j = list.Count; i < j; i++)
        {
            var comp = list[i].GetComponent<ShootLine>();
            var otherPos = list2[i].transform.position;
            list[i].transform.position = otherPos;
            // Mirrors about x = 2.2, giving 4.4 - x. For example, a source at x = 2.5 lands at
            // 1.9. The left wall works the same way: -2.5 becomes -1.9.
            if (otherPos.x > 2.2f)
            {
                list[i].transform.position = new Vector3(2.2f - (otherPos.x - 2.2f), otherPos.y, otherPos.z);
                reflect++;
            }
            if (otherPos.x < -2.2f)
            {
                list[i].transform.position = new Vector3(-2.2f + (Mathf.Abs(otherPos.x) - 2.2f), otherPos.y, otherPos.z);
                reflect++;
            }
            // On StageType 1, the top and bottom at ±3.2 also fold the point. The x already folded
            // above is kept, and these folds do not add to the bounce counter.
            if (StageType == 1)
            {
                if (otherPos.y > 3.2f)
                {
                    list[i].transform.position = new Vector3(list[i].transform.position.x, 3.2f - (otherPos.y - 3.2f), otherPos.z);
                }
                if (otherPos.y < -3.2f)
                {
                    list[i].transform.position = new Vector3(list[i].transform.position.x, -3.2f + (Mathf.Abs(otherPos.y) - 3.2f), otherPos.z);
                }
            }
            // Only the visible list, passed with check true, controls dot visibility and sprite
            // choice; the dummy lists only carry positions.
            if (check == true)
            {
                // While a dot's timer is zero or above, it stays hidden. Once the timer goes
                // negative, the dot shows, unless it is the last dot or the previous entry is
                // disabled. In that case it hides and re-arms its timer at 0.06.
                if (comp.timer < 0f)
                {
                    if (i == list.Count - 1 || (i != 0 && list[i - 1].enabled == false))
                    {
                        comp.uiSprite.enabled = false;
                        comp.timer = 0.06f;
                    }
                    else
                    {
                        comp.uiSprite.enabled = true;
                    }
                    
                }
                else
                {
                    comp.uiSprite.enabled = false;
                }
                // Without the reflection item, the line stops after two bounces. Because the
                // counter only rises, once the third fold is counted that dot and every later dot
                // in this pass are hidden.
                if(itemReflectionFlg == false && reflect > 2)
                {
                    comp.uiSprite.enabled = false;
                }
                // Without the reflection item, dots whose source lies above y = 3.4 are hidden.
                if (itemReflectionFlg == false && otherPos.y > 3.4f)
                {
                    comp.uiSprite.enabled = false;
                }
                // Dots take the sprite of the bubble about to be fired, or the character's line
                // sprite while a skill shot is set.
                if (shootBubbleTemp != null)
                {
                    if(skillSetFlg == false)
                    {
                        list[i].spriteName = shootBubbleTemp.uiSprite.spriteName;
                    }
                    else
                    {
                        list[i].spriteName = characterLineSpriteList[CharacterType].name;
                    }
                    
                }
            }
        }
    }


    /// <summary>
    /// レイキャスト可能に
    /// </summary>
    void RayCastSet()
    {
        // Puts every grid cell on layer 8. Odd rows hold one cell fewer, so their last column is
        // skipped here and in every grid loop below.
        for (int i = 0, j = bubbleList.Count; i < j; i++)
        {
            for (int k = 0, l = mapSizeX; k < l; k++)
            {
                if (i % 2 == 1 && k >= mapSizeX - 1)
                {
                    continue;
                }
                if (bubbleList[i][k].gameObject.layer != 8)
                {
                    bubbleList[i][k].gameObject.layer = 8;
                }
            }
        }
    }
    
    /// <summary>
    /// レイキャストチェック
    /// </summary>
    void RayCastCheck()
    {
        GameObject hitObj = null;
        RaycastHit hit;
        // The direction points from the fired bubble toward the dummy placed ahead of it by
        // RayCastDummy. The dummy must be positioned before this runs.
        var v3 = dummyShootBubble.transform.position - shootBubbleTemp.transform.position;
        float mag = v3.magnitude;
        var nVec = v3 / mag;
        bool hitFlg = false;
        // Sweeps a sphere of radius 0.058 up to 0.5 units along that direction.
        if (Physics.SphereCast(shootBubbleTemp.transform.position, 0.058f, nVec, out hit, 0.5f) == true)
        {
            hitObj = hit.transform.gameObject;
            int num1 = 0, num2 = 0;
            float nearDis = 100f;
            // Linear scan for the non-empty cell closest to the hit point. Any cell within 100
            // units wins. If no cell qualifies, the indices stay 0 and cell [0][0] is chosen.
            for (int i = 0, j = bubbleList.Count; i < j; i++)
            {
                for (int k = 0, l = mapSizeX; k < l; k++)
                {
                    if (i % 2 == 1 && k >= mapSizeX - 1)
                    {
                        continue;
                    }
                    if (bubbleList[i][k].noneFlg == true)
                    {
                        continue;
                    }
                    var tod = Vector3.Distance(hit.point, bubbleList[i][k].transform.position);
                    if (tod < nearDis)
                    {
                        num1 = i;
                        num2 = k;
                        nearDis = tod;
                    }
                }
            }
            rotateHitParentBubble = bubbleList[num1][num2];
            hitFlg = true;
            // Debug lines are drawn only in the editor's Scene view and do not affect play.
            Debug.DrawLine(raycastPosition, rotateHitParentBubble.transform.position, Color.red);
            Debug.DrawLine(shootBubbleTemp.transform.position, shootBubbleTemp.transform.position + nVec * 0.5f, Color.red);

        }
        if (hitFlg == false)
        {
            return;
        }
        // Moves the chosen cell to layer 5 and every other cell back to layer 8. The checks skip
        // assignments that would change nothing.
        for (int i = 0, j = bubbleList.Count; i < j; i++)
        {
            for (int k = 0, l = mapSizeX; k < l; k++)
            {
                if (i % 2 == 1 && k >= mapSizeX - 1)
                {
                    continue;
                }
                if (bubbleList[i][k] == rotateHitParentBubble && bubbleList[i][k].noneFlg == false)
                {
                    if (bubbleList[i][k].gameObject.layer != 5)
                    {
                        bubbleList[i][k].gameObject.layer = 5;
                    }
                }
                else
                {
                    if (bubbleList[i][k].gameObject.layer != 8)
                    {
                        bubbleList[i][k].gameObject.layer = 8;
                    }
                }
            }
        }
    }

    /// <summary>
    /// レイキャスト用ダミー
    /// </summary>
    void RayCastDummy()
    {
        if (shootBubbleTemp != null)
        {
            // Places the dummy a tenth of the current velocity ahead, where the bubble would be
            // after 0.1 s. For example, a velocity of (0, 10, 0) puts it 1 unit above.
            dummyShootBubble.transform.position = shootBubbleTemp.transform.transform.position + shootBubbleTemp.GetComponent<Rigidbody>().velocity / 10f;
        }
    }

    /// <summary>
    /// タッチしているかチェック
    /// </summary>
    void TapCheck()
    {
        Vector3 tapPos = Input.mousePosition;
        // The screen point is converted at 7 units in front of the camera, so the aim target lies
        // on that depth.
        tapPos.z = 7f;
        var tapPos2 = cam.ScreenToWorldPoint(tapPos);
        mousePos = new Vector3(tapPos2.x,tapPos2.y,tapPos2.z);
        
        if (tapFlg == true)
        {
            if (shootFlg == false)
            {
                // If the press began more than 0.1 above the launcher, the launcher aims straight
                // at a pointer that is more than ShootChangeTime above it. Otherwise, a pointer
                // that far below the launcher aims it in the opposite direction. Anything in
                // between leaves the shot invalid.
                if (downPos.y > shootBubble.transform.position.y + 0.1f)
                {
                    if (mousePos.y - ShootChangeTime > shootBubble.transform.position.y)
                    {
                        shootBubble.transform.parent.transform.LookAt2D(mousePos, Vector2.up);
                        shootCheck = true;
                    }
                    else
                    {
                        shootCheck = false;
                    }
                }
                else if (mousePos.y + ShootChangeTime < shootBubble.transform.position.y)
                {
                    shootBubble.transform.parent.transform.LookAt2D(mousePos, Vector2.up);
                    var v3 = shootBubble.transform.parent.transform.eulerAngles;
                    // Adding 180° makes the launcher face away from a pointer dragged below it.
                    shootBubble.transform.parent.transform.eulerAngles = new Vector3(v3.x, v3.y, v3.z + 180f);
                    shootCheck = true;
                }
                else
                {
                    shootCheck = false;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (tapFlg == true)
            {
                if (shootFlg == false)
                {
                    if (shootCheck == true)
                    {
                        // Firing waits until the color-swap cooldown set by ShootChangeButton has
                        // gone negative.
                        if (shootChangeTimer < 0)
                        {
                            // The force is applied along the bubble's local up, which follows the
                            // launcher's rotation set while aiming.
                            shootBubbleTemp.GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, 400f, 0));
                            shootFlg = true;
                            shootBubbleTemp.shootFlg = true;
                            // Penetrating bubbles keep a trigger collider; all others become solid
                            // so they collide with the grid.
                            if (shootBubbleTemp.penetrateFlg == false)
                            {
                                shootBubbleTemp.sphereCollider.isTrigger = false;
                            }
                            moves--;
                            // Resets every cell to layer 8 before RayCastCheck picks the target
                            // cell for this shot.
                            RayCastSet();
                            itemPenetrationBtAnim.enabled = false;
                            itemPenetrationBtAnim.transform.localScale = new Vector3(1, 1, 1);
                            itemAlmightyNumBtAnim.enabled = false;
                            itemAlmightyNumBtAnim.transform.localScale = new Vector3(1, 1, 1);
                            CreateShoot();
                            itemIncentiveFlg = false;
                            otherColorChange1.SetActive(false);
                            otherColorChange2.SetActive(false);
                            thisColorChange.SetActive(false);
                            // A skill shot attaches the character's effect to the fired bubble,
                            // resets the gauge and starts the skill.
                            if (skillSetFlg == true)
                            {
                                var effect = Instantiate(characterBallEffectList[CharacterType]);
                                effect.transform.SetParent(shootBubbleTemp.transform);
                                effect.transform.localScale = characterBallEffectList[CharacterType].transform.localScale;
                                effect.transform.position = shootBubbleTemp.transform.position;
                                effect.SetActive(true);
                                characterBallEffectTemp = effect;
                                CharacterMotionSet(-1);
                                skillGauge = 0;
                                skillNow = 1;
								SkillShootSet();
                            }
                            GuideReset();
                            guidedFlg = true;
                        }
                    }
                }
                // Every release clears the press and hides the visible dots with a 0.03 timer,
                // whether or not a shot was fired.
                tapFlg = false;
                for (int i = 0, j = shootLineUISpriteList.Count; i < j; i++)
                {
                    var comp = shootLineUISpriteList[i].GetComponent<ShootLine>();
                    comp.uiSprite.enabled = false;
                    comp.timer = 0.03f;
                }
            }
        }
    }

    /// <summary>
    /// 壁反射
    /// </summary>
    void FrameCheck()
    {
        // Keeps the fired bubble inside the side walls at ±2.2 by clamping it and negating the x
        // velocity.
        if (shootBubbleTemp != null)
        {
            // After a bounce, reflectFlg blocks another one for 0.08, at 0.016 per call, or about
            // five calls. This stops a bubble still touching the wall from flipping twice.
            if (reflectFlg == false)
            {
                if (shootBubbleTemp.transform.position.x > 2.2f || shootBubbleTemp.transform.position.x < -2.2f)
                {
                    if (shootBubbleTemp.transform.position.x > 2.2f)
                    {
                        shootBubbleTemp.transform.position = new Vector3(2.2f,
                            shootBubbleTemp.transform.position.y, shootBubbleTemp.transform.position.z);
                    }
                    if (shootBubbleTemp.transform.position.x < -2.2f)
                    {
                        shootBubbleTemp.transform.position = new Vector3(-2.2f,
                            shootBubbleTemp.transform.position.y, shootBubbleTemp.transform.position.z);
                    }
                    shootBubbleTemp.GetComponent<Rigidbody>().velocity = new Vector3(shootBubbleTemp.GetComponent<Rigidbody>().velocity.x * -1f,
                        shootBubbleTemp.GetComponent<Rigidbody>().velocity.y, shootBubbleTemp.GetComponent<Rigidbody>().velocity.z);
                    reflectFlg = true;
                    reflectTimer = 0.08f;
                    reflectCount++;
                }
                // On StageType 1, the bubble also bounces off y = ±3.2 by negating the y velocity.
                // This shares the same cooldown and counter.
                if (StageType == 1)
                {
                    if (shootBubbleTemp.transform.position.y > 3.2f || shootBubbleTemp.transform.position.y < -3.2f)
                    {
                        if (shootBubbleTemp.transform.position.y > 3.2f)
                        {
                            shootBubbleTemp.transform.position = new Vector3(shootBubbleTemp.transform.position.x,
                                3.2f, shootBubbleTemp.transform.position.z);
                        }
                        if (shootBubbleTemp.transform.position.y < -3.2f)
                        {
                            shootBubbleTemp.transform.position = new Vector3(shootBubbleTemp.transform.position.x,
                                -3.2f, shootBubbleTemp.transform.position.z);
                        }
                        shootBubbleTemp.GetComponent<Rigidbody>().velocity = new Vector3(shootBubbleTemp.GetComponent<Rigidbody>().velocity.x,
                            shootBubbleTemp.GetComponent<Rigidbody>().velocity.y * -1f, shootBubbleTemp.GetComponent<Rigidbody>().velocity.z);
                        reflectFlg = true;
                        reflectTimer = 0.08f;
                        reflectCount++;
                    }
                }
            }
            reflectTimer -= 0.016f;
            if (reflectTimer < 0)
            {
                reflectFlg = false;
            }
            // Once the bubble has bounced more than four times, HitBubble(1, 1, true) is called.
            if (reflectCount > 4)
            {
                HitBubble(1, 1, true);
            }
        }
        // Cells beyond y = ±5, or flagged with turnEffectFlg, are deactivated. Cells within 2
        // units of the flying bubble are switched back on, because inactive objects take no part
        // in collisions.
        for (int i = 0, j = bubbleList.Count; i < j; i++)
        {
            for (int k = 0, l = mapSizeX; k < l; k++)
            {
                if (i % 2 == 1 && k >= mapSizeX - 1)
                {
                    continue;
                }
                if (bubbleList[i][k].noneFlg == false)
                {
                    if (bubbleList[i][k].transform.position.y > 5f || bubbleList[i][k].transform.position.y < -5f || bubbleList[i][k].turnEffectFlg == true)
                    {
                        bubbleList[i][k].gameObject.SetActive(false);
                    }
                    else if(bubbleList[i][k].turnEffectFlg == false)
                    {
                        bubbleList[i][k].gameObject.SetActive(true);
                    }
                    if(shootFlg == true && shootBubbleTemp != null)
                    {
                        if(Vector3.Distance(shootBubbleTemp.transform.position, bubbleList[i][k].transform.position) < 2f && bubbleList[i][k].turnEffectFlg == false)
                        {
                            bubbleList[i][k].gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        // The aim line parent is shown only while pressing, with a valid aim and no bubble in
        // flight.
        if (tapFlg == true && shootCheck == true && shootFlg == false)
        {
            shootLineParent.gameObject.SetActive(true);
        }
        else
        {
            shootLineParent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 回転
    /// </summary>
    void RotateAdd()
    {
    }

    /// <summary>
    /// 回転で弾き消す
    /// </summary>
    void RotateCheck()
    {
        // Applies only on StageType 1. Cells pushed past y 3.2, below RotateDownLimit, or past x
        // ±2 are marked empty, and an erase object is spawned at their position. Initialize
        // receives column before row.
        if (StageType == 1)
        {
            for (int i = 0, j = bubbleList.Count; i < j; i++)
            {
                for (int k = 0, l = mapSizeX; k < l; k++)
                {
                    if (i % 2 == 1 && k >= mapSizeX - 1)
                    {
                        continue;
                    }
                    if (bubbleList[i][k].noneFlg == true)
                    {
                        continue;
                    }
                    if (bubbleList[i][k].transform.position.y > 3.2f || bubbleList[i][k].transform.position.y < RotateDownLimit
                        || bubbleList[i][k].transform.position.x > 2f || bubbleList[i][k].transform.position.x < -2f)
                    {
                        bubbleList[i][k].noneFlg = true;
                        var rotWho = Instantiate(eraseOriginal);
                        rotWho.transform.SetParent(eraseOriginal.transform.parent);
                        rotWho.transform.localScale = eraseOriginal.transform.localScale;
                        rotWho.transform.position = eraseOriginal.transform.position;
                        rotWho.Initialize(k, i, bubbleList[i][k].Type, bubbleList[i][k].colorSubType, bubbleList[i][k].transform.position);
                        eraseBubbleList.Add(rotWho);
                        rotWho.textScore = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// クリア
    /// </summary>
    void Clear()
    {
        EndFlg = true;
        resultClear = true;
        // Raises the unlocked level only when this stage is the next one after it. For example,
        // with Level 4, clearing stage 5 gives Level 5 and NextStageNumber 6; replaying stage 3
        // changes nothing.
        if (StageSelectManager.Level == StageNumber - 1)
        {
            StageSelectManager.Level++;
            PlayerPrefs.Save();
            StageSelectManager.ReleaseFlg = true;
            StageSelectManager.NextStageNumber = StageNumber + 1;
        }
        // Life rises by one but never past 5.
        if (LifeManager.Life < 5)
        {
            LifeManager.Life++;
        }
        // The star checks are independent, so a Star3 score shows all three stars; the first star
        // always shows.
        if (score >= StageBubble.Star3)
        {
            clearStar3.SetActive(true);
        }
        if (score >= StageBubble.Star2)
        {
            clearStar2.SetActive(true);
        }
        clearStar1.SetActive(true);
        
        // The best score is stored only when beaten. The label below reads it back after storing,
        // so it shows the new best.
        if (score > BestScoreLoad(StageNumber))
        {
            BestScoreRecord(StageNumber, score);
        }
        // SendServer with 0 records stars and grants coins for this clear before the dialog opens.
        SendServer(0);
        clearScoreUILabel.text = clearScoreNow.ToString();
        clearScoreTimer = 0.8f;
        clearBestScoreUILabel.text = BestScoreLoad(StageNumber).ToString();
        clearStageNumberUILabel.text = StageNumber.ToString();
        clearDialog.SetActive(true);
        headerObject.SetActive(true);
        TutorialSetSecond();
        LastCheck();
    }

    /// <summary>
    /// ゲームオーバー
    /// </summary>
    void GameOver()
    {
        EndFlg = true;
        SendServer(1);
        // Each non-zero condition overwrites the label, so with several set, the last one in the
        // order color, drop, rotate, growth wins.
        if (clearColorMax > 0)
        {
            gameOverConditionNumUILabel.text = clearColorNow.ToString() + "/" + clearColorMax.ToString();
        }
        if (clearDropMax > 0)
        {
            gameOverConditionNumUILabel.text = clearDropNow.ToString() + "/" + clearDropMax.ToString();
        }
        if (clearRotateMax > 0)
        {
            gameOverConditionNumUILabel.text = clearRotateNow.ToString() + "/" + clearRotateMax.ToString();
        }
        if (clearGrowthMax > 0)
        {
            gameOverConditionNumUILabel.text = clearGrowthNow.ToString() + "/" + clearGrowthMax.ToString();
        }
        gameOverStageNumberUILabel.text = StageNumber.ToString();
        
        // LanguageType 1 uses the Japanese messages; any other value uses English. The same
        // last-one-wins order applies.
        if(LocalizeData.LanguageType == 1)
        {
            if (clearColorMax > 0)
            {
                gameOverConditionUILabel.text = "ベビーを全て\n助けられなかったよ";
            }
            if (clearDropMax > 0)
            {
                gameOverConditionUILabel.text = "バジリスクを全て\n落とせなかったよ";
            }
            if (clearRotateMax > 0)
            {
                gameOverConditionUILabel.text = "ゴールドドラゴンを\nゲットできなかったよ";
            }
            if (clearGrowthMax > 0)
            {
                gameOverConditionUILabel.text = "ヘドロンを全て\n倒せなかったよ";
            }
        }
        else
        {
            if (clearColorMax > 0)
            {
                gameOverConditionUILabel.text = "Fail to help all the babies";
            }
            if (clearDropMax > 0)
            {
                gameOverConditionUILabel.text = "Fail to drop all the Basilisk";
            }
            if (clearRotateMax > 0)
            {
                gameOverConditionUILabel.text = "Fail to get all the Gold Dragons";
            }
            if (clearGrowthMax > 0)
            {
                gameOverConditionUILabel.text = "Fail to defeat all Hedoron";
            }
        }
        gameOverDialog.SetActive(true);
        headerObject.SetActive(true);
        // Once the video count reaches the server limit, the boost retry dialog opens and the
        // count restarts at 0.
        if (BoostVideoCount >= ServerKeyGet.ServerVideoCountLimitBoost)
        {
            boostRetryDialog.SetActive(true);
            BoostVideoCount = 0;
        }
    }

    /// <summary>
    /// コンティニュー
    /// </summary>
    void Continue()
    {
        // The first continue costs ContinuePrice, and later ones cost ContinuePrice2. The price is
        // shown negated, so 100 appears as -100.
        if(continueCount == 0)
        {
            continuePriceUILabel.text = (-ContinuePrice).ToString();
        }
        else
        {
            continuePriceUILabel.text = (-ContinuePrice2).ToString();
        }
        continueDialog.SetActive(true);
    }

    /// <summary>
    /// 送信
    /// </summary>
    void SendServer(int miss)
    {
        int star1 = 0, star2 = 0, star3 = 0;
        // Stars are only awarded when miss is not 1. Exactly one of star1, star2 or star3 is set.
        // The coin gift and stored star count change only when the earned stars exceed the stored
        // ones. For example, stored 2 and a Star3 score gives a gift and stores 3, while stored 3
        // and a Star2 score changes nothing.
        if (miss != 1)
        {
            if (score >= StageBubble.Star3)
            {
                star3 = 1;
                if (StageSelectManager.StarLoad(StageNumber) < 3)
                {
                    StageCoinGift();
                    StageSelectManager.StarRecord(StageNumber, 3);
                }
            }
            else if (score >= StageBubble.Star2)
            {
                star2 = 1;
                if (StageSelectManager.StarLoad(StageNumber) < 2)
                {
                    StageCoinGift();
                    StageSelectManager.StarRecord(StageNumber, 2);
                }
            }
            else
            {
                star1 = 1;
                if (StageSelectManager.StarLoad(StageNumber) < 1)
                {
                    StageCoinGift();
                    StageSelectManager.StarRecord(StageNumber, 1);
                }
            }
        }

        // Achievement totals and the play count are updated on every call, including game over.
        AchieveManager.AchieveBubbleErase += achieveDestroyCount;
        AchieveManager.AchieveBabyGet += achieveClearColorCount;
        AchieveManager.AchieveGoldGet += achieveClearRotateCount;
        AchieveManager.AchieveStagePlayCount++;
        PlayerPrefs.Save();

        var totalStar = 0;
        for (int i = 0, j = StageBubble.StageMax; i < j; i++)
        {
            totalStar += StageSelectManager.StarLoad(i + 1);
        }

        // Sends one history record with this play's score, stars, time, continues, remaining moves
        // and item-use counts, in positional order.
        Cross.WebService.Service.InsertCommonHistory(1, Utility.GenerateId, null, null,
            StageNumber, 1, score, miss, star3, star2, star1, (int)playTime, continueCount, moves, StageBubble.DeathMoves,
            sendRetry, sendBoostRetry, sendPenetrate, sendAlmighty, sendColorChange, sendReflect,
            sendThree, sendComboCount, sendSkillUse, plusBallCount,
            CharacterType, null, null, null, null, null,
            null, null, Utility.VersionCode, null, null, null);
        // At or above the server's level threshold, the result buttons appear through the
        // interstitial callback; below it, they appear at once.
        if (StageSelectManager.Level >= ServerKeyGet.ServerResultInterstitialLevel)
        {
            MainManager.ShowInterstitial(ResultButtonActive);
        }
        else
        {
            ResultButtonActive(true);
        }
    }
    /// <summary>
    /// Shows both result button groups whatever value the callback passes.
    /// </summary>
    void ResultButtonActive(bool result)
    {
        resultButtonParent1.SetActive(true);
        resultButtonParent2.SetActive(true);
    }
    /// <summary>
    /// ステージクリアでコイン報酬
    /// </summary>
    void StageCoinGift()
    {
    }

    /// <summary>
    /// コンティニューで消費したとき
    /// </summary>
    public void ContinueYesButton()
    {
        // The first continue is charged ContinuePrice, and later ones ContinuePrice2. If coins
        // fall short, the shop opens and the method returns with nothing else changed.
        if (continueCount == 0)
        {
            if (ItemManager.Coin >= ContinuePrice)
            {
                ItemManager.Coin -= ContinuePrice;
                // ItemAlmightyHave is raised by one only for the call to ItemUseAlmightyButton and
                // lowered afterwards. The stored count ends where it started.
                ItemAlmightyHave++;
                ItemUseAlmightyButton();
                ItemAlmightyHave--;
                itemIncentiveFlg = true;
                otherColorChange1.SetActive(true);
                otherColorChange2.SetActive(true);
                thisColorChange.SetActive(true);
            }
            else
            {
                shopDialog.SetActive(true);
                return;
            }
        }
        else
        {
            if (ItemManager.Coin >= ContinuePrice2)
            {
                ItemManager.Coin -= ContinuePrice2;
                ItemAlmightyHave++;
                ItemUseAlmightyButton();
                ItemAlmightyHave--;
                itemIncentiveFlg = true;
                otherColorChange1.SetActive(true);
                otherColorChange2.SetActive(true);
                thisColorChange.SetActive(true);
            }
            else
            {
                shopDialog.SetActive(true);
                return;
            }
        }
        // Five moves are added only when the stage's DeathMoves is zero or more.
        if (StageBubble.DeathMoves >= 0)
        {
            moves += 5;
        }
        if (itemThreeShootFlg == true)
        {
            shootBubbleSub2UISprite.gameObject.SetActive(true);
        }
        // Brings back the current and queued bubble sprites that are hidden while the game is
        // ending.
        shootBubbleTemp.gameObject.SetActive(true);
        shootBubbleSubUISprite.gameObject.SetActive(true);
        // Uses the DialogOpenClose close animation when the dialog has one; otherwise the dialog
        // is simply deactivated.
        var df = continueDialog.GetComponent<DialogOpenClose>();
        if (df != null)
        {
            df.Tap();
        }
        else
        {
            continueDialog.SetActive(false);
        }
        // Deactivating then activating restarts the object, so its enable logic runs again.
        betweenContinueDialog.SetActive(false);
        betweenContinueDialog.SetActive(true);
        // Counting this continue makes the next one charge ContinuePrice2.
        continueCount++;
        shootBubble.transform.parent.gameObject.SetActive(true);
        shootBubbleSubUISprite.gameObject.SetActive(true);
        LoginBonusManager.UseSend(2, ContinuePrice);
    }

    /// <summary>
    /// コンティニューしないとき
    /// </summary>
    public void ContinueNoButton()
    {
        var df = continueDialog.GetComponent<DialogOpenClose>();
        if (df != null)
        {
            df.Tap();
        }
        else
        {
            continueDialog.SetActive(false);
        }
        betweenGameOverlearDialog.SetActive(true);
        GameOverDialogFlg = true;
        // Opens the intermediate game-over dialog and starts a 1.5 s timer before the end
        // sequence.
        endStartTimer = 1.5f;
    }

    /// <summary>
    /// 補充で消費したとき
    /// </summary>
    public void PlusBallYesButton()
    {
        // The refill price comes from ServerKeyGet.ServerLastMove. If coins fall short, the shop
        // opens and nothing else changes.
        if (ItemManager.Coin >= ServerKeyGet.ServerLastMove)
        {
            ItemManager.Coin -= ServerKeyGet.ServerLastMove;
            ItemAlmightyHave++;
            ItemUseAlmightyButton();
            ItemAlmightyHave--;
            itemIncentiveFlg = true;
            otherColorChange1.SetActive(true);
            otherColorChange2.SetActive(true);
            thisColorChange.SetActive(true);
        }
        else
        {
            shopDialog.SetActive(true);
            return;
        }
        if (StageBubble.DeathMoves >= 0)
        {
            moves += 5;
        }
        if (itemThreeShootFlg == true)
        {
            shootBubbleSub2UISprite.gameObject.SetActive(true);
        }
        shootBubbleTemp.gameObject.SetActive(true);
        shootBubbleSubUISprite.gameObject.SetActive(true);
        plusBallIcon.SetActive(false);
        plusBallDialog.SetActive(false);
        shootBubbleSubUISprite.gameObject.SetActive(true);
        // The number of refills is reported later by SendServer.
        plusBallCount++;
        LoginBonusManager.UseSend(3, ServerKeyGet.ServerLastMove);
    }
    void PlusBallDialogSet()
    {
        plusBallDialog.SetActive(true);
    }

    /// <summary>
    /// クリックでボール変更
    /// </summary>
    public void ShootChangeButton()
    {
        // Swapping is refused after the stage ends, while a bubble is flying, when no next bubble
        // exists, or while the cooldown runs.
        if (EndFlg == true)
        {
            return;
        }
        if (shootFlg == true || shootBubbleTempNext == null)
        {
            return;
        }
        // With one move or fewer left, there is no queued bubble to swap with.
        if (moves <= 1)
        {
            return;
        }
        if (shootChangeTimer > 0)
        {
            return;
        }
        // Penetrating and almighty bubbles cannot be swapped out.
        if (shootBubbleTempNext.penetrateFlg == true || shootBubbleTempNext.almightyFlg == true)
        {
            return;
        }
        GuideReset();
        // Two-slot swap. For example, current 2 and sub 5 become current 5 and sub 2. The dummy
        // sprite shows the old sub color during the swap animation.
        if (itemThreeShootFlg == false && moves >= 2)
        {
            
            shootChangeDummy2_1.spriteName = shootBubbleSubUISprite.spriteName;
            shootChangeDummy2_1.gameObject.SetActive(true);
            // The cooldown also blocks firing in TapCheck until it goes negative.
            shootChangeTimer = ShootChangeTime;
            ShootChangeObjectOff();
            int num = shootColor;
            shootColor = shootColorSub;
            shootColorSub = num;
            shootBubbleTempNext.Initilize(bubbleSpriteList[shootColor], shootColor);
            shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub].name;
        }
        else if (itemThreeShootFlg == true)
        {
            if (moves >= 3)
            {
                shootChangeDummy2_1.spriteName = shootBubbleSubUISprite.spriteName;
                shootChangeDummy2_1.gameObject.SetActive(true);


                shootChangeDummy3_2.spriteName = shootBubbleSub2UISprite.spriteName;
                shootChangeDummy3_2.gameObject.SetActive(true);
                shootChangeTimer = ShootChangeTime;
                // Three-slot rotation: current takes sub, sub takes sub2, and sub2 takes the old
                // current. For example, (1, 2, 3) becomes (2, 3, 1).
                threeChange = true;
                ShootChangeObjectOff();
                int num = shootColor;
                int num2 = shootColorSub;
                int num3 = shootColorSub2;
                shootColor = num2;
                shootColorSub = num3;
                shootColorSub2 = num;
                shootBubbleTempNext.Initilize(bubbleSpriteList[shootColor], shootColor);
                shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub].name;
                shootBubbleSub2UISprite.spriteName = bubbleSpriteList[shootColorSub2].name;
            }
            else if (moves >= 2)
            {
                shootChangeDummy2_1.spriteName = shootBubbleSubUISprite.spriteName;
                shootChangeDummy2_1.gameObject.SetActive(true);
                shootChangeTimer = ShootChangeTime;
                ShootChangeObjectOff();
                int num = shootColor;
                shootColor = shootColorSub;
                shootColorSub = num;
                shootBubbleTempNext.Initilize(bubbleSpriteList[shootColor], shootColor);
                shootBubbleSubUISprite.spriteName = bubbleSpriteList[shootColorSub].name;
            }
        }
    }
}
