/*
 * Keeps a list of the scene's GimmickController objects on the manager that InGameManager exposes.
 * Gimmicks register and unregister through the static Add and Remove, which reach that instance
 * through InGameManager.Instance. Both calls do nothing when no manager exists, and adding the
 * same controller twice keeps only one entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// gimmickmanager.
/// 複数のギミックを扱うマネージャー。
/// </summary>
public class GimmickManager : MonoBehaviour
{

	#region 変数
      
    /// <summary>
    /// シーンに配置されている全てのギミックの情報リスト
    /// </summary>
	private List<GimmickController> List_GimmickController = new List<GimmickController>();
	#endregion
    
    #region enum

    /// <summary>
    /// ギミックの種類
    /// </summary>
    public enum endGimmickType
    {
        /// <summary>
        /// NONE is -1, so the counted types start at 0 and MAX_COUNT equals 27, the number of real
        /// types.
        /// </summary>
        NONE = -1,
        LIMINARY,
        BOOSTER,
        BUMPER,
        KICKER,
        OBSTACLE,
        PIN,
        TARGET,
        SWITCH,
        BROKENWALL_00,
        BROKENWALL_01,
        BROKENWALL_02,
        CURVE_00,
        CURVE_01,
        CURVE_02,
        CURVE_03,
        CURVE_04,
        CURVE_05,
        CURVE_06,
        CURVE_07,
        CURVE_08,
        CURVE_09,
        WORMHOLE,
        BLACKHOLE_IN,
        BLACKHOLE_OUT,
        MOVING,
        WARP_IN,
        WARP_OUT,
        MAX_COUNT,
    }
    #endregion

	#region MonoBehaviourイベント関数

    void Awake()
    {
        // Initialize has an empty body, so Awake sets nothing up beyond the list created by the
        // field initializer.
        Initialize();
    }

	#endregion

	/// <summary>
	///  privateメソッド.
    /// 　 初期化.
	/// </summary>
	private void Initialize()
	{
	}

    #region static メソッド

	/// <summary>
	/// ギミック情報を登録し、シーン上にセットする時に呼んでいる。
    /// </summary>
    /// <param name="clGimmickController">ギミックコントローラー</param>
	public static void Add( GimmickController clGimmickController )
	{
        // Duplicates are rejected with Contains, so a controller appears at most once even if Add
        // runs repeatedly.
        if (null == InGameManager.Instance || null == InGameManager.Instance.GimmickManager || InGameManager.Instance.GimmickManager.List_GimmickController.Contains(clGimmickController))
        {
            return;
        }

		InGameManager.Instance.GimmickManager.List_GimmickController.Add( clGimmickController );
    }


	/// <summary>
    /// 登録したギミック情報を削除したいときに呼ばれてます。
    /// </summary>
    /// <param name="clGimmickController">ギミックコントローラー</param>
	public static void Remove( GimmickController clGimmickController )
	{
        // Removing an unregistered controller, or removing when the manager is gone, returns
        // without error.
        if (null == InGameManager.Instance || null == InGameManager.Instance.GimmickManager || !InGameManager.Instance.GimmickManager.List_GimmickController.Contains(clGimmickController))
		{
			return;
		}

		InGameManager.Instance.GimmickManager.List_GimmickController.Remove( clGimmickController );
	} 
	#endregion

}
