using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item of a scroll list. Its size with sub items is its own size plus its sub items'.
/// </summary>
public class BaseListItem : MonoBehaviour
{
	public List<BaseListItem> SubItems = new List<BaseListItem>();

	public RectTransform RectTransform
	{
		get { return transform as RectTransform; }
	}

	public float GetItemWidthWithSubItems()
	{
		float width = RectTransform.sizeDelta.x;
		foreach (var item in SubItems)
			width += item.GetItemWidthWithSubItems();
		return width;
	}

	public float GetItemHeightWithSubItems()
	{
		float height = RectTransform.sizeDelta.y;
		foreach (var item in SubItems)
			height += item.GetItemHeightWithSubItems();
		return height;
	}
}
