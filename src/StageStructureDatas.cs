/*
 * Keeps stage structures in a public List and builds a lookup by stage ID from it in Init; GetData
 * returns null for unknown IDs or before Init has run.
 */
using UnityEngine;
using System.Collections.Generic;

using ST;

public class StageStructureDatas
{
	public List<StageStructureData> List = new List<StageStructureData>();
	Dictionary<int, StageStructureData> _dictionary = new Dictionary<int, StageStructureData>();
	
	public void Init()
	{
		_dictionary.Clear();

		foreach (var data in List)
		{
			// On a duplicate ID the first entry is kept and later ones are only logged.
			if (_dictionary.ContainsKey(data.StageId))
				Debug.LogError("Same Stage ID : " + data.StageId);
			else
				_dictionary.Add(data.StageId, data);
		}
	}

	public StageStructureData GetData(int stageId)
	{
		return _dictionary.ContainsKey(stageId) ? _dictionary[stageId] : null;
	}

	public void Clear()
	{
		List.Clear();
		_dictionary.Clear();
	}
}
