/// <summary>
/// @file GimmickWarpHoleInController.cs
/// @brief 入り口ワープホールギミックコントローラー
/// @date 2014/02/09  新規作成 
/// </summary>
using UnityEngine;
using JJUtil;

/// <summary>
/// 入口のワープホールギミック 出口側とペアで使用する
/// </summary>
public class GimmickWarpHoleInController : GimmickController
{
    /// <summary>
    /// 対応する出口側ギミックコントローラー 現在はこれで各ペアを判定しているので、出口と入り口をリンクする人に明示してもらう必要あり。
    /// </summary>
    private GimmickWarpHoleOutController _outController;

    /// <summary>
    /// Optional; a null animator just skips the entry animation.
    /// </summary>
    [SerializeField]
    private Animator _animator;

    #region publicメソッド

    /// <summary>
    /// 出口と入り口をリンクする。
    /// </summary>
    /// <param name="gimmickController">ペアとなる出口側のギミックコントローラー</param>
    public void LinkGimmick( GimmickWarpHoleOutController gimmickController )
    {
        // Only one exit is held; linking again replaces the previous pair.
        _outController = gimmickController;
    }

    public void Delink()
    {
        // With no linked exit, entries still animate and score but the ball is not moved.
        _outController = null;
    }


    #endregion

    #region MonoBehaviorイベント関数

    protected override void OnTriggerEnter2D(Collider2D col)
    {

        JJDebug.Log("GimmickWarpHoleInController : OnTriggerEnter2D");

        //ギミック衝突音
        base.OnTriggerEnter2D(col);

        Ball ball = col.GetComponent<Ball>();

        //本来ここで直接ボールの移動処理を行いたくないが、遊戯王デュエル編みたいにペアの移動をギミック目線で管理する方法が
        //見つからない（単体ギミックの中で見るべき対象の違いでペアの移動処理が複雑化した）ので、ここでcolを渡してボールを移動してもらうことにした。
        if (ball != null && _outController != null)
        {
            // The exit controller moves the ball to its own position and sets the new heading, so
            // an unlinked entrance leaves the ball where it is.
            _outController.OnWormHoleIn(col);
        }

        if (null != _animator)
        {
            _animator.SetTrigger("start");
        }

		// Score and the warp message are added on every trigger entry, even when the collider has
		// no Ball or no exit is linked.
		InGameManager.Instance.AddGimmickScore( mCreateIndex, mHitScorePoint, transform );

		InGameScene.Instance.InGameUi.AddStateMessage( Singletone<LocaleDataManager>.Instance.GetFirstString( LOCALE_DATA.dial_locale, LOCALE_INDEX.ball_warp ) );

    }

    protected override void Awake()
    {
        base.Awake();

        // Set after the base Awake so balls pass through the entrance and fire OnTriggerEnter2D.
        Trigger = true;
    }

    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    #endregion

}
