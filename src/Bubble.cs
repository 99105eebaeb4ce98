/*
 * Holds the state of one bubble on the board: its grid column and row, its kind as both an integer
 * and an enum, and many flags that other code sets and reads during matching, dropping and gimmick
 * handling. Initilize sets the sprite, kind and position, and marks Rotate and Adhesion bubbles as
 * levitating. InitializeGimmick then sets hit points and a colour count. The check methods let
 * callers decide whether a bubble may break or counts as a plain colour. Pointer presses go to the
 * BubbleManager only while item colour change selection is on, and while deleteCheckFlg is set,
 * touching an object tagged Floor marks the bubble once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Bubble : MonoBehaviour , IPointerDownHandler
{
    public UISprite uiSprite;

	/// <summary>
	/// 泡の中身を0～6で保持する
	/// 7以降はギミック扱いとする
	/// </summary>
	public enum BubbleType
	{
		None = 0,
		Green = 1,//緑
		Yellow = 2,//黄色
		Red = 3,//赤
		Purple = 4,//紫
		Blue = 5,//青
		LightBlue = 6,//水色
		Rotate = 7,//ルーペ
		BreakRound = 8,//ギミック
		BreakSideAll = 9,
		ChangeColorRound = 10,
		Invisible = 11,
		Unrivaled = 12,
		HitBreak = 13,
		EnduranceAll = 14,
		EnduranceColor = 15,
		RotateRight = 16,
		RotateLeft = 17,
		ChangeColorMyself = 18,
		Infection = 19,
		ClearGrowth = 20,

		Adhesion = 21,
		ClearDrop = 22,
		ClearColor = 23,
		Needle = 24,
		Orange = 6,
		Block = 25,
		Daiamond = 26,
		Rainbow = 27,
		InfectionAll = 28,
		Ice = 29,
	}
	public BubbleType BubType { get; set; }
    /// <summary>
    /// Raw integer kind, kept equal to BubType by Initilize; NormalBubbleCheck and ColorCheck test
    /// this field rather than the enum.
    /// </summary>
    public int Type;

	//y座標、X座標の記録
	public int PositionX ;
	public int PositionY ;

	//弾の当たり判定
	public bool hitFlg;
	//消す判定
	public bool deleteCheckFlg;
    public bool gimmickDeleteCheckFlg;
	//壊す判定
	public bool breakFlg;//ギミック専用フラグに変更
	//下に落とす判定
	public bool dropCheckFlg;
	//判定終了後の落とす実行命令
	public bool dropFlg;
    //中身なし
    public bool noneFlg;
	//まだ落ちてないフラグ
	private bool destroyFlg;
	//宙に浮かせる命令用
	public bool levitation;
	//阻害時に壊れないギミック用
	private bool notBreakFlg;
	//耐久値を保持する
	public int hitPoint;
	//色の数を保持する
	public int colorSubType;
	//耐久値の再確認用
	public bool hitPointCheck;
	//感染チェック用
	public bool infectionCheck;
	//クリアドロップ判定用(耐久値の減らし過ぎ防止)
	public bool clearDropSub;
	public int clearDropType;
	//クリアドロップのインデックスをギミックの場所確定に使う
	public int clearDropIndex;

	//クリアグロース判定用(耐久値の減らし過ぎ防止)
	public bool clearGrowthSub;
	//クリアグロースのインデックスをギミックの場所確定に使う
	public int clearGrowthIndex;
	//クリアグロースの生成後判定用のインデックスとして確保
	public Bubble originalGrowth;
	public bool nextGrowthFlg;

	public GameObject growthObject;

	//死ぬ位置を記録しておく変数
	public float deletePosition;
	//ルーペ回転フラグ
	public bool rotateFlg;
	//完全に見えないフラグ
	public bool invisible;
	//色変化演出用オブジェクト
	public GameObject releifEffectTemp;
	//色変化演出用オブジェクトクリア用変数
	public int releifEffectType;

	//針使用時にターン演出を行うフラグ
	//このフラグを消してしまうとターン演出が始まる前に動作して
	//速度がターン演出制御した速度になった後に
	//演出を行ってしまい連射できる
	public bool turnEffectFlg;
	//ニードル消去用フラグ
	public bool needleEraseFlg;

	//ライフアップイベント用
	public bool skillBlueCheckFlg;
	//ライフアップのシングルミスですむように
	public bool skillBlueCheckDeleteFlg;

	//アイテム用カラーチェンジ
	public bool itemColorChangeClickFlg;

	//ファーストガイド用
	public bool guideCheckedFlg;
	public bool guideRestFlg;

	private float destroyTimer = 1.0f;

	public void Initilize(Sprite sprite, int t, int x, int y)
	{
		uiSprite.spriteName = sprite.name;

		this.Type = t;
		// The cast accepts any int, so a value above 29 becomes a BubbleType with no named member.
		this.BubType = (BubbleType)t;
		this.PositionX = x;
		this.PositionY = y;

		//弾の衝突フラグの初期化
		this.hitFlg = false;
		//壊す処理用フラグ
		this.breakFlg = false;

		//ルーペギミック(BubbleのTypeを落下からギミックに変える)
		//落下から色々な処理を使うと別の方向に行く可能性がある
		if(this.BubType == BubbleType.Rotate || this.BubType == BubbleType.Adhesion)
		{
			// Only ever set to true here; Initilize does not reset levitation for other kinds.
			levitation = true;
		}
	}
	//ギミック用の初期化
	public void InitializeGimmick(Sprite sprite = null, int hp = 0, int ct = 0)
	{
		//ただのギミックの場合に描画されないように調整
		if(sprite == null)
		{
			// With no sprite the gimmick is not drawn, but its hit points and colour count below
			// still apply.
			this.uiSprite.enabled = false;
		}
		else
		{
			this.uiSprite.spriteName = sprite.name;
		}
		this.hitPoint = hp;
		this.colorSubType = ct;
	}

	//クリアボールチェック
	public bool BreakCheck()
	{
		// False means the bubble cannot break now: for example, a bubble with hitPoint 2 stays
		// unbreakable until its durability reaches 0, and ClearDrop, Rotate, ClearGrowth and
		// invisible bubbles never break here.
		if(BubType == BubbleType.ClearDrop || BubType == BubbleType.Rotate || BubType == BubbleType.ClearGrowth || 
			invisible || clearDropSub || clearGrowthSub || hitPoint > 0 )
		{
			return false;
		}
		else
		{
			return true;	
		}
	}
	//ブレイクラウンド専用に変更
	public bool BreakCheckBreakRound()
	{
		// Same test as BreakCheck but without the hitPoint condition, so a bubble with durability
		// left can still break.
		if(BubType == BubbleType.ClearDrop || BubType == BubbleType.Rotate || BubType == BubbleType.ClearGrowth ||
			invisible || clearDropSub || clearGrowthSub)
		{
			return false;
		}
		else
		{
			return true;	
		}
	}

	//通常ボール
	public bool NormalBubbleCheck()
	{
		//通常ボールのタイプは0～6なので7未満が通常ボールといえる
		if(Type < 7)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Identical to NormalBubbleCheck; Type 0 (None) also returns true.
	/// </summary>
	public bool ColorCheck()
	{
		if(Type < 7)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

        public void OnPointerDown(PointerEventData eventData)
        {
            // Presses are ignored unless colour change item selection is active; the grid
            // coordinates tell the manager which bubble was chosen.
            if (!itemColorChangeClickFlg)
            {
                return;
            }
            bubbleManager.ItemColorChangeSetButton(PositionX, PositionY);
        }
        /// <summary>
        /// Same handling as OnPointerDown, keyed on the same flag and coordinates.
        /// </summary>
        private void OnClick()
    {
        if (!itemColorChangeClickFlg)
        {
            return;
        }
        bubbleManager.ItemColorChangeSetButton(PositionX, PositionY);
    }

	public BubbleManager bubbleManager;
	public Rigidbody rigidbody;
	public SphereCollider sphereCollider;

	public Animator animator;

	void OnCollisionEnter(Collision col)
	{
		//もしも消す判定じゃないなら処理はスルー
		if(!deleteCheckFlg)
		{
			return;
		}
		//もしもすでに処理をしていたらスルー
		if(destroyFlg)
		{
			return;
		}
		//床と当たったフラグ
		if(col.gameObject.tag == "Floor")
		{
            // Set only once; later collisions leave at the destroyFlg check above.
            destroyFlg = true;
		}
	}
}
