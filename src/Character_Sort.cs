/*
 * Holds the sort key chosen for a character, item or locale list. Set_Option fills sort_indexs
 * with that list's key-to-label pairs, picks a default key and installs the refresh callback.
 * Click_Sort opens a sorting popup with those labels and applies the picked key through
 * Set_MainSort. Set_SubSort records the direction flag and swaps the two direction buttons. Every
 * change calls Refresh_List, which reads the sorted data through Get_Character_List or
 * Get_item_List. Only the item list passes the direction flag on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Character_Sort : MonoBehaviour {

	private SORT_INDEX 	CurrentMainSort = SORT_INDEX.BASE;
	private bool		CurrentSubSort = true;
	private	Dictionary<SORT_INDEX,string>	sort_indexs = new Dictionary<SORT_INDEX, string>();

	[SerializeField] private Text		Lb_Sort;
	[SerializeField] private Button		Sub_Sort_Up;
	[SerializeField] private Button		Sub_Sort_Down;
	private ListType					CurrentListType;

	private System.Action				Refresh_List;

	private SORT_INDEX[]				item_sorts;

	public enum ListType
	{
		Character,
		Item,
		Locale
	}

	public void Set_Option(ListType type, System.Action callback)
	{
		// The callback is cleared first so Set_MainSort below does not refresh with the old
		// callback. The single refresh then comes from Set_SubSort(true) once the new callback is
		// in place.
		Refresh_List = null;
		CurrentListType = type;
		sort_indexs.Clear();
		if(type == ListType.Character)
		{
			CurrentMainSort = SORT_INDEX.GETTIME;
			sort_indexs.Add(SORT_INDEX.GETTIME, Util.Dial_Locale(LOCALE_INDEX.gettime));
			sort_indexs.Add(SORT_INDEX.ATTACK, "ATTACK");
			sort_indexs.Add(SORT_INDEX.HP, "HP");
			sort_indexs.Add(SORT_INDEX.SPEED, "SPEED");
			sort_indexs.Add(SORT_INDEX.ELEMENT, "ELEM");
			sort_indexs.Add(SORT_INDEX.RARITY, "RARITY");
			sort_indexs.Add(SORT_INDEX.SPIN, "SPIN");
		}
		else if(type == ListType.Item)
		{
			CurrentMainSort = SORT_INDEX.GETTIME;
			sort_indexs.Add(SORT_INDEX.GETTIME, Util.Dial_Locale(LOCALE_INDEX.gettime));
			sort_indexs.Add(SORT_INDEX.ATTACK, "ATTACK");
			sort_indexs.Add(SORT_INDEX.HP, "HP");
			sort_indexs.Add(SORT_INDEX.SPEED, "SPEED");
			sort_indexs.Add(SORT_INDEX.RARITY, "RARITY");
		}
		else
		{
            SystemLanguage lgs = UserDataManager.GameConfigData.Language;

            // Japanese and Korean pick the JAPAN entry; every other language picks ENGLISH.
            // The Locale list reuses the GETTIME and ATTACK keys for these two entries.
            CurrentMainSort = lgs == SystemLanguage.Japanese || lgs == SystemLanguage.Korean ? SORT_INDEX.GETTIME : SORT_INDEX.ATTACK;
			sort_indexs.Add(SORT_INDEX.GETTIME, "JAPAN");
			sort_indexs.Add(SORT_INDEX.ATTACK, "ENGLISH");
		}
		Set_MainSort((int)CurrentMainSort);
		Refresh_List = callback;
		Set_SubSort(true);
	}

	public void Set_MainSort(int popupid, object obj)
	{
		SingletoneMonobehaviour<UIManager>.Instance.ClosePopUp(popupid);
		// obj is unboxed to the chosen key's integer value.
		Set_MainSort((int)obj);
	}

	private void Set_MainSort(int sortindex)
	{
		// -1 keeps the current key.
		if(sortindex != -1)
			CurrentMainSort = (SORT_INDEX)sortindex;
		
		// The key must be present in sort_indexs, or the dictionary lookup throws.
		Lb_Sort.text = sort_indexs[CurrentMainSort];
		
		if(Refresh_List != null)
			Refresh_List();
	}

	public void Click_Sort()
	{
		string title = string.Empty;
		if(CurrentListType == ListType.Item)
        {
			title = Util.Dial_Locale(LOCALE_INDEX.sort_equip);
		}
		else if(CurrentListType == ListType.Character)
        {
			title = Util.Dial_Locale(LOCALE_INDEX.sort_character);
		}
		else if(CurrentListType == ListType.Locale)
        {
			title = Util.Dial_Locale(LOCALE_INDEX.sort_locale);
		}


		// The popup receives the label dictionary, the current key and the title. Its result is
		// handled the same way as in the public Set_MainSort overload.
		SingletoneMonobehaviour<UIManager>.Instance.OpenPopUp("prefab_ui_dlg_sorting",
			new object[] {sort_indexs, CurrentMainSort, title},
			(int popupid, object obj) => {
			SingletoneMonobehaviour<UIManager>.Instance.ClosePopUp(popupid);
			Set_MainSort((int)obj);
		}
		);
	}

	public void Set_SubSort(bool subsort)
	{
		CurrentSubSort = subsort;
		// The up button shows when subsort is false and the down button shows when it is true.
		Sub_Sort_Up.gameObject.SetActive(!subsort);
		Sub_Sort_Down.gameObject.SetActive(subsort);
		if(Refresh_List != null)
		{
			Refresh_List();
		}
	}

	public List<MonsterInfo>	Get_Character_List()
	{
		// Uses only the main key; CurrentSubSort is not passed here.
		return UserDataManager.MonsterInfos.SortList(CurrentMainSort);
	}

	public List<ItemInfo>	Get_item_List()
	{
		return UserDataManager.ItemInfos.SortList(CurrentMainSort, CurrentSubSort);
	}

	public SORT_INDEX	Get_Sort_Index()
	{
		return CurrentMainSort;
	}
}
