// Stand-in for the Unity engine's services that the game calls: Time, Debug, Screen, Application,
// Camera, Physics, Resources (blank placeholders: the art, fonts and sounds are not in the project),
// audio (plays nothing), PlayerPrefs (kept in a file), Texture2D, Sprite and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int width => 640;
		public static int height => 1136;
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese,
		Russian, Spanish, Thai, Turkish, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static string temporaryCachePath => Directory.CreateDirectory(Host.CachePath).FullName;

		// Follows the current UI culture.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (culture.TwoLetterISOLanguageName == "zh")
					return culture.Name is "zh-TW" or "zh-HK" or "zh-MO" || culture.Name.StartsWith("zh-Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				return Enum.TryParse(CultureInfo.GetCultureInfo(culture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;

		public static Camera main => GameObject.all.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public static class Physics
	{
		public static Vector3 gravity;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeFieldAttribute : Attribute { }

	public static class Resources
	{
		// A blank placeholder named by its path.
		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	// Plays nothing: keeps its fields, and its calls return.
	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		public bool loop;
		public float volume = 1f;
		public AudioClip clip;

		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void PlayDelayed(float delay) { }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect };
		}
	}

	public enum TextureFormat { RGB24, RGBA32 }

	// Decodes and encodes real images; pixels are kept as RGBA.
	public class Texture2D : Object
	{
		private byte[] pixels;

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public bool LoadImage(byte[] data)
		{
			ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			width = image.Width;
			height = image.Height;
			pixels = image.Data;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			using MemoryStream stream = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}

		public byte[] EncodeToJPG()
		{
			using MemoryStream stream = new MemoryStream();
			new ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
			return stream.ToArray();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A real HTTP GET through HttpClient, which honours the http_proxy setting.
	public class WWW : IDisposable
	{
		private readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task<byte[]> download;

		public WWW(string url)
		{
			download = client.GetByteArrayAsync(url);
		}

		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];

		// Null while the request is running or when it succeeded.
		public string error => !download.IsCompleted || download.IsCompletedSuccessfully ? null
			: download.Exception?.GetBaseException().Message ?? "Request timed out";

		public string text => System.Text.Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(bytes);
				return texture;
			}
		}

		internal void Finish()
		{
			((IAsyncResult)download).AsyncWaitHandle.WaitOne();
		}

		public void Dispose()
		{
			client.Dispose();
		}
	}

	// Keeps its keys in the file that Host.PrefsFile names, so a restart keeps them.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		private static Dictionary<string, string> Values => values ??= File.Exists(Host.PrefsFile)
			? File.ReadAllLines(Host.PrefsFile).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.PrefsFile)));
			File.WriteAllLines(Host.PrefsFile, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
