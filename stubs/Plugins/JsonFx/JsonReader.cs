// Stand-in for JsonFx 1.x JsonFx.Json.JsonReader: reads JSON into typed objects (public fields and properties,
// arrays, List<>, enums by name or number); members of type object (also Dictionary<string, object> values) get
// Dictionary<string, object>, object[] and numbers, as JsonFx gives them. Parsing through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
	public class JsonReader
	{
		// Shared with JsonWriter: enums by name, members of type object as plain dictionaries and arrays.
		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Converters = { new StringEnumConverter(), new PlainObjectConverter() },
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		};

		public static T Deserialize<T>(string value)
		{
			if (string.IsNullOrEmpty(value))
				return default(T);
			return JsonConvert.DeserializeObject<T>(value, Settings);
		}

		private static object ToPlain(JToken t)
		{
			switch (t.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JProperty p in ((JObject)t).Properties())
						d[p.Name] = ToPlain(p.Value);
					return d;
				case JTokenType.Array:
					List<object> l = new List<object>();
					foreach (JToken e in (JArray)t)
						l.Add(ToPlain(e));
					return l.ToArray();
				case JTokenType.Integer:
					long n = (long)t;
					return n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
				default:
					return ((JValue)t).Value;
			}
		}

		private class PlainObjectConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return objectType == typeof(object);
			}

			public override bool CanWrite { get { return false; } }

			public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				return ToPlain(JToken.Load(reader));
			}

			public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
			{
				JToken.FromObject(value).WriteTo(writer);
			}
		}
	}
}
