// Stand-in for the device side of Unity: PlayerPrefs (kept in a file of the data folder and
// written at each change), Application (Android, data paths inside the data folder, OpenURL and
// Quit printed), Screen (the device's size, Player.ScreenWidth x ScreenHeight, turned by
// orientation), Input (the back key) and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store = new Store();
		static string File_ { get { return Path.Combine(Player.DataFolder, "prefs.json"); } }

		internal static void Load()
		{
			store = File.Exists(File_) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(File_)) : new Store();
		}
		static void Save()
		{
			Directory.CreateDirectory(Player.DataFolder);
			File.WriteAllText(File_, JsonSerializer.Serialize(store));
		}

		public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }
		public static int GetInt(string key) { return store.ints.TryGetValue(key, out int v) ? v : 0; }
		public static float GetFloat(string key) { return store.floats.TryGetValue(key, out float v) ? v : 0f; }
		public static string GetString(string key) { return store.strings.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { Forget(key); store.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Forget(key); store.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Forget(key); store.strings[key] = value; Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
		static void Forget(string key) { store.ints.Remove(key); store.floats.Remove(key); store.strings.Remove(key); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get { return Path.Combine(Player.DataFolder, "files"); } }
		public static string dataPath { get { return Path.Combine(Player.DataFolder, "app"); } }
		public static void OpenURL(string url) { Player.Print("[url] " + url); }
		public static void Quit() { Player.Print("[quit]"); Player.QuitRequested = true; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		/// <summary>Turning the device swaps width and height at once.</summary>
		public static ScreenOrientation orientation
		{
			get { return width < height ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft; }
			set
			{
				if ((value == ScreenOrientation.Portrait) == (width > height)) { int w = width; width = height; height = w; }
			}
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>True for one frame after the player's back key.</summary>
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && Player.escapeUp; }
	}

	public static class SystemInfo
	{
		/// <summary>Made once and kept in the data folder.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(Player.DataFolder, "device_id");
				if (!File.Exists(file))
				{
					Directory.CreateDirectory(Player.DataFolder);
					File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				}
				return File.ReadAllText(file);
			}
		}
	}
}
