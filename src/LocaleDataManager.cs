using System.Collections.Generic;

/// <summary>
/// A row of a locale table: an id and its text.
/// </summary>
public class static_locale_item
{
	public int id;
	public string text;
}

/// <summary>
/// Reads the locale tables (dial_locale, error_locale, dial_title_locale) from Resources/Table, each on
/// first use. A missing row gives an empty string.
/// </summary>
public class LocaleDataManager
{
	Dictionary<LOCALE_DATA, DataTable<static_locale_item>> mTables = new Dictionary<LOCALE_DATA, DataTable<static_locale_item>>();

	public string GetFirstString(LOCALE_DATA data, LOCALE_INDEX index)
	{
		return GetFirstString(data, (int)index);
	}

	public string GetFirstString(LOCALE_DATA data, int index)
	{
		DataTable<static_locale_item> table;
		if (!mTables.TryGetValue(data, out table))
		{
			table = new DataTable<static_locale_item>(data.ToString());
			mTables.Add(data, table);
		}
		static_locale_item row = table.GetData(index);
		return row == null ? string.Empty : row.text;
	}
}
