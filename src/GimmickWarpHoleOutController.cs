/// <summary>
/// @file GimmickWarpHoleOutController.cs
/// @brief 出口ワープホールギミックコントローラー
/// @date 2014/02/09  新規作成 
/// </summary>
using UnityEngine;
using JJUtil;

public class GimmickWarpHoleOutController : GimmickController 
{
    [SerializeField]
    private Animator _animator;
    #region publicメソッド

    /// <summary>
    /// ワープホール入り口コントローラーからリンクコールで呼ばれる。
    /// </summary>
    /// <param name="col">衝突オブジェクト</param>
    public void OnWormHoleIn(Collider2D col)
    {
        //col がGameObject型じゃないのはenterの時とstayの時のcolが型が違かったから
        Ball ball = col.GetComponent<Ball>();

        if( ball == null )
        {
            return;
        }

        if( null != ball )
        {
            // Position is set before the new heading, so the ball leaves from the exit point.
            ball.SetPosition( transform.position, false );

            // Same rule as the speed gimmick: the outgoing direction is this exit's rotation
            // applied to the ball's up vector.
            ball.NormalizeVelocity = transform.rotation * ball.transform.up;
        }

        if( null != _animator )
        {
            _animator.SetTrigger("start");
        }

    }

    #endregion

    #region MonoBehaviorイベント関数

    protected override void Awake()
    {
        base.Awake();

        Trigger = true;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

}
