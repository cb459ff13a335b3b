using System.Collections.Generic;

/// <summary>
/// The user's characters. SortList sorts the shared list in place by the main key, ascending, as
/// ItemInfos.SortList orders its keys, and returns it.
/// </summary>
public class MonsterInfos
{
	public List<MonsterInfo> List = new List<MonsterInfo>();

	public List<MonsterInfo> SortList(SORT_INDEX sortIndex)
	{
		List.Sort((x, y) => x.SortValue(sortIndex).CompareTo(y.SortValue(sortIndex)));
		return List;
	}
}
