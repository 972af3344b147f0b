// Stand-in for the Unity player's host side: runs the frames (Start, FixedUpdate, Update,
// coroutines, end-of-frame destroys) in game time, clicks a button, sends pause and resume,
// and prints the screen. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public bool download;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> destroyLater = new List<Object>();
		private static List<Routine> routines = new List<Routine>();
		private static int frameCount;
		private static float fixedTime;

		// Settings: the PlayerPrefs file and Application.temporaryCachePath.
		public static string PrefsFile = Environment.GetEnvironmentVariable("UNITY_PREFS_FILE")
			?? Path.Combine(Path.GetTempPath(), "unity-standin", "prefs.txt");
		public static string CachePath = Environment.GetEnvironmentVariable("UNITY_CACHE_PATH")
			?? Path.Combine(Path.GetTempPath(), "unity-standin", "cache");

		// Empties the scene and the clock, and reads the prefs file again.
		public static void Reset()
		{
			GameObject.all.Clear();
			behaviours.Clear();
			destroyLater.Clear();
			routines.Clear();
			frameCount = 0;
			fixedTime = 0;
			Time.time = 0;
			PlayerPrefs.values = null;
			Social.Active = null;
		}

		public static void Frame()
		{
			float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.time += dt;
			StartAll();
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running()) mb.Call("FixedUpdate");
			}
			Time.deltaTime = dt;
			StartAll();
			foreach (MonoBehaviour mb in Running()) mb.Call("Update");
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
			Routine next;
			while ((next = routines.Find(r => r.download || (r.frame < frameCount && r.until <= Time.time))) != null) Step(next);
			foreach (Object obj in destroyLater.ToArray()) Object.DestroyImmediate(obj);
			destroyLater.Clear();
			behaviours.RemoveAll(mb => !mb);
			frameCount++;
		}

		// Runs frames for the given seconds of game time.
		public static void Wait(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end;) Frame();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds game time, and a
		// WWW its download (the frame waits for it, and the coroutine goes on in the same frame).
		private static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frameCount;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			(r.body.Current as WWW)?.Finish();
			r.download = r.body.Current is WWW;
		}

		private static void StartAll()
		{
			List<MonoBehaviour> pending;
			while ((pending = Running(false)).Count > 0)
				foreach (MonoBehaviour mb in pending)
				{
					mb.started = true;
					mb.Call("Start");
				}
		}

		private static List<MonoBehaviour> Running(bool started = true)
		{
			return behaviours.Where(mb => mb && mb.started == started && mb.isActiveAndEnabled).ToList();
		}

		// Sends OnApplicationPause to every behaviour, then runs a frame.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Running()) mb.Call("OnApplicationPause", paused);
			Frame();
		}

		// The first active clickable object that matches the label (its name, its sprite's name, or
		// the text of a Text on or under it), optionally under a named root: "InfoView bt_close".
		public static GameObject Find(string label)
		{
			string[] words = label.Split(' ', 2);
			string root = words.Length == 2 && GameObject.all.Any(go => go.transform.parent == null && go.name == words[0]) ? words[0] : null;
			if (root != null) label = words[1];
			return GameObject.all.FirstOrDefault(go => go.activeInHierarchy
				&& (go.GetComponent<Button>() != null || go.GetComponent<IPointerDownHandler>() != null)
				&& (root == null || Root(go).name == root)
				&& (go.name == label || SpriteName(go) == label || Texts(go.transform).Any(t => t.text == label)));
		}

		// Delivers pointer down and up, then onClick when the button is interactable; runs a frame.
		public static void Click(string label)
		{
			GameObject go = Find(label);
			if (go == null)
			{
				Console.WriteLine("no button: " + label);
				return;
			}
			PointerEventData data = new PointerEventData();
			foreach (Component c in go.components.ToArray())
				(c as IPointerDownHandler)?.OnPointerDown(data);
			foreach (Component c in go.components.ToArray())
				(c as IPointerUpHandler)?.OnPointerUp(data);
			Button button = go.GetComponent<Button>();
			if (button && button.isActiveAndEnabled && button.interactable) button.onClick.Invoke();
			Frame();
		}

		// Each root on screen (at x = 0) with its enabled texts and its buttons by label.
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in GameObject.all.Where(go => go.transform.parent == null && go.activeSelf && go.transform.localPosition.x == 0))
			{
				StringBuilder lines = new StringBuilder();
				List(root.transform, lines);
				if (lines.Length > 0) sb.Append(root.name).Append('\n').Append(lines);
			}
			return sb.ToString();
		}

		private static void List(Transform t, StringBuilder lines)
		{
			if (!t.gameObject.activeSelf) return;
			Text text = t.GetComponent<Text>();
			if (text && text.enabled) lines.Append("  \"").Append(text.text).Append("\"\n");
			Button button = t.GetComponent<Button>();
			if (button)
				lines.Append("  [").Append(t.name != "New Game Object" ? t.name : SpriteName(t.gameObject))
					.Append(button.interactable ? "]\n" : "] (off)\n");
			foreach (Transform child in t.children) List(child, lines);
		}

		// Runs one command of the example: click [Root] <label>, wait <seconds>, show, pause,
		// resume; false for quit.
		public static bool Command(string line)
		{
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
				case "click": Click(words.Length > 1 ? words[1] : ""); break;
				case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "show": Console.Write(Show()); break;
				case "pause": Pause(true); break;
				case "resume": Pause(false); break;
				case "quit": return false;
				case "": break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			return true;
		}

		private static GameObject Root(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		private static string SpriteName(GameObject go)
		{
			Image image = go.GetComponent<Image>();
			return image?.sprite?.name?.Split('/').Last();
		}

		private static IEnumerable<Text> Texts(Transform t)
		{
			return t.children.SelectMany(Texts).Prepend(t.GetComponent<Text>()).Where(text => text != null);
		}
	}
}
