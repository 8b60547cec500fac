// Stand-in for the maker's LotusAPI core library (no registry serves it): the logger, the
// application name, the dialogs and the per-language type info the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace LotusAPI
{
	public static class Logger
	{
		static void Write(string level, string msg) => Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{level}] {msg}");
		public static void Info(string msg) => Write("INFO", msg);
		public static void Debug(string msg) => Write("DEBUG", msg);
		public static void Error(string msg) => Write("ERROR", msg);
	}

	public static class Registry
	{
		public static void SetApplicationName(string name) => Logger.Info("Application: " + name);
	}

	public static class DialogUtils
	{
		/// <summary>
		/// Set by tests only: answers every dialog in place of the user. It gets the dialog's text
		/// and returns the button pressed ("OK", "Yes", "No", "Cancel") or the path picked ("" for
		/// none).
		/// </summary>
		public static Func<string, string> TestAnswer = null;

		static string Show(string text, Func<string> dialog)
		{
			Logger.Info("[Dialog] " + text);
			return TestAnswer != null ? TestAnswer(text) : dialog();
		}
		public static void ShowErrMsg(string msg) => Show(msg, () => MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error).ToString());
		public static void ShowInfoMsg(string msg) => Show(msg, () => MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information).ToString());
		public static bool AskForConfirmation(string msg) => Show(msg, () => MessageBox.Show(msg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString()) == "Yes";
		/// <summary>
		/// Stands in for the sign-in: a plain OK/Cancel question.
		/// </summary>
		public static bool AskForPermission()
		{
			const string msg = "This action needs permission. Continue?";
			return Show(msg, () => MessageBox.Show(msg, "Permission", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning).ToString()) == "OK";
		}
		public static string ShowOpenImageFileDialog(string title) => Show(title, () =>
		{
			using (var dlg = new OpenFileDialog { Title = title, Filter = "Image files|*.png;*.bmp;*.jpg;*.jpeg|All files|*.*" })
				return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
		});
		internal static string ShowFolderDialog(string title) => Show(title, () =>
		{
			using (var dlg = new FolderBrowserDialog { Description = title })
				return dlg.ShowDialog() == DialogResult.OK ? dlg.SelectedPath : "";
		});
	}

	/// <summary>
	/// Per-language type info: one JSON file per type in the language folder, mapping each
	/// property to its display name and description.
	/// </summary>
	public static class TypeUtils
	{
		public class PropertyText
		{
			public string DisplayName { get; set; } = "";
			public string Description { get; set; } = "";
		}

		static string _dir = "";
		static Dictionary<string, Dictionary<string, PropertyText>> _loaded = new Dictionary<string, Dictionary<string, PropertyText>>();
		static Dictionary<string, Dictionary<string, PropertyText>> _used = new Dictionary<string, Dictionary<string, PropertyText>>();

		public static void LoadTypeInfo(string dir)
		{
			_dir = dir;
			_loaded.Clear();
			_used.Clear();
			if (Directory.Exists(dir))
				foreach (var file in Directory.GetFiles(dir, "*.json"))
					_loaded[Path.GetFileNameWithoutExtension(file)] = ReadInfo(file);
		}
		public static string GetCurrentTypeInfoFilePath(string name) => _dir + "/" + name + ".json";
		public static void SetPropertyInfo(Type type)
		{
			_loaded.TryGetValue(type.Name, out var info);
			info = _used[type.Name] = Complete(info, type.GetProperties().Select(x => x.Name));
			TypeDescriptor.AddProvider(new LocalizedTypeProvider(type, info), type);
		}
		public static void SaveTypeInfo(string dir)
		{
			Directory.CreateDirectory(dir);
			foreach (var kv in _used)
				WriteInfo(dir + "/" + kv.Key + ".json", kv.Value);
		}

		internal static Dictionary<string, PropertyText> ReadInfo(string path) => JsonUtils.Read<Dictionary<string, PropertyText>>(Json.ReadFromFile(path));
		internal static void WriteInfo(string path, Dictionary<string, PropertyText> info) => Json.WriteToFile(path, JsonUtils.ToJson(info));
		/// <summary>
		/// Keeps the stored texts and adds every property missing from them, named as in code.
		/// </summary>
		internal static Dictionary<string, PropertyText> Complete(Dictionary<string, PropertyText> info, IEnumerable<string> names)
		{
			info = info ?? new Dictionary<string, PropertyText>();
			foreach (var name in names.Where(x => !info.ContainsKey(x)))
				info[name] = new PropertyText { DisplayName = name };
			return info;
		}

		class LocalizedTypeProvider : TypeDescriptionProvider
		{
			readonly Dictionary<string, PropertyText> _info;
			public LocalizedTypeProvider(Type type, Dictionary<string, PropertyText> info) : base(TypeDescriptor.GetProvider(type)) { _info = info; }
			public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) => new LocalizedTypeDescriptor(base.GetTypeDescriptor(objectType, instance), _info);
		}

		class LocalizedTypeDescriptor : CustomTypeDescriptor
		{
			readonly Dictionary<string, PropertyText> _info;
			public LocalizedTypeDescriptor(ICustomTypeDescriptor parent, Dictionary<string, PropertyText> info) : base(parent) { _info = info; }
			public override PropertyDescriptorCollection GetProperties() => Localize(base.GetProperties());
			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => Localize(base.GetProperties(attributes));
			PropertyDescriptorCollection Localize(PropertyDescriptorCollection props) => new PropertyDescriptorCollection(props.Cast<PropertyDescriptor>()
				.Select(x => _info.TryGetValue(x.Name, out var text) ? new LocalizedPropertyDescriptor(x, text) : x).ToArray());
		}

		class LocalizedPropertyDescriptor : PropertyDescriptor
		{
			readonly PropertyDescriptor _inner;
			readonly PropertyText _text;
			public LocalizedPropertyDescriptor(PropertyDescriptor inner, PropertyText text) : base(inner) { _inner = inner; _text = text; }
			public override string DisplayName => _text.DisplayName;
			public override string Description => _text.Description;
			public override Type ComponentType => _inner.ComponentType;
			public override bool IsReadOnly => _inner.IsReadOnly;
			public override Type PropertyType => _inner.PropertyType;
			public override bool CanResetValue(object component) => _inner.CanResetValue(component);
			public override object GetValue(object component) => _inner.GetValue(component);
			public override void ResetValue(object component) => _inner.ResetValue(component);
			public override void SetValue(object component, object value) => _inner.SetValue(component, value);
			public override bool ShouldSerializeValue(object component) => _inner.ShouldSerializeValue(component);
		}
	}
}

// Imported by the program, with nothing of them used.
namespace LotusAPI.Unit { }
namespace LotusAPI.Design { }
namespace LotusAPI.Data.Database.MSSQL { }
namespace LotusAPI.Controls.Viewers { }
