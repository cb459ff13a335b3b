/*
 * Keeps wave structures in a public List and builds a lookup by wave ID from it in Init; GetData
 * returns null for unknown IDs or before Init has run.
 */
using UnityEngine;
using System.Collections.Generic;



public class WaveStructureDatas
{
	public List<WaveStruntureData> List = new List<WaveStruntureData>();
	Dictionary<int, WaveStruntureData> _dictionary = new Dictionary<int, WaveStruntureData>();

	public void Init()
	{
		_dictionary.Clear();
		
		foreach (var data in List)
		{
			// A repeated wave ID is logged and dropped, so the first entry with that ID is the one
			// kept.
			if (_dictionary.ContainsKey(data.WaveId))
				Debug.LogError("Same Wave ID : " + data.WaveId);
			else
				_dictionary.Add(data.WaveId, data);
		}
	}
	
	public WaveStruntureData GetData(int waveId)
	{
		return _dictionary.ContainsKey(waveId) ? _dictionary[waveId] : null;
	}
	
	public void Clear()
	{
		List.Clear();
		_dictionary.Clear();
	}
}
