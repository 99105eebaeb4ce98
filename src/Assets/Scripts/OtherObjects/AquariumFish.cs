/*
 * Drives one fish sprite in an aquarium view. Each frame, Update wanders the fish diagonally,
 * clamps it inside the tank, flips between two sprite frames, and counts down the growth and
 * hunger timers that toggle the sell and hungry markers. MoveChange picks a random direction,
 * speed, duration and depth trend. Move applies them and fakes depth by scaling scaleParent and
 * tinting uiSprite. Limit calls MoveChange again whenever the fish reaches an edge. Initialize
 * must run first, because it sets the species used to build sprite names and the starting scale
 * and hunger allowance.
 */
using UnityEngine;

public class AquariumFish : MonoBehaviour
{
	#region 定数
	
	// Xの位置制限値
	public const float LimitX = 180f;
	
	// Yの位置制限値(TopY)
	public const float LimitTopY = 205f;
	
	// Yの位置制限値(BottomY)
	public const float LimitBottomY = -205f;
	
	// Zのデフォルト値
	public const float ZLimit = 0.4f;
	
	#endregion
	
	#region シリアライズフィールド
	// AquariumManager
	[SerializeField]
	private AquariumManager aquariumManager;
	
	// BoxCollider
	[SerializeField]
	private BoxCollider boxCollider;
	
	#endregion
	
	#region 列挙定数
	// 移動状態を表す列挙体
	public enum MoveType
	{
		Stop,        // 停止
		Walk,     // 通常移動
	}
	#endregion
	
	#region パブリックフィールド
	// GameObject:スケール調整用にるオブジェクト
	public GameObject scaleParent = null;
	
	// GameObject:餌関係
	public GameObject hungryPop = null;
	
	// GameObject:売れるマーク
	public GameObject sellParent = null;
	
	// UISprite
	public UISprite uiSprite = null;
	
	// float:移動速度
	public float moveSpeed = 0.1f;
	
	// float:移動速度(X)
	public float moveSpeedX = 1f;
	
	// float:移動速度(Y)
	public float moveSpeedY = 1f;
	
	// int:魚の番号
	public int fishNumber = 0;
	
	// int:魚の種類番号
	public int kindNumber = 1;
	
	// MoveType:移動状態
	public MoveType moveType = MoveType.Walk;
	
	// string:魚の状態
	public string fishMotionString1 = string.Empty;
	
	// string:魚の状態
	public string fishMotionString2 = string.Empty;
	
	// int:移動方向
	private int moveVec = 0;
	
	// float:移動タイマー
	private float moveTimer = 0f;
	
	// float:移動タイマー
	private float motionTimer = 0.5f;
	
	// float:移動速度X
	private float moveX = 0f;
	
	// float:移動速度Y
	private float moveY = 0f;
	
	// float:移動のインターバル
	private float moveNextTimerU = 0f;
	
	// float:移動のインターバル
	private float moveNextTimerR = 0f;
	
	// float:移動のインターバル
	private float moveNextTimerD = 0f;
	
	// float:移動のインターバル
	private float moveNextTimerL = 0f;
	
	// int:移動の種類
	private int movingType = 0;

	//int:動き繰り返し方
	public int motionType = 0;
	
	//float:Zの大きさ
	public float zScale = 1f;
	
	//int:Zの移動方向
	int zDirection = 0;
	
	//int:成長具合 0成長途中 1成長完了
	public int fishGrowth  = 0;
	
	//int:餌の種類0無し、1動物性タンパク質、2植物性タンパク質
	public int foodType = 0;
	
	//int:薬の種類 0無し、1チリシャンPLUS、2チリシャンB
	public int medicineType = 0;
	
	//int:掃除数 
	public int other = 0;
	
	
	// 今の餌の量
	public int foodNow;
	// 餌の上限
	public int foodMax;
	// 売れる日数
	public float growthMaxTime = 30;
	// 売れるまでの日数
	public float growthRestTime = 30;
	// 魚のランク
	public int rank = 4;
	// 餌の猶予時間
	public float timeHungry = 30;
	// 餌の猶予限界
	public float timeHungryMax = 30;
	// 掃除回数
	public int sheardCount;
	
