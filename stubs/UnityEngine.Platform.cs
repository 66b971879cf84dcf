// Stand-in for Unity's assets, settings, platform, input, audio and download parts (not Unity itself):
// only what the game's scripts call; the settable statics are host-facing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect, name = texture.name };
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads &lt;dataPath&gt;/Resources/&lt;name&gt;.bytes; null when there is none.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(Application.dataPath, "Resources", path + ".bytes");
			return File.Exists(file) ? new TextAsset { name = path, bytes = File.ReadAllBytes(file) } : null;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string persistentDataPath = "data";
		public static string dataPath = "Assets";
		public static string version = "1.0";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Host-facing: set once Quit was called.</summary>
		public static bool hasQuit;

		/// <summary>
		/// Prints the address instead of opening it, as Unity does in the browser or store.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>
		/// Prints a line, sets hasQuit and returns, so the program runs on until its loop checks
		/// the flag. In Unity a built player closes.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			hasQuit = true;
		}
	}

	/// <summary>Kept in a file under persistentDataPath, so that values survive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		internal static void Reload() => values = null;

		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string s) && int.TryParse(s, out int i) ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") =>
			Values.TryGetValue(key, out string s) ? s : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		/// <summary>
		/// Rewrites the whole file on every set, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save or the player quits.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static KeyCode pressed, down;

		public static bool GetKeyDown(KeyCode key) => key == down;

		/// <summary>Host-facing: the key is down during the next frame only.</summary>
		public static void Press(KeyCode key) => pressed = key;

		internal static void BeginFrame() { down = pressed; pressed = KeyCode.None; }

		internal static void EndFrame() => down = KeyCode.None;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1080 by 1920, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine("Sound: " + gameObject.name);
	}

	/// <summary>Downloads file:// and http(s):// addresses for real, at once.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public string text { get; } = "";
		public string error { get; }
		public Texture2D texture { get; }

		public WWW(string url)
		{
			try
			{
				byte[] data = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath)
					: url.StartsWith("http") ? client.GetByteArrayAsync(url).Result
					: throw new ArgumentException("unsupported address '" + url + "'");
				text = Encoding.UTF8.GetString(data);
				texture = new Texture2D(0, 0) { name = Path.GetFileName(url) };
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
