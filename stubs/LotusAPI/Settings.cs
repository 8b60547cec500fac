// Stand-in for the maker's LotusAPI.Settings (no registry serves it): setting objects whose
// Property_ members are loaded from and saved to a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LotusAPI.Settings
{
	public enum WriteProtectionType
	{
		NoOne,
		UserView,
		UserLogOn,
	}

	public abstract class PropertyBase
	{
		internal abstract object ObjValue { get; set; }
		internal abstract Type ValueType { get; }
		public string DisplayName { get; internal set; }
		public string Description { get; internal set; }
	}

	public class Property_<T> : PropertyBase
	{
		public T Value { get; set; }
		internal override object ObjValue { get => Value; set => Value = (T)value; }
		internal override Type ValueType => typeof(T);

		public Property_(T value, WriteProtectionType protection, string displayName, string description, string category, bool browsable, bool readOnly)
		{
			Value = value;
			DisplayName = displayName;
			Description = description;
		}
		public Property_(T value, Type editorType, WriteProtectionType protection, string displayName, string description, string category, bool browsable, bool readOnly)
			: this(value, protection, displayName, description, category, browsable, readOnly) { }

		public static implicit operator T(Property_<T> p) => p.Value;
		public override string ToString() => Value?.ToString() ?? "";
	}

	public class JsonSerializer
	{
		public string FilePath { get; }
		public JsonSerializer(string path) { FilePath = path; }
	}

	public class SettingObject
	{
		JsonSerializer _serializer = null;

		/// <summary>
		/// Assigning it loads the stored values; where the file is missing it is written with the
		/// current values.
		/// </summary>
		public JsonSerializer Serializer
		{
			get => _serializer;
			set
			{
				_serializer = value;
				var stored = Json.ReadFromFile(value.FilePath).Token as JObject;
				if (stored == null)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(value.FilePath));
					Json.WriteToFile(value.FilePath, new Json(new JObject(Properties.Select(x => new JProperty(x.Key, JToken.FromObject(x.Value.ObjValue))))));
					return;
				}
				foreach (var p in Properties.Where(x => stored[x.Key] != null))
					p.Value.ObjValue = stored[p.Key].ToObject(p.Value.ValueType);
			}
		}

		IEnumerable<KeyValuePair<string, PropertyBase>> Properties => GetType().GetProperties()
			.Where(x => typeof(PropertyBase).IsAssignableFrom(x.PropertyType))
			.Select(x => new KeyValuePair<string, PropertyBase>(x.Name, (PropertyBase)x.GetValue(this)));

		/// <summary>
		/// Reads the display names and descriptions from the file, adds the properties it lacks,
		/// and writes it back.
		/// </summary>
		public void Localize(string path)
		{
			var info = TypeUtils.Complete(TypeUtils.ReadInfo(path), Properties.Select(x => x.Key));
			foreach (var p in Properties)
			{
				p.Value.DisplayName = info[p.Key].DisplayName;
				p.Value.Description = info[p.Key].Description;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			TypeUtils.WriteInfo(path, info);
		}
	}
}