	public bool goodByeFlg;
	
	#endregion
	
	#region Unityイベント
	
	/// <summary>
	/// 更新
	/// </summary>
	/// <returns>なし</returns>
	void Update()
	{
		// Movement runs before Limit, so a step that overshoots an edge is clamped in the same
		// frame.
		MoveCheck();
		
		Limit();
		
		MotionChangeCheck();
		
		GrowthCheck();

		HungryCheck();
	}
	
	#endregion
	
	#region プライベートメソッド

	// 初期化
	public void Initialize(int num, int kind,int growth, float posX, float posY, float scaleZ, int rank, float timeHungry)
	{
		this.fishNumber = num;
		this.kindNumber = kind;
		this.fishGrowth = growth;
		// Assigning a Vector2 sets the local z to 0.
		this.transform.localPosition = new Vector2(posX, posY);
		this.zScale = scaleZ;
		// The same value is stored in zScale, so later depth moves and the tint start from it.
		scaleParent.transform.localScale = new Vector3(scaleZ, scaleZ, scaleZ);
		this.rank = rank;
		this.timeHungry = timeHungry;
		// timeHungryMax keeps the starting allowance, while timeHungry counts down from it in
		// HungryCheck.
		timeHungryMax = timeHungry;
		
		// 画像セット
		ImageSet();
	}
	
	// 動作チェック
	private void MoveCheck()
	{
		// All five timers fall every frame; only moveTimer triggers a change, while the four side
		// timers decide which diagonals MoveChange may choose.
		moveNextTimerU -= Time.deltaTime;
		moveNextTimerR -= Time.deltaTime;
		moveNextTimerD -= Time.deltaTime;
		moveNextTimerL -= Time.deltaTime;
		moveTimer -= Time.deltaTime;
		
		if (moveTimer < 0f)
		{
			MoveChange();
		}
		else
		{
			Move();
		}
	}
	
	// 動作変更
	private void MoveChange()
	{
		// 移動速度
		moveTimer = Random.Range(0.5f, 2f);
		
		// Each axis speed is first drawn from 0.5–3, then with a one-in-two chance redrawn from
		// 1.5–3.2, so faster values are favoured.
		moveSpeedX = Random.Range(0.5f, 3f);
		
		moveSpeedY = Random.Range(0.5f, 3f);
		
		if (Random.Range(0, 2) == 0)
		{
			moveSpeedX = Random.Range(1.5f, 3.2f);
		}
		
		if (Random.Range(0, 2) == 0)
		{
			moveSpeedY = Random.Range(1.5f, 3.2f);
		}
		
		// 移動方向
		var vecList = new System.Collections.Generic.List<int>();
		// Direction 0 (stop) is always a candidate; each diagonal is added only when both of its
		// side timers are below zero.
		vecList.Add(0);
		if (moveNextTimerU < 0f && moveNextTimerR < 0f)
		{
			vecList.Add(1);
		}
		if (moveNextTimerD < 0f && moveNextTimerR < 0f)
		{
			vecList.Add(2);
		}
		if (moveNextTimerD < 0f && moveNextTimerL < 0f)
		{
			vecList.Add(3);
		}
		if (moveNextTimerL < 0f && moveNextTimerU < 0f)
		{
			vecList.Add(4);
		}
		
		// 移動方向が登録されていない場合は、ストップ決定時のタイマー結構を減らす
		if (vecList.Count == 1)
		{
			// When stopping is the only choice, the stop lasts at most 0.1 s so that a new choice
			// comes soon.
			moveTimer = Random.Range(0f, 0.1f);
		}
		// The int overload of Random.Range excludes its upper bound, so any entry of vecList can
		// be picked and none beyond it.
		int addList = Random.Range(0, vecList.Count);
		moveVec = vecList[addList];
		switch (moveVec)
		{
		// 静止
		case 0:
			moveX = 0f;
			moveY = 0f;
			moveType = MoveType.Stop;
			break;
			
			// 右上
		case 1:
			moveX = 1f;
			moveY = 1f;
			moveType = MoveType.Walk;
			break;
			
			// 右下
		case 2:
			moveX = 1f;
			moveY = -1f;
			moveType = MoveType.Walk;
			break;
			
			// 左下
		case 3:
			moveX = -1f;
			moveY = -1f;
			moveType = MoveType.Walk;
			break;
			
			// 左上
		case 4:
			moveX = -1f;
			moveY = 1f;
			moveType = MoveType.Walk;
			break;
		}
		
		// Resets the sprite to the species' first frame after every change.
		ImageSet();
		
		//Z軸方向
		var zList = new System.Collections.Generic.List<int>();
		// Depth stays unchanged while stopped; when moving, shrinking is allowed only at zScale
		// 0.6 or more and growing only at 1.4 or less.
		zList.Add(0);
		if(moveType!=MoveType.Stop)
		{
			if(zScale>=0.6f) zList.Add(-1);
			if(zScale<=1.4f) zList.Add(1);
		}
		int zListNum = Random.Range (0, zList.Count);
		zDirection=zList[zListNum];
	}
	
