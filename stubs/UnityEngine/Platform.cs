// Stands in for UnityEngine's device and service classes: Application, Screen, Debug, PlayerPrefs, JsonUtility, Resources and Ping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
		French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish,
		Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static string identifier { get; set; }
		public static RuntimePlatform platform { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		static Application() => Reset();
		/// <summary>
		/// Quit only sets Host.QuitCalled in this stub, whereas Unity closes the running player, so
		/// tests can check the call and keep running.
		/// </summary>
		public static void Quit() => Host.QuitCalled = true;
		internal static void Reset()
		{
			identifier = "com.DefaultCompany.Game";
			platform = RuntimePlatform.LinuxPlayer;
			systemLanguage = SystemLanguage.English;
		}
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		static Screen() => Reset();
		internal static void Reset()
		{
			width = 1920;
			height = 1080;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
		/// <summary>
		/// Save does nothing in this stub and the prefs live only in the static dictionary for the
		/// process, whereas Unity writes them to persistent storage.
		/// </summary>
		public static void Save() { }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = Options(false), pretty = Options(true);

		static JsonSerializerOptions Options(bool indented) => new JsonSerializerOptions
		{
			IncludeFields = true,
			WriteIndented = indented,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver
			{
				Modifiers =
				{
					info =>
					{
						foreach (JsonPropertyInfo p in info.Properties.ToArray())
							if (!(p.AttributeProvider is FieldInfo f) || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType))
								info.Properties.Remove(p);
					}
				}
			}
		};

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
		public static object FromJson(string json, Type type) => JsonSerializer.Deserialize(json, type, options);
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Asking for a plain Object loads a TextAsset in this stub, whereas Unity returns
			// whatever asset lies at the path.
			Type type = systemTypeInstance == typeof(Object) ? typeof(TextAsset) : systemTypeInstance;
			if (loaded.TryGetValue((path, type), out Object found)) return found;
			// GameObject and Component types always give null in this stub, unlike Unity, which
			// loads prefabs from Resources.
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return null;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir)
				? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name || Path.GetFileName(f) == name)
				: null;
			if (file == null) return null;
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(name);
			if (asset is TextAsset text) text.text = File.ReadAllText(file);
			return loaded[(path, type)] = asset;
		}

		internal static void Reset() => loaded.Clear();
	}

	public sealed class Ping
	{
		readonly Task<PingReply> reply;
		public Ping(string address)
		{
			ip = address;
			try { reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 2000); }
			catch (Exception) { }
		}
		public string ip { get; }
		public bool isDone => reply == null || reply.IsCompleted;
		public int time => reply != null && reply.IsCompletedSuccessfully && reply.Result.Status == IPStatus.Success ? (int)reply.Result.RoundtripTime : -1;
	}
}
