using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a stage: score, coins, pause, the current ball, multi-ball, the stage end and the stage
/// missions. The GimmickManager sits on the same object.
/// </summary>
public class InGameManager : MonoBehaviour
{
	public static InGameManager Instance { get; private set; }

	public GimmickManager GimmickManager { get; private set; }
	public BallController CurrentBallController { get; set; }
	public bool IsFinishStage { get; set; }
	public bool pauseGame { get; set; }
	public int Score { get; private set; }
	public int Coin { get; private set; }

	Dictionary<StageMissionType, int> mMissionValues = new Dictionary<StageMissionType, int>();

	void Awake()
	{
		Instance = this;
		GimmickManager = GetComponent<GimmickManager>();
	}

	/// <summary>
	/// Counts value toward the stage mission of that type.
	/// </summary>
	public void SetStageMissionValue(StageMissionType type, int value)
	{
		mMissionValues[type] = GetStageMissionValue(type) + value;
	}

	public int GetStageMissionValue(StageMissionType type)
	{
		int value;
		mMissionValues.TryGetValue(type, out value);
		return value;
	}

	public void PauseCurrentBall()
	{
		CurrentBallController.Ball.IsPause = true;
	}

	public void ResumeCurrentBall()
	{
		CurrentBallController.Ball.IsPause = false;
	}

	/// <summary>
	/// Adds the slot prize's score from the field-level table.
	/// </summary>
	public void AddSlotScore(int fieldLevelId)
	{
		static_fieldlevel_item item = Singletone<DataTableManager>.Instance.fieldlevel_table_DataTable.GetData(fieldLevelId);
		if (item != null)
			Score += item.score;
	}

	public void AddCoin(int coin)
	{
		Coin += coin;
	}

	public bool IsNowMultiBall()
	{
		return SingletoneMonobehaviour<InGameDataManager>.Instance.isMulti;
	}

	/// <summary>
	/// Adds a gimmick's hit score; createIndex tells which gimmick was hit.
	/// </summary>
	public void AddGimmickScore(int createIndex, int hitScore, Transform trans)
	{
		Score += hitScore;
	}
}