	private void Move()
	{
		// Example: moveSpeed 0.1, moveSpeedX 2 and a 0.02 s frame give a step of 0.004 along x.
		var x = moveSpeed * moveSpeedX * Time.deltaTime;
		var z = moveSpeed * moveSpeedY * Time.deltaTime;
		
		// Steps in world position, while Limit clamps localPosition.
		transform.position = new Vector3(transform.position.x + (moveX * x), transform.position.y + (moveY * z), transform.position.z);
		
		// Facing changes only while moving diagonally; the sprite is mirrored on x while heading
		// right and unmirrored while heading left.
		if(moveX!=0 && moveY!=0)
		{
			if(moveX>=0)
			{
				uiSprite.transform.localScale = new Vector3(-1, 1, 1);
			}
			else
			{
				uiSprite.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		
		//Z軸移動
		if(zDirection != 0)
		{	
			// The depth step is per frame, not scaled by deltaTime: with both speeds at 2 it is
			// 0.0004 per frame in the chosen direction.
			float zSpeed=(float)zDirection * (moveSpeedX+moveSpeedY) / 10000 ;

			Vector3 scale = scaleParent.transform.localScale;
			scaleParent.transform.localScale = new Vector3(scale.x + zSpeed, scale.y + zSpeed, scale.z + zSpeed);
			//Zの大きさ制限
			//上限
			if(this.scaleParent.transform.localScale.z>1.4f)
			{
				scaleParent.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
			}
			//下限
			float offset =((float)ZLimit * (this.transform.localPosition.y + LimitTopY) / 410);
			// The lower bound depends on height: offset is 0 at LimitBottomY (minimum scale 1) and
			// 0.4 at LimitTopY (minimum 0.6), so a fish can look farther away only higher in the
			// tank.
			if(this.scaleParent.transform.localScale.z<1-offset)
			{
				scaleParent.transform.localScale = new Vector3(1-offset, 1-offset, 1-offset);
			}
			// zScale follows the clamped scale, so MoveChange's depth rules and the tint read the
			// current value.
			zScale = scaleParent.transform.localScale.z;
		}
		
		// 色変更
		var color = new Color(((310f - (1.3f - zScale) * 2f * 125f - 5f) / 255f), ((310f - (1.3f - zScale) * 2f * 125f - 5f) / 255f), 1f);
		// Red and green equal (305 - (1.3 - zScale) * 250) / 255 with blue fixed at 1: zScale 1
		// gives 230/255 and 0.6 gives 130/255, so smaller fish are drawn bluer.
		this.uiSprite.color = color;
	}
	
	/// <summary>
	/// Each edge is checked separately, so a fish past a corner is clamped on both axes and
	/// MoveChange runs once per crossed edge.
	/// </summary>
	private void Limit()
	{
		// 幅を超えた場合は、位置移動と移動方向変更
		if (this.transform.localPosition.x > LimitX)
		{
			// 位置再設定
			this.transform.localPosition = new Vector3(LimitX, this.transform.localPosition.y, this.transform.localPosition.z);
			
			// 動作更新
			this.MoveChange();
		}
		if (this.transform.localPosition.x < -LimitX)
		{
			// 位置再設定
			this.transform.localPosition = new Vector3(-LimitX, this.transform.localPosition.y, this.transform.localPosition.z);
			
			// 動作更新
			this.MoveChange();
		}
		if (this.transform.localPosition.y > LimitTopY)
		{
			// 位置再設定
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, LimitTopY, this.transform.localPosition.z);
			
			// 動作更新
			this.MoveChange();
		}
		if (this.transform.localPosition.y < LimitBottomY)
		{
			// 位置再設定
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, LimitBottomY, this.transform.localPosition.z);
			
			// 動作更新
			this.MoveChange();
		}
	}
	
