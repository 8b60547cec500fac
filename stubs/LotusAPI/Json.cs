// Stand-in for the maker's LotusAPI JSON helpers (no registry serves them), over Newtonsoft.Json.
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace LotusAPI
{
	public class JsonSerializableAttribute : Attribute { }

	/// <summary>
	/// A member marked so is neither written nor read.
	/// </summary>
	public class JsonSkipAttribute : Attribute { }

	/// <summary>
	/// A JSON document; an empty one (new, or read from a missing or empty file) reads as null.
	/// </summary>
	public class Json
	{
		internal JToken Token { get; }

		public Json() { }
		internal Json(JToken token) { Token = token; }

		public static Json ReadFromFile(string path)
		{
			var text = File.Exists(path) ? File.ReadAllText(path) : "";
			return text.Trim() == "" ? new Json() : new Json(JToken.Parse(text));
		}
		public static void WriteToFile(string path, Json json) => File.WriteAllText(path, json.Token?.ToString(Formatting.Indented) ?? "");
	}

	public static class JsonUtils
	{
		static readonly Newtonsoft.Json.JsonSerializer Serializer = Newtonsoft.Json.JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new SkipResolver() });

		public static T Read<T>(Json json) => json?.Token == null ? default(T) : json.Token.ToObject<T>(Serializer);
		public static Json ToJson(object obj) => new Json(obj == null ? JValue.CreateNull() : JToken.FromObject(obj, Serializer));
		public static T Clone<T>(T obj) => Read<T>(ToJson(obj));

		class SkipResolver : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var prop = base.CreateProperty(member, memberSerialization);
				prop.Ignored |= member.IsDefined(typeof(JsonSkipAttribute), true);
				return prop;
			}
		}
	}
}
