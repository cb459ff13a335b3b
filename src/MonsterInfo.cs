using System;

/// <summary>
/// An owned character with the values that the sort keys name.
/// </summary>
public class MonsterInfo
{
	public ulong UId;
	public DateTime GetTime;
	public int Attack;
	public int Hp;
	public int Speed;
	public int Element;
	public int Rarity;
	public int Spin;

	public long SortValue(SORT_INDEX sortIndex)
	{
		switch (sortIndex)
		{
			case SORT_INDEX.ATTACK: return Attack;
			case SORT_INDEX.HP: return Hp;
			case SORT_INDEX.SPEED: return Speed;
			case SORT_INDEX.ELEMENT: return Element;
			case SORT_INDEX.RARITY: return Rarity;
			case SORT_INDEX.SPIN: return Spin;
			default: return GetTime.Ticks;
		}
	}
}
