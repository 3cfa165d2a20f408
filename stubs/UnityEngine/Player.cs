// Stand-in for the Unity player: it holds the scene, runs frames of 0.02 s of game time only
// when told to, sends the lifecycle messages, runs coroutines and Invoke, and takes the typed
// lines of the text screen (show, click, press, release, drag, type, back, wait, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal int frame;
	}

	public static class Player
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static float time;
		internal static int frameCount;
		internal static bool escapeUp;

		/// <summary>The device's data folder: PlayerPrefs, save files and the device id live here.</summary>
		public static string DataFolder = Path.Combine(Path.GetTempPath(), "game-data");
		/// <summary>The picture that the album chooser hands back; null when the user cancels.</summary>
		public static string AlbumPicture;
		/// <summary>The device's screen, its natural landscape size.</summary>
		public static int ScreenWidth = 1280, ScreenHeight = 720;
		public static bool QuitRequested;
		/// <summary>Every line printed so far (toasts, alerts, sounds, banners, ...).</summary>
		public static readonly List<string> Printed = new List<string>();
		public static TextWriter Output = Console.Out;

		internal class Invocation { public MonoBehaviour owner; public string method; public float time; }

		public static void Print(string line) { Printed.Add(line); Output.WriteLine(line); }

		/// <summary>Empties the scene and the engine's state, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) MarkDestroyed(go);
			roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
			time = 0f; escapeUp = false; QuitRequested = false; Printed.Clear();
			PlayerPrefs.Load();
			Screen.width = ScreenWidth; Screen.height = ScreenHeight;
		}

		/// <summary>Loads a view file as the scene and wakes it.</summary>
		public static GameObject LoadScene(string viewFile)
		{
			GameObject root = View.Build(View.Parse(File.ReadAllLines(viewFile)), true);
			Awaken(root);
			return root;
		}

		internal static IEnumerable<GameObject> ActiveObjects()
		{
			var all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Walk(root.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all)
		{
			if (t.gameObject.destroyed || !t.gameObject.activeSelf) return;
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Walk(c, all);
		}

		/// <summary>Awake, once, for every component of the active objects under go.</summary>
		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy || !go.inScene) return;
			var list = new List<GameObject>();
			Walk(go.transform, list);
			// Only Awake is sent here: OnEnable, which Unity sends after Awake to each enabled
			// behaviour that becomes active, is never called.
			foreach (MonoBehaviour b in list.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				if (!b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake", null); }
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}

		internal static void Call(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			// An exception thrown by a message is rethrown with its own stack and leaves the rest
			// of the frame undone, whereas Unity logs it and goes on with the other scripts.
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			switch (co.waitFor)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds w: return !endOfFrame && time >= w.until;
				default: return !endOfFrame && co.frame < frameCount;
			}
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null;
			co.frame = frameCount;
			if (co.routine.MoveNext())
			{
				object y = co.routine.Current;
				if (y is WaitForSeconds w) w.until = time + w.seconds;
				co.waitFor = y;
				return;
			}
			coroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return ActiveObjects().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines and Invoke, end of frame, Destroy.</summary>
		public static void Frame()
		{
			// Each frame calls FixedUpdate exactly once, just before Update, whereas Unity runs it
			// zero or more times per frame on its own fixed-step clock; LateUpdate is never called
			// here, unlike Unity.
			frameCount++;
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.enabled && !b.destroyed) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Live()) if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in Live()) if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && b.started) Call(b, "Update", null);
			time += FrameTime;
			RunCoroutines(false);
			foreach (Invocation i in invokes.Where(i => i.time <= time).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method, null);
			}
			escapeUp = false;
			RunCoroutines(true);
			// Destroyed objects and components are only marked and unlinked: no OnDisable or
			// OnDestroy is sent, unlike Unity.
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !QuitRequested; n--) Frame();
		}

		static void Remove(Object o)
		{
			if (o is GameObject go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				MarkDestroyed(go);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) MarkDestroyed(t.gameObject);
		}

		/// <summary>The object at a path that starts at a root, as show prints it ("Name#2" is the third
		/// child of that name).</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			GameObject root = roots.FirstOrDefault(r => !r.destroyed && r.name == parts[0]);
			if (root == null) return null;
			Transform t = root.transform;
			foreach (string part in parts.Skip(1))
			{
				int hash = part.LastIndexOf('#');
				string name = hash < 0 ? part : part.Substring(0, hash);
				int nth = hash < 0 ? 0 : int.Parse(part.Substring(hash + 1));
				t = t.children.Where(c => !c.gameObject.destroyed && c.gameObject.name == name).Skip(nth).FirstOrDefault();
				if (t == null) return null;
			}
			return t.gameObject;
		}

		/// <summary>Carries out one typed line; false once the player has quit.</summary>
		public static bool Command(string line)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (verb)
			{
				case "": break;
				case "show": Output.Write(Show(rest)); break;
				case "click": Click(rest); Frame(); break;
				case "press": Message(rest, "OnPress", true); Frame(); break;
				case "release": Message(rest, "OnPress", false); Frame(); break;
				case "drag":
					// A finger's drag reaches the game as steps of at most one row (80), a frame each.
					int cut = rest.LastIndexOf(' ');
					float left = float.Parse(rest.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture);
					do
					{
						float step = Math.Max(-80f, Math.Min(80f, left));
						Message(rest.Substring(0, cut), "OnDrag", new Vector2(0f, step));
						Frame();
						left -= step;
					}
					while (left != 0f);
					break;
				case "type":
					int eq = rest.IndexOf(" = ");
					GameObject input = Require(rest.Substring(0, eq).Trim());
					if (input != null) input.GetComponent<UIInput>().value = rest.Substring(eq + 3);
					Frame();
					break;
				case "back": escapeUp = true; Frame(); break;
				case "wait": Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
				case "quit":
					foreach (GameObject go in ActiveObjects()) go.SendMessage("OnApplicationQuit");
					QuitRequested = true;
					break;
				default: Print("unknown command: " + verb); break;
			}
			return !QuitRequested;
		}

		static GameObject Require(string path)
		{
			GameObject go = Find(path);
			if (go == null || !go.activeInHierarchy) { Print("no such object: " + path); return null; }
			return go;
		}

		static void Message(string path, string message, object value)
		{
			GameObject go = Require(path);
			if (go == null) return;
			BoxCollider2D box = go.GetComponent<BoxCollider2D>();
			if (box != null && !box.enabled) return;
			go.SendMessage(message, value);
		}

		/// <summary>What a tap does: press, release, then OnClick, which runs a UIButton's onClick.</summary>
		public static void Click(string path)
		{
			if (Require(path) == null) return;
			Message(path, "OnPress", true);
			Message(path, "OnPress", false);
			Message(path, "OnClick", null);
		}

		/// <summary>The active objects under path (all roots when none), with what each shows.</summary>
		public static string Show(string path = "")
		{
			var sb = new StringBuilder();
			if (path == "") foreach (GameObject r in roots.ToArray()) ShowTree(r.transform, 0, sb);
			else { GameObject go = Require(path); if (go != null) ShowTree(go.transform, 0, sb); }
			return sb.ToString();
		}

		static void ShowTree(Transform t, int depth, StringBuilder sb)
		{
			GameObject go = t.gameObject;
			if (go.destroyed || !go.activeSelf) return;
			sb.Append(' ', depth * 2).Append(go.name);
			int nth = t.parent == null ? 0 : t.parent.children.TakeWhile(c => c != t).Count(c => !c.gameObject.destroyed && c.gameObject.name == go.name);
			if (nth > 0) sb.Append('#').Append(nth);
			foreach (Component c in go.components)
			{
				if (c is UILabel label && label.enabled) sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
				if (c is UISprite sprite) sb.Append(" [").Append(sprite.spriteName).Append(sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("0.00") : "").Append(']');
				if (c is UITexture tex) sb.Append(" <").Append(tex.mainTexture == null ? "none" : tex.mainTexture.name).Append('>');
				if ((c is UIButton || c is BoxCollider2D) && !((Behaviour)c).enabled) sb.Append(" [off]");
			}
			Vector3 p = t.position;
			float aspect = (float)Screen.width / Screen.height;
			if (Math.Abs(p.y) > 1.001f || Math.Abs(p.x) > aspect + 0.001f) sb.Append(" (off-screen)");
			sb.Append('\n');
			foreach (Transform c in t.children.ToArray()) ShowTree(c, depth + 1, sb);
		}
	}
}
