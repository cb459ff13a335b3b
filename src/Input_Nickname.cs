/*
 * Shows a nickname input view when opened and handles its OK button press.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Input_Nickname : MonoBehaviour 
{
	[SerializeField]
	private Text Input_Text;
	
	public void Open()
	{
		base.gameObject.SetActive(true);
	}

	public void OnButtonOK()
	{
		var guid = System.Guid.NewGuid().ToString();
	}
}
