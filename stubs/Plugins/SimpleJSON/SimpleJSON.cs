// Stand-in for SimpleJSON (JSONNode, JSONArray, JSONClass, JSON.Parse), as the LINE game SDK hands it out
// (global namespace, LineManager has no using for it). Text is parsed by Newtonsoft.Json; values are kept
// as strings as SimpleJSON keeps them, and a missing key answers a node that compares equal to null.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONNode
{
	public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(); } }
	public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(); } }
	public virtual string Value { get { return ""; } }
	public virtual int Count { get { return 0; } }

	public int AsInt
	{
		get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
	}

	public double AsDouble
	{
		get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; }
	}

	public bool AsBool
	{
		get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
	}

	public JSONArray AsArray
	{
		get { return this as JSONArray; }
	}

	internal virtual void Write(StringBuilder sb)
	{
		sb.Append(Value == null ? "null" : JsonConvert.ToString(Value));
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	public static implicit operator JSONNode(string s)
	{
		return new JSONData(s);
	}

	public static implicit operator string(JSONNode d)
	{
		return d == null ? null : d.Value;
	}

	// A missing member (lazy creator) equals null, as in SimpleJSON.
	public static bool operator ==(JSONNode a, object b)
	{
		if (b == null && (object)a is JSONLazyCreator)
			return true;
		return ReferenceEquals(a, b);
	}

	public static bool operator !=(JSONNode a, object b)
	{
		return !(a == b);
	}

	public override bool Equals(object obj)
	{
		return ReferenceEquals(this, obj);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

public class JSONArray : JSONNode
{
	private readonly List<JSONNode> list = new List<JSONNode>();

	public override JSONNode this[int aIndex]
	{
		get { return aIndex < 0 || aIndex >= list.Count ? new JSONLazyCreator() : list[aIndex]; }
	}

	public override int Count { get { return list.Count; } }

	public void Add(JSONNode aItem)
	{
		list.Add(aItem);
	}

	internal override void Write(StringBuilder sb)
	{
		sb.Append('[');
		for (int i = 0; i < list.Count; i++)
		{
			if (i > 0)
				sb.Append(',');
			list[i].Write(sb);
		}
		sb.Append(']');
	}
}

public class JSONClass : JSONNode
{
	private readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

	public override JSONNode this[string aKey]
	{
		get { JSONNode n; return dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(); }
	}

	public override int Count { get { return dict.Count; } }

	internal void Set(string aKey, JSONNode aItem)
	{
		dict[aKey] = aItem;
	}

	internal override void Write(StringBuilder sb)
	{
		sb.Append('{');
		bool first = true;
		foreach (KeyValuePair<string, JSONNode> p in dict)
		{
			if (!first)
				sb.Append(',');
			first = false;
			sb.Append(JsonConvert.ToString(p.Key)).Append(':');
			p.Value.Write(sb);
		}
		sb.Append('}');
	}
}

public class JSONData : JSONNode
{
	private readonly string data;

	public JSONData(string aData)
	{
		data = aData;
	}

	public override string Value { get { return data; } }
}

// What an indexer answers for a member that is not there.
internal class JSONLazyCreator : JSONNode
{
}

public static class JSON
{
	public static JSONNode Parse(string aJSON)
	{
		return FromToken(JToken.Parse(aJSON));
	}

	private static JSONNode FromToken(JToken t)
	{
		switch (t.Type)
		{
			case JTokenType.Object:
				JSONClass c = new JSONClass();
				foreach (JProperty p in ((JObject)t).Properties())
					c.Set(p.Name, FromToken(p.Value));
				return c;
			case JTokenType.Array:
				JSONArray a = new JSONArray();
				foreach (JToken e in (JArray)t)
					a.Add(FromToken(e));
				return a;
			case JTokenType.Null:
				return new JSONData(null);
			case JTokenType.Boolean:
				return new JSONData((bool)t ? "true" : "false");
			default:
				return new JSONData(System.Convert.ToString(((JValue)t).Value, CultureInfo.InvariantCulture));
		}
	}
}
