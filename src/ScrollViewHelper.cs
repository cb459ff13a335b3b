/*
 * Keeps a list of list items parented under one content RectTransform and lays them out as a
 * vertical column. CalcurateContentSize sizes the content to the active items, then places each
 * one down from the top. RemoveItem and Clear detach items and hand them back to ResourceManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewHelper : MonoBehaviour
{
    [SerializeField]
    private RectTransform _content;

    /// <summary>
    /// List order is layout order.
    /// </summary>
    private List<BaseListItem> _items = new List<BaseListItem>();

    public void AddItem(BaseListItem item)
    {
        if (item == null) return;
        _items.Add(item);

        Util.LinkTransform(_content, item.RectTransform);
    }

    public void SetActiveItem(int index, bool isActive)
    {
        // Indexes out of range and null slots are ignored. Toggling does not lay items out again;
        // CalcurateContentSize has to be called afterward.
        if (index < 0 || index >= _items.Count || _items[index] == null)
            return;

        _items[index].gameObject.SetActive(isActive);
    }

    public void CalcurateContentSize()
    {
        float maxWidth = 0;
        float totalHeight = 0;
        foreach (var item in _items)
        {
            if (!item.gameObject.activeInHierarchy)
                continue;

            if (item.GetItemWidthWithSubItems() > maxWidth)
            {
                maxWidth = item.GetItemWidthWithSubItems();
            }
            // Content height grows by 1.75 times each item's height with sub items, so 100 adds
            // 175. Items that are inactive in the hierarchy, including those under an inactive
            // parent, are skipped.
            totalHeight += item.GetItemHeightWithSubItems() * 1.75f;
        }
        _content.sizeDelta = new Vector2(maxWidth, totalHeight);

        // Items are centred at half the widest width, starting 5 units up from the content's
        // origin.
        float w = maxWidth / 2.0f;
        float h = 5.0f;
        foreach (var item in _items)
        {
            if (!item.gameObject.activeInHierarchy)
            {
                continue;
            }
            float content_h = item.RectTransform.sizeDelta.y;
            h -= content_h;
            item.RectTransform.localPosition = new Vector3(w, h, item.RectTransform.localPosition.z);
            // Each item steps down by its own height plus its height with sub items, less a
            // quarter of its own height, e.g. 40 and 100 move h by 40+100-10=130.
            h -= (item.GetItemHeightWithSubItems() - (content_h * 0.25f));
        }
    }

    /// <summary>
    /// 아이템 제거
    /// </summary>
    public BaseListItem RemoveItem(int index)
    {
        if (index < 0 || index >= _items.Count || _items[index] == null)
            return null;

        BaseListItem item = _items[index];

        // The item is detached before it is released, so it leaves the content.
        item.RectTransform.parent = null;
        _items.RemoveAt(index);

        ResourceManager.Instance.Release(item.gameObject);

        JJDebug.Log("Remove Item : " + index);
        return item;
    }

    public BaseListItem GetItem(int index)
    {
        // Unlike RemoveItem, an out-of-range index is not filtered here, so List indexing throws
        // ArgumentOutOfRangeException.
        return _items[index];
    }

    public void Clear()
    {
        // Each item is detached and released before the list is emptied.
        foreach (var item in _items)
        {
            item.RectTransform.parent = null;
            ResourceManager.Instance.Release(item.gameObject);
        }
        _items.Clear();
    }

	// Use this for initialization
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update ()
    {

    }
}
