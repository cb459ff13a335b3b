using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One data table, read from the tab-separated file Resources/Table/&lt;name&gt;.txt: a header row of field
/// names, then one row per record, with '^' between the items of a list. Rows are looked up by their first
/// column.
/// </summary>
public class DataTable<T> where T : new()
{
	public List<T> List { get; private set; }
	Dictionary<int, T> mDictionary = new Dictionary<int, T>();

	public DataTable(string name)
	{
		List = new List<T>();
		TextAsset asset = Resources.Load("Table/" + name + ".txt") as TextAsset;
		if (asset == null)
		{
			Debug.LogError("Table not found : " + name);
			return;
		}

		string[] lines = asset.text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length == 0)
				continue;
			string[] cells = lines[i].Split('\t');
			T row = new T();
			for (int c = 0; c < header.Length && c < cells.Length; c++)
			{
				FieldInfo field = typeof(T).GetField(header[c]);
				if (field != null)
					field.SetValue(row, Parse(cells[c], field.FieldType));
			}
			List.Add(row);
			mDictionary[int.Parse(cells[0])] = row;
		}
	}

	static object Parse(string cell, Type type)
	{
		if (type == typeof(string))
			return cell;
		if (type.IsEnum)
			return Enum.Parse(type, cell);
		if (type.IsGenericType)
		{
			Type itemType = type.GetGenericArguments()[0];
			var list = (System.Collections.IList)Activator.CreateInstance(type);
			if (cell.Length > 0)
				foreach (string item in cell.Split('^'))
					list.Add(Parse(item, itemType));
			return list;
		}
		return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
	}

	public T GetData(int id)
	{
		T row;
		mDictionary.TryGetValue(id, out row);
		return row;
	}
}
