using UnityEngine;

/// <summary>
/// The thumbnail of an equipment item.
/// </summary>
public class Item_Equip : MonoBehaviour
{
	public ItemInfo Info;

	/// <summary>
	/// Makes a thumbnail from its prefab under parent, at pos and scale, bound to info.
	/// </summary>
	public static GameObject Create_Item(ItemInfo info, Transform parent, Vector3 pos, Vector3 scale)
	{
		GameObject obj = ResourceManager.Instance.Prefab_Create("prefab_ui_Item_equip", false) as GameObject;
		Util.LinkTransform(parent, obj.transform);
		obj.transform.localPosition = pos;
		obj.transform.localScale = scale;
		Item_Equip item = obj.GetComponent<Item_Equip>() ?? obj.AddComponent<Item_Equip>();
		item.Info = info;
		return obj;
	}
}