	// 画像セット
	private void ImageSet()
	{
		// 魚の状態名指定
		this.fishMotionString1 = "fish" + numberCast(kindNumber) + "_" + 3;
		// Frames _3 and _4 are the two alternating animation images; numberCast turns kindNumber
		// into the number in the sprite name.
		this.fishMotionString2 = "fish" + numberCast(kindNumber) + "_" + 4;
		// 表示変更
		this.uiSprite.spriteName = fishMotionString1;
	}
	
	// アニメーションの状態変更
	private void MotionChangeCheck()
	{
		// 時間を減らしていく
		motionTimer -= Time.deltaTime;
		// 停止時はアニメさせない
		if (moveType!=MoveType.Stop)
		{
			// 一定時間で、画像を変更しアニメーション
			if(motionTimer < 0)
			{
				// motionType records which frame is showing, so the next tick switches to the
				// other one.
				if(motionType==0)
				{
					uiSprite.spriteName = fishMotionString2;
					motionType=1;
				}
				else
				{
					uiSprite.spriteName = fishMotionString1;
					motionType=0;
				}
				
				// Faster fish flip frames quicker: speeds of 1 and 1 give 0.55 s, while speeds of
				// 3 and 3 give about 0.106 s.
				motionTimer = 0.05f + (0.5f/moveSpeedX/moveSpeedY);
			}
		}
	}
	
	// 成長のチェック
	private void GrowthCheck()
	{
		// チュートリアルの場合は成長を止める
		if (TutorialAquarium.TutorialAruariumFlg == false) growthRestTime -= Time.deltaTime;
		// Viewレイヤー上での「問題なし」状態
		if (growthRestTime < -10f)
		{
			// Clamping at -10 stops the value from drifting further once it is past zero.
			growthRestTime = -10f;
		}
		if(fishGrowth == 0 && growthRestTime <0)
		{
			// Growth is one-way here; once set to 1, it is never reset.
			this.fishGrowth = 1;
		}
		if(growthRestTime < 0f)
		{
			// The sell marker shows whenever the remaining growth time is below zero.
			sellParent.gameObject.SetActive(true);
		}
		else
		{
			sellParent.gameObject.SetActive(false);
		}
	}
	
	// 餌の猶予時間管理
	private void HungryCheck()
	{
		// Unlike growth, hunger keeps counting down during the tutorial.
		this.timeHungry -= Time.deltaTime;
		// Viewレイヤー上での「問題なし」状態
		if (timeHungry < -10f)
		{
			timeHungry = -10f;
		}
		if(timeHungry < 0f)
		{
			// hungryPop shows once the allowance runs out and hides whenever timeHungry is zero or
			// more.
			hungryPop.gameObject.SetActive(true);
		}
		else
		{
			hungryPop.gameObject.SetActive(false);
		}
	}
	
	// 番号のキャスト
	private int numberCast(int bigNumber)
	{
		// 返却用値
		int castNumber = -2;
		
		// Example: kindNumber 201 gives 2, so the sprites are fish2_3 and fish2_4; the -2 assigned
		// first is always overwritten.
		castNumber = ((bigNumber-200)+1);  // 魚の種類の数によって、計算を変更する
		
		return castNumber;
	}
	#endregion
}
