/*
 * Tracks a ball's boost levels for five targets (HP, ATTACK, DEFENCE, TECH, LUCK), pairing a
 * current level with a maximum level per target. The maximums come from the ball master table when
 * the object is built, and the current levels start at zero or are copied from an RBallInfo. The
 * query methods combine the two dictionaries: GetNextLevel caps at the maximum, GetBoostedValue
 * and GetNextBoostValue look up per-level amounts in the boost table, and IsBoostComplete holds
 * only when every target has reached its maximum.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoostInfo
{

	#region Member Variables
	private CryptInt mBallLevel;
	/// <summary>
	/// Both dictionaries receive the same five keys in the constructor. SetLevel and IsBoostMax
	/// index them directly, so a target that was never added throws KeyNotFoundException there,
	/// while GetLevel and GetMaxLevel return 0 instead.
	/// </summary>
	private Dictionary<BALL_BOOST_TARGET, CryptInt> mCurrentLevels;
	private Dictionary<BALL_BOOST_TARGET, CryptInt> mMaxLevels;
	#endregion




	public BoostInfo(int iBallID)
	{
		this.mBallLevel = new CryptInt(0);
		this.mCurrentLevels	= new Dictionary<BALL_BOOST_TARGET, CryptInt>();
		this.mMaxLevels		= new Dictionary<BALL_BOOST_TARGET, CryptInt>();

		static_ball_item ballInfo = Singletone<DataTableManager>.Instance.ball_master_DataTable.GetData(iBallID);
		this.mMaxLevels.Add(BALL_BOOST_TARGET.HP, 		new CryptInt(ballInfo.boost_max_hp));
		this.mMaxLevels.Add(BALL_BOOST_TARGET.ATTACK, 	new CryptInt(ballInfo.boost_max_attack));
		this.mMaxLevels.Add(BALL_BOOST_TARGET.DEFENCE, 	new CryptInt(ballInfo.boost_max_defence));
		this.mMaxLevels.Add(BALL_BOOST_TARGET.TECH, 	new CryptInt(ballInfo.boost_max_tech));
		this.mMaxLevels.Add(BALL_BOOST_TARGET.LUCK, 	new CryptInt(ballInfo.boost_max_luck));

		this.mCurrentLevels.Add(BALL_BOOST_TARGET.HP, 		new CryptInt(0));
		this.mCurrentLevels.Add(BALL_BOOST_TARGET.ATTACK, 	new CryptInt(0));
		this.mCurrentLevels.Add(BALL_BOOST_TARGET.DEFENCE, 	new CryptInt(0));
		this.mCurrentLevels.Add(BALL_BOOST_TARGET.TECH, 	new CryptInt(0));
		this.mCurrentLevels.Add(BALL_BOOST_TARGET.LUCK, 	new CryptInt(0));
	}

	/// <summary>
	/// The chained id constructor runs first, so all five keys already exist when the indexer
	/// assignments below overwrite the zero levels.
	/// </summary>
	public BoostInfo(RBallInfo iBall) : this( iBall.ball_id )
	{
		this.mBallLevel.Value = iBall.level;
		this.mCurrentLevels[BALL_BOOST_TARGET.HP].Value 		= iBall.BoostLevel_HP;
		this.mCurrentLevels[BALL_BOOST_TARGET.ATTACK].Value 	= iBall.BoostLevel_Attack;
		this.mCurrentLevels[BALL_BOOST_TARGET.DEFENCE].Value 	= iBall.BoostLevel_Defence;
		this.mCurrentLevels[BALL_BOOST_TARGET.TECH].Value 		= iBall.BoostLevel_Tech;
		this.mCurrentLevels[BALL_BOOST_TARGET.LUCK].Value 		= iBall.BoostLevel_Luck;
	}


	/// <summary>
	/// Adds the current levels of all targets. For example, HP 2, ATTACK 1 and the other three at 0
	/// give a step of 3.
	/// </summary>
	public int GetBoostStep()
	{
		int currentStep = 0;
		foreach(KeyValuePair<BALL_BOOST_TARGET, CryptInt> pair in mCurrentLevels)
		{
			currentStep += pair.Value.Value;
		}
		return currentStep;
	}

	/// <summary>
	/// TECH maps to SP, and the other four map to the value type of the same name. Any target
	/// outside these cases falls back to HP.
	/// </summary>
	public BALL_VALUE_TYPE GetValueType(BALL_BOOST_TARGET iTarget)
	{
		switch(iTarget)
		{
			case BALL_BOOST_TARGET.HP:
				return BALL_VALUE_TYPE.HP;
			case BALL_BOOST_TARGET.ATTACK:
				return BALL_VALUE_TYPE.ATTACK;
			case BALL_BOOST_TARGET.DEFENCE:
				return BALL_VALUE_TYPE.DEFENCE;
			case BALL_BOOST_TARGET.TECH:
				return BALL_VALUE_TYPE.SP;
			case BALL_BOOST_TARGET.LUCK:
				return BALL_VALUE_TYPE.LUCK;
		}
		return BALL_VALUE_TYPE.HP;
	}

	/// <summary>
	/// Writes the level as given, with no check against the maximum level.
	/// </summary>
	public void SetLevel(BALL_BOOST_TARGET iTarget, int iLevel)
	{
		this.mCurrentLevels[iTarget].Value = iLevel;
	}

	public int GetLevel(BALL_BOOST_TARGET iTarget)
	{
		if(this.mCurrentLevels.ContainsKey(iTarget) == false)
		{
			return 0;
		}
		return this.mCurrentLevels[iTarget].Value;
	}

	public int GetMaxLevel(BALL_BOOST_TARGET iTarget)
	{
		if(this.mMaxLevels.ContainsKey(iTarget) == false)
		{
			return 0;
		}
		return this.mMaxLevels[iTarget].Value;		
	}

	public int GetNextLevel(BALL_BOOST_TARGET iTarget)
	{
		int currLevel = this.GetLevel(iTarget);
		int maxLevel  = this.GetMaxLevel(iTarget);
		// Adds one and caps it at the maximum level. With current 3 and max 5 the result is 4;
		// with current 5 and max 5 it stays 5, so at the cap GetNextBoostValue returns the last
		// level's amount again.
		int nextLevel = Mathf.Clamp(currLevel + 1, 1, maxLevel);
		return nextLevel;
	}

	public int GetBoostedValue(BALL_BOOST_TARGET iTarget)
	{
		int currLevel	= this.GetLevel(iTarget);
		ball_boost_DataTable dt = Singletone<DataTableManager>.Instance.ball_boost_DataTable;
		int boostValue = 0;
		// Sums the table amounts for levels 1 through the current level, so a level 3 target adds
		// the entries for levels 1, 2 and 3. A level of 0 skips the loop and returns 0.
		for(int i=0; i < currLevel; ++i)
		{
			boostValue += dt.GetBoostValue(iTarget, i+1);
		}
		return boostValue;
	}

	public int GetNextBoostValue(BALL_BOOST_TARGET iTarget)
	{
		int nextLevel = this.GetNextLevel(iTarget);
		ball_boost_DataTable dt = Singletone<DataTableManager>.Instance.ball_boost_DataTable;
		int nextBoostValue = dt.GetBoostValue(iTarget, nextLevel);
		return nextBoostValue;
	}

	public bool IsBoostMax(BALL_BOOST_TARGET iTarget)
	{
		return this.mCurrentLevels[iTarget].Value >= this.mMaxLevels[iTarget].Value;
	}

	public bool IsBoostComplete()
	{
		// Uses the current-level keys, which are the same five targets that mMaxLevels holds, so
		// the lookups in IsBoostMax always find both entries.
		foreach(BALL_BOOST_TARGET target in this.mCurrentLevels.Keys)
		{
			if(this.IsBoostMax(target) == false)
			{
				return false;
			}
		}
		return true;
	}
}
