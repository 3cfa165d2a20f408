// Stand-in for Unity's scenes and prefabs: a view is a plain text file, one object a line,
// nesting by indent ("!" before a name marks it inactive), then "| Component field=value ...".
// Values: numbers, "strings", enums, (x,y,z,w) vectors, [a,b] arrays, @path (an object of the same
// file, from its root; "." is the root), @path:Type.Method (a button's target), res:Name (a prefab
// or picture under Resources) and clip:Name (a sound, by name only). Resources.Load reads them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// Without a type this looks only for a view file, so a picture stored at the same path
		/// gives null; Unity's Resources.Load(path) returns the first asset of any type found at
		/// that path.
		/// </summary>
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		/// <summary>A view becomes a prefab (not in the scene), a picture a Texture2D; missing is null.</summary>
		public static Object Load(string path, Type type)
		{
			if (typeof(Texture).IsAssignableFrom(type))
			{
				string file = Path.Combine(Folder, path + ".png");
				// Each call reads the picture from disk into a new Texture2D, while views are
				// cached just below; Unity's Resources.Load returns the same loaded asset object
				// on repeated calls.
				return File.Exists(file) ? new Texture2D(Path.GetFileName(path), File.ReadAllBytes(file)) : null;
			}
			if (!prefabs.TryGetValue(path, out GameObject prefab))
			{
				string file = Path.Combine(Folder, path + ".view");
				if (!File.Exists(file)) return null;
				prefabs[path] = prefab = View.Build(View.Parse(File.ReadAllLines(file)), false);
			}
			return prefab;
		}
	}

	internal static class View
	{
		internal class Node
		{
			public string name;
			public bool active = true;
			public Node parent;
			public readonly List<Node> children = new List<Node>();
			public readonly List<KeyValuePair<string, List<string>>> components = new List<KeyValuePair<string, List<string>>>();
		}

		/// <summary>What an object was built from, so that Instantiate can build it again.</summary>
		class Built { public Node node; public Dictionary<Node, GameObject> objects; }
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GameObject, Built> origins = new System.Runtime.CompilerServices.ConditionalWeakTable<GameObject, Built>();

		static readonly Dictionary<string, Type> types = typeof(View).Assembly.GetTypes()
			.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

		internal static Node Parse(string[] lines)
		{
			var root = new Node { name = "" };
			var stack = new List<Node> { root };
			foreach (string raw in lines)
			{
				if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
				int depth = (raw.Length - raw.TrimStart().Length) / 2;
				List<string> parts = Split(raw.Trim(), '|');
				var node = new Node { name = parts[0].Trim() };
				if (node.name.StartsWith("!")) { node.active = false; node.name = node.name.Substring(1); }
				foreach (string part in parts.Skip(1))
				{
					List<string> words = Split(part.Trim(), ' ').Where(w => w.Length > 0).ToList();
					node.components.Add(new KeyValuePair<string, List<string>>(words[0], words.Skip(1).ToList()));
				}
				stack.RemoveRange(depth + 1, stack.Count - depth - 1);
				node.parent = stack[depth];
				node.parent.children.Add(node);
				stack.Add(node);
			}
			return root.children[0];
		}

		/// <summary>Splits on the separator outside quotes, brackets and parentheses.</summary>
		static List<string> Split(string text, char separator)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '"') quoted = !quoted;
				else if (!quoted && (c == '[' || c == '(')) depth++;
				else if (!quoted && (c == ']' || c == ')')) depth--;
				else if (!quoted && depth == 0 && c == separator) { parts.Add(text.Substring(start, i - start)); start = i + 1; }
			}
			parts.Add(text.Substring(start));
			return parts;
		}

		internal static GameObject Build(Node node, bool inScene)
		{
			var objects = new Dictionary<Node, GameObject>();
			GameObject go = Make(node, null, objects);
			Fill(node, objects, null);
			if (inScene) Player.roots.Add(go);
			return go;
		}

		/// <summary>A fresh copy of a built object: references inside it point into the copy.</summary>
		internal static GameObject Copy(GameObject original)
		{
			// Unity's Object.Instantiate clones any GameObject, including one made in code; this
			// stub can only rebuild objects that were built from a view and throws for any other.
			if (!origins.TryGetValue(original, out Built from)) throw new NotSupportedException("Instantiate needs an object built from a view: " + original.name);
			var objects = new Dictionary<Node, GameObject>();
			GameObject go = Make(from.node, null, objects);
			Fill(from.node, objects, from.objects);
			go.name = original.name + "(Clone)";
			Player.roots.Add(go);
			Player.Awaken(go);
			return go;
		}

		static GameObject Make(Node node, GameObject parent, Dictionary<Node, GameObject> objects)
		{
			var go = new GameObject(node.name, false) { activeSelf = node.active };
			objects[node] = go;
			origins.AddOrUpdate(go, new Built { node = node, objects = objects });
			if (parent != null) { go.transform.parent = parent.transform; Player.roots.Remove(go); }
			foreach (var comp in node.components)
			{
				if (!types.TryGetValue(comp.Key, out Type type)) throw new InvalidDataException("unknown component " + comp.Key + " on " + node.name);
				var c = (Component)Activator.CreateInstance(type, true);
				c.gameObject = go;
				go.components.Add(c);
			}
			foreach (Node child in node.children) Make(child, go, objects);
			return go;
		}

		static void Fill(Node node, Dictionary<Node, GameObject> objects, Dictionary<Node, GameObject> outside)
		{
			GameObject go = objects[node];
			int index = 1;
			foreach (var comp in node.components)
			{
				Component c = go.components[index++];
				foreach (string setting in comp.Value)
				{
					int eq = setting.IndexOf('=');
					string key = setting.Substring(0, eq), value = setting.Substring(eq + 1);
					Set(c, key, value, node, objects, outside);
				}
			}
			foreach (Node child in node.children) Fill(child, objects, outside);
		}

		static void Set(Component c, string key, string value, Node at, Dictionary<Node, GameObject> objects, Dictionary<Node, GameObject> outside)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				FieldInfo f = t.GetField(key, flags);
				if (f != null) { f.SetValue(c, Value(f.FieldType, value, at, objects, outside)); return; }
				PropertyInfo p = t.GetProperty(key, flags);
				if (p != null) { p.SetValue(c, Value(p.PropertyType, value, at, objects, outside)); return; }
			}
			throw new InvalidDataException("no field " + key + " on " + c.GetType().Name + " of " + at.name);
		}

		static object Value(Type type, string text, Node at, Dictionary<Node, GameObject> objects, Dictionary<Node, GameObject> outside)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(List<EventDelegate>))
				return List(text).Select(v => (EventDelegate)Value(typeof(EventDelegate), v, at, objects, outside)).ToList();
			if (type.IsArray)
			{
				List<string> items = List(text);
				Array array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) array.SetValue(Value(type.GetElementType(), items[i], at, objects, outside), i);
				return array;
			}
			if (type == typeof(EventDelegate))
			{
				int colon = text.LastIndexOf(':'), dot = text.LastIndexOf('.');
				GameObject target = Find(text.Substring(1, colon - 1), at, objects, outside);
				var comp = (MonoBehaviour)target.components.First(x => x.GetType().Name == text.Substring(colon + 1, dot - colon - 1));
				return new EventDelegate(comp, text.Substring(dot + 1));
			}
			if (text.StartsWith("res:"))
				return Resources.Load(text.Substring(4), typeof(GameObject).IsAssignableFrom(type) ? typeof(GameObject) : type);
			if (text.StartsWith("clip:")) return new AudioClip(text.Substring(5));
			if (text.StartsWith("@"))
			{
				GameObject go = Find(text.Substring(1), at, objects, outside);
				if (type == typeof(GameObject)) return go;
				return go.components.First(x => type.IsInstanceOfType(x));
			}
			if (type == typeof(string)) return text.Trim('"').Replace("\\n", "\n");
			if (type == typeof(int)) return int.Parse(text, inv);
			if (type == typeof(float)) return float.Parse(text, inv);
			if (type.IsEnum) return Enum.Parse(type, text);
			float[] n = text.Trim('(', ')').Split(',').Select(s => float.Parse(s, inv)).ToArray();
			if (type == typeof(Vector4)) return new Vector4(n[0], n[1], n[2], n[3]);
			throw new InvalidDataException("cannot read " + text + " as " + type.Name);
		}

		static List<string> List(string text)
		{
			return text.StartsWith("[") ? Split(text.Substring(1, text.Length - 2), ',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList() : new List<string> { text };
		}

		/// <summary>A path from the file's root; inside a copy it points into the copy, else to the original.</summary>
		static GameObject Find(string path, Node at, Dictionary<Node, GameObject> objects, Dictionary<Node, GameObject> outside)
		{
			Node node = at;
			while (node.parent != null && node.parent.name != "") node = node.parent;
			if (path != ".")
				foreach (string part in path.Split('/'))
					node = node.children.FirstOrDefault(ch => ch.name == part) ?? throw new InvalidDataException("no object " + path + " in the view of " + at.name);
			if (objects.TryGetValue(node, out GameObject go)) return go;
			return outside[node];
		}
	}
}
