using System;
using UnityEngine;

/// <summary>
/// A frame of an item in a list, with the handlers of a click and of a press on it.
/// </summary>
public class BaseItemFrame : MonoBehaviour
{
	public Action<BaseItemFrame> Click_Event;
	public Action<BaseItemFrame> Press_Event;
}
