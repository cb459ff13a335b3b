using System;
using UnityEngine;

public static class Util
{
	/// <summary>
	/// Calls the action unless it is null.
	/// </summary>
	public static void Invoke(Action action)
	{
		if (action != null)
			action();
	}

	public static string Dial_Locale(LOCALE_INDEX index)
	{
		return Singletone<LocaleDataManager>.Instance.GetFirstString(LOCALE_DATA.dial_locale, index);
	}

	public static void QuitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// 1 is on; any other value is off.
	/// </summary>
	public static bool IntToBool(int value)
	{
		return value == 1;
	}

	public static int BoolToInt(bool value)
	{
		return value ? 1 : 0;
	}

	public static string Get_ImgPath(IMG_PATH_TYPE type, string name)
	{
		switch (type)
		{
			case IMG_PATH_TYPE.FIELDLEVEL_IMG:
				return "Image/InGame/FieldLevel/" + name + ".png";
		}
		return "Image/" + name + ".png";
	}

	public static string Get_Prefab_Path(string name)
	{
		return "Prefab/UI/" + name + ".prefab";
	}

	/// <summary>
	/// A sprite over the whole texture at path, or null when there is no such texture.
	/// </summary>
	public static Sprite LoadTextureToSprite(string path)
	{
		Texture2D texture = Resources.Load(path) as Texture2D;
		if (texture == null)
			return null;
		return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	public static Sprite spriteReSize(Sprite sprite, Rect rect, Vector2 pivot)
	{
		return Sprite.Create(sprite.texture, rect, pivot);
	}

	/// <summary>
	/// Parents child under parent with an identity local transform.
	/// </summary>
	public static void LinkTransform(Transform parent, Transform child)
	{
		child.parent = parent;
		child.localPosition = Vector3.zero;
		child.localRotation = Quaternion.identity;
		child.localScale = Vector3.one;
	}
}
