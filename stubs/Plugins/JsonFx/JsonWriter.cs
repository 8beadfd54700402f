// Stand-in for JsonFx 1.x JsonFx.Json.JsonWriter: writes the public fields and properties of an object
// (enums by name, as JsonFx) as compact JSON, through Newtonsoft.Json.
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value, JsonReader.Settings);
		}
	}
}
