using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using SRNetwork;
using UnityEngine;

/// <summary>
/// Sends packets to the game server: the form goes to the server address plus the page name, the JSON
/// reply is read into the class named after the page, and the callback gets it on a later frame.
/// </summary>
public class TestServer : SingletoneMonobehaviour<TestServer>
{
	/// <summary>
	/// Until the start-up info has arrived, this setting, where set, replaces the built-in address.
	/// </summary>
	public const string SERVER_URL_SETTING = "GAME_SERVER_URL";

	class Reply
	{
		public QPacket Packet;
		public Action<object[]> Callback;
		public object Data;
		public string Error;
	}

	List<Reply> mReplies = new List<Reply>();

	/// <summary>
	/// Told of each failed request that opens no popup, so that its sender can answer the failure.
	/// </summary>
	public event Action<QPacket> OnFailWithoutPopup;

	string GetServerUrl()
	{
		string url = Environment.GetEnvironmentVariable(SERVER_URL_SETTING);
		if (AppInitialize.isLoadSuccess || string.IsNullOrEmpty(url))
			return AppInitialize.Instance.gameServerUrl;
		return url;
	}

	public void Send(QPacket packet, Action<object[]> callback, bool isWait)
	{
		string url = GetServerUrl() + packet.PageName;
		ThreadPool.QueueUserWorkItem(_ =>
		{
			Reply reply = new Reply { Packet = packet, Callback = callback };
			try
			{
				NameValueCollection form = new NameValueCollection();
				foreach (var param in packet.Params)
					form.Add(param.Key, param.Value);
				using (WebClient client = new WebClient())
				{
					string json = Encoding.UTF8.GetString(client.UploadValues(url, "POST", form));
					Type type = Type.GetType(packet.PageName) ?? Type.GetType("SRNetwork." + packet.PageName);
					reply.Data = type == null ? json : JsonConvert.DeserializeObject(json, type);
				}
			}
			catch (Exception e)
			{
				reply.Error = e.Message;
			}
			lock (mReplies)
				mReplies.Add(reply);
		});
	}

	void Update()
	{
		Reply[] replies;
		lock (mReplies)
		{
			replies = mReplies.ToArray();
			mReplies.Clear();
		}
		foreach (Reply reply in replies)
		{
			if (reply.Error != null)
			{
				Debug.LogError("TestServer: " + reply.Packet.PageName + " failed: " + reply.Error);
				if (reply.Packet.open_popup)
					SingletoneMonobehaviour<UIManager>.Instance.OpenConfirmPopUp(Util.Dial_Locale(LOCALE_INDEX.notice), reply.Error,
						(popupId, answer) => SingletoneMonobehaviour<UIManager>.Instance.ClosePopUp(popupId));
				else if (OnFailWithoutPopup != null)
					OnFailWithoutPopup(reply.Packet);
			}
			else if (reply.Callback != null)
			{
				reply.Callback(new object[] { reply.Data });
			}
		}
	}
}
