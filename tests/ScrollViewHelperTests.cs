/*
 * Checks that ScrollViewHelper parents added items under its content transform, stacks active
 * items downward, sizes the content to fit, and destroys items when they are removed or cleared.
 */
using UnityEngine;
using Xunit;

public class ScrollViewHelperTests : GameTest
{
	/// <summary>
	/// Builds a list item on a RectTransform so its size can be set through sizeDelta.
	/// </summary>
	static BaseListItem Item(float w, float h)
	{
		var i = new GameObject("i", typeof(RectTransform)).AddComponent<BaseListItem>();
		i.RectTransform.sizeDelta = new Vector2(w, h);
		return i;
	}

	[Fact]
	public void StacksActiveItemsAndReleases()
	{
		Make<ResourceManager>();
		var s = Make<ScrollViewHelper>();
		var c = (RectTransform)new GameObject("c", typeof(RectTransform)).transform;
		Set(s, "_content", c);
		BaseListItem a = Item(20, 40), b = Item(40, 20);
		a.SubItems.Add(Item(10, 60));
		s.AddItem(a);
		s.AddItem(b);
		Assert.Same(c, a.transform.parent);
		Assert.Same(c, b.transform.parent);
		s.CalcurateContentSize();
		Assert.Equal(new Vector2(40, 210), c.sizeDelta);
		// Own height 40, 100 with sub items: h moves by 40 + 100 - 10 (= 130) over the first item.
		Assert.Equal(new Vector3(20, -35, 0), a.transform.localPosition);
		Assert.Equal(new Vector3(20, -145, 0), b.transform.localPosition);
		// Hiding the first item drops it from the layout, so b moves up to the top.
		s.SetActiveItem(0, false);
		s.CalcurateContentSize();
		Assert.Equal(new Vector2(40, 35), c.sizeDelta);
		Assert.Equal(new Vector3(20, -15, 0), b.transform.localPosition);
		Assert.Same(a, s.RemoveItem(0));
		Assert.False(a);
		Assert.Null(s.RemoveItem(1));
		Assert.Same(b, s.GetItem(0));
		s.Clear();
		Assert.False(b);
		Assert.Equal(0, c.childCount);
	}
}
