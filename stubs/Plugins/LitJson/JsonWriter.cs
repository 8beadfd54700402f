// Stand-in for LitJson's JsonWriter and IJsonWrapper, renamed UnityJson in this project (the rest of that copy,
// its delegates and enums, is in src eNum.cs), and their S-prefixed twins in namespace LitJson.
// Writes compact JSON into the caller's StringBuilder through Newtonsoft.Json.
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace UnityJson
{
	public interface IJsonWrapper
	{
	}

	public class JsonWriter
	{
		private readonly JsonTextWriter writer;

		public JsonWriter(StringBuilder sb)
		{
			writer = new JsonTextWriter(new StringWriter(sb, CultureInfo.InvariantCulture));
		}

		public void WriteObjectStart()
		{
			writer.WriteStartObject();
			writer.Flush();
		}

		public void WriteObjectEnd()
		{
			writer.WriteEndObject();
			writer.Flush();
		}

		public void WritePropertyName(string name)
		{
			writer.WritePropertyName(name);
			writer.Flush();
		}

		// LitJson has one overload per primitive; callers pass int, bool, string and boxed values.
		public void Write(object value)
		{
			writer.WriteValue(value);
			writer.Flush();
		}
	}
}

namespace LitJson
{
	public interface SIJsonWrapper : UnityJson.IJsonWrapper
	{
	}

	public class SJsonWriter : UnityJson.JsonWriter
	{
		public SJsonWriter(StringBuilder sb) : base(sb)
		{
		}
	}
}
