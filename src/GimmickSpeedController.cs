/// <summary>
/// @file GimmickSpeedController.cs
/// @brief スピードギミックコントローラー
/// @date 2014/02/10  新規作成 
/// </summary>
using UnityEngine;

/// <summary>
/// <para>スピードギミックコントローラー </para>
/// <para>スピードを変更する為のギミック UNITY上での表現はスプレッチダッシュのイメージ。</para>
/// <para>ボールが弱って動きも遅い場合にここに来るとスピードアップするので</para>
/// <para>非常に有効な場所。</para>
/// </summary>
public class GimmickSpeedController : GimmickController
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private GameObject _Arrow;
    
    #region MonoBehaviorイベント関数

    /// <summary>
    /// On a ball's entry, turns the ball to the arrow's heading and scales its speed by the
    /// gimmick's table value.
    /// </summary>
    protected override void OnTriggerEnter2D(Collider2D col)
    {

        JJDebug.Log("GimmickSpeedController : OnTriggerEnter2D");

        base.OnTriggerEnter2D(col);

        // Colliders without a Ball still get the base handling above but are not redirected.
        Ball ball = col.GetComponent<Ball>();
        if (ball == null)
        {
            return;
        }

        if( null != _animator )
        {
            _animator.SetTrigger("Hit");
        }

        // The new direction is the ball's own up vector rotated by the arrow's rotation; for
        // example, an arrow turned 90 degrees about z turns the ball's up by 90 degrees.
        ball.NormalizeVelocity = _Arrow.transform.rotation * ball.transform.up;
        // With type_value 1.5 the velocity grows by half; without table data the factor is 1 and
        // the speed is unchanged.
        ball.Velocity *= _gimmickData != null ? _gimmickData.type_value : 1.0f;
    }

    protected override void Awake()
    {
        base.Awake();

        // Set after the base Awake so the collider acts as a trigger and the ball passes through.
        Trigger = true;
    }

    #endregion

    #region publicメソッド

    public override void Initialize(GameObject gimmickObj, static_gimmick_item tableItem)
    {
        base.Initialize( gimmickObj, tableItem );

        // The arrow is turned to the configured Direction after base setup; this same arrow
        // rotation steers balls in OnTriggerEnter2D.
        _Arrow.transform.localEulerAngles = Direction;
    }

#endregion
}
