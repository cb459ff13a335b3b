// Stand-in for the SimpleJSON library: the JSON text is written by Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public class JSONNode
	{
		internal JToken token;

		public static implicit operator JSONNode(string s) => new JSONNode { token = new JValue(s) };

		public override string ToString() => token.ToString(Formatting.None);
	}

	public class JSONClass : JSONNode
	{
		public JSONClass()
		{
			token = new JObject();
		}

		// A key added again replaces its value.
		public void Add(string aKey, JSONNode aItem) => ((JObject)token)[aKey] = aItem.token;
	}
}
