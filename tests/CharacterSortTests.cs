/*
 * Drives the Character_Sort bar for character, item and locale lists. Set_Option resets the label
 * and buttons and calls back, and Click_Sort opens the sorting popup. Choosing in the popup
 * relabels the bar, and Set_SubSort flips the direction. The sorted lists read from
 * UserDataManager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterSortTests : GameTest
{
	readonly Character_Sort sort;
	readonly Text label;
	readonly Button up, down;

	public CharacterSortTests()
	{
		sort = Make<Character_Sort>();
		Set(sort, "Lb_Sort", label = Make<Text>());
		Set(sort, "Sub_Sort_Up", up = Make<Button>());
		Set(sort, "Sub_Sort_Down", down = Make<Button>());
		Make<ResourceManager>();
		// Registered so that Click_Sort can load the sorting dialog by this path through
		// ResourceManager.
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_dlg_sorting.prefab", () => new GameObject("s"));
	}

	/// <summary>
	/// Returns the first UIPopUp in the scene after the click, which the tests treat as the sorting
	/// dialog.
	/// </summary>
	UIPopUp ClickSort()
	{
		sort.Click_Sort();
		return Object.FindObjectOfType<UIPopUp>();
	}

	[Fact]
	public void OptionsPopupAndSortedLists()
	{
		UserDataManager.MonsterInfos = new MonsterInfos();
		UserDataManager.ItemInfos = new ItemInfos();
		foreach (int a in new[] { 5, 2, 9 })
		{
			UserDataManager.MonsterInfos.List.Add(new MonsterInfo { Attack = a });
			UserDataManager.ItemInfos.Add(new ItemInfo((ulong)a, 1001, 0, a, 0, 0, 0, 0, 0));
		}
		int n = 0;
		foreach (var (type, title) in new[] { (Character_Sort.ListType.Character, "Sort Characters"), (Character_Sort.ListType.Item, "Sort Equipment") })
		{
			n = 0;
			// Each Set_Option shows "Get Time", shows only the down button and calls the callback
			// once. n is reset for each list type, so both passes expect the same counts.
			sort.Set_Option(type, () => n++);
			Assert.Equal("Get Time", label.text);
			Assert.False(up.gameObject.activeSelf);
			Assert.True(down.gameObject.activeSelf);
			Assert.Equal(1, n);
			var p = ClickSort();
			Assert.Equal(title, p.Param[2]);
			// Choosing option 1 closes the popup, so its Unity null check turns false. It also
			// sets the label to ATTACK and calls the callback a second time.
			p.OnClickSort(1);
			Assert.False(p);
			Assert.Equal("ATTACK", label.text);
			Assert.Equal(2, n);
		}
		// With the down button showing, characters come back by ascending attack (2, 5, 9) and
		// items by descending attack (9, 5, 2).
		Assert.Equal(new[] { 2, 5, 9 }, sort.Get_Character_List().Select(m => m.Attack));
		Assert.Equal(new[] { 9, 5, 2 }, sort.Get_item_List().Select(i => i.Attack.Value));
		// Set_SubSort(false) swaps the visible buttons, fires the callback a third time and
		// reverses the item order.
		sort.Set_SubSort(false);
		Assert.True(up.gameObject.activeSelf);
		Assert.False(down.gameObject.activeSelf);
		Assert.Equal(3, n);
		Assert.Equal(new[] { 2, 5, 9 }, sort.Get_item_List().Select(i => i.Attack.Value));
	}

	[Fact]
	public void LocaleOptionFollowsLanguage()
	{
		// Korean gives the same "JAPAN" label as Japanese, and English gives "ENGLISH".
		foreach (var (lang, text) in new[] { (SystemLanguage.Japanese, "JAPAN"), (SystemLanguage.Korean, "JAPAN"), (SystemLanguage.English, "ENGLISH") })
		{
			UserDataManager.GameConfigData.Language = lang;
			sort.Set_Option(Character_Sort.ListType.Locale, null);
			Assert.Equal(text, label.text);
		}
		var p = ClickSort();
		// Param[1] and Param[2] carry the current sort index and the dialog title. Param[0] is not
		// checked.
		Assert.Equal(new object[] { SORT_INDEX.ATTACK, "Language" }, p.Param.Skip(1));
	}
}
