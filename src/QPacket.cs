using System.Collections.Generic;

namespace SRNetwork
{
	/// <summary>
	/// A request to one server page: the page name and its form fields.
	/// </summary>
	public class QPacket
	{
		public string PageName { get; private set; }
		public PACKET_TYPE Type { get; private set; }
		public Dictionary<string, string> Params = new Dictionary<string, string>();
		/// <summary>
		/// When set, a failed request tells the user through a confirm popup.
		/// </summary>
		public bool open_popup = true;

		public QPacket(string pageName, PACKET_TYPE type)
		{
			PageName = pageName;
			Type = type;
		}

		public void InsertParam(string key, string value)
		{
			Params[key] = value;
		}
	}
}
