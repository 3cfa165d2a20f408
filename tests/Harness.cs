using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does: a fresh data folder, the main view, the stand-ins
/// as they are at start; with a server, the server stand-in on a free loopback port.</summary>
public sealed class Game : IDisposable
{
	public const string Root = "UI Root/";
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public GameServer.Server Server;
	readonly int port = GameServer.Server.FreePort();

	public Game(bool server = false, string view = null, int screenHeight = 720)
	{
		Player.ScreenHeight = screenHeight;
		if (server) StartServer();
		Start(view);
	}

	/// <summary>GlobalVars as the program starts, to put back before each start.</summary>
	static readonly (FieldInfo field, object value)[] defaults = typeof(GlobalVars).GetFields(BindingFlags.Static | BindingFlags.Public)
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	public void StartServer() { Server = new GameServer.Server(port, GameServer.Settings.Load()); }

	/// <summary>Starts (or restarts) the program on the same data folder.</summary>
	public void Start(string view = null)
	{
		foreach (var (field, value) in defaults)
			field.SetValue(null, value is System.Collections.IList ? Activator.CreateInstance(field.FieldType) : value);
		GlobalVars.Gweburl = "http://127.0.0.1:" + port + GameServer.Server.Root;
		GlobalVars.Gweburl_upload_url = GlobalVars.Gweburl + "upload/";
		Advertisement.Ready = true;
		Advertisement.Result = ShowResult.Finished;
		TnkAd.Plugin.Instance.Earned = 0;
		TnkAd.Plugin.Instance.Answers = true;
		Player.AlbumPicture = null;
		Player.DataFolder = Data;
		Player.Output = TextWriter.Null;
		Player.Reset();
		Player.LoadScene(view ?? Path.Combine(Resources.Folder, "Main.view"));
		Player.Frame();
	}

	public void Do(params string[] lines) { foreach (string line in lines) Player.Command(line); }
	public void Click(string path) { Assert.NotNull(Object(path)); Do("click " + Root + path); }
	public void Wait(float seconds) { Player.Wait(seconds); }
	public GameObject Object(string path) { return Player.Find(Root + path); }
	public bool Shown(string path) { GameObject go = Object(path); return go != null && go.activeInHierarchy; }
	public string Label(string path) { return Object(path).GetComponent<UILabel>().text; }
	public bool Printed(string line) { return Player.Printed.Contains(line); }
	public int Pref(string key) { return PlayerPrefs.GetInt(key); }

	/// <summary>The text of the popup or toast on top, whichever prefab it is.</summary>
	public string Popup(string prefab) { return Label(prefab + "(Clone)/Contents/content_label"); }

	/// <summary>Sets saved medals with guard values that match them, as the game itself writes them.</summary>
	public void Medals(int gold, int silver, int bronze)
	{
		PlayerPrefs.SetInt("User_Gold_Medal", gold);
		PlayerPrefs.SetInt("User_Silver_Medal", silver);
		PlayerPrefs.SetInt("User_Bronze_Medal", bronze);
		GameMgr.instance.Hack_Prevent_Medal_Make();
	}

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	public static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	public static void Call(object target, string method, params object[] args)
	{
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
	}

	/// <summary>Holds the touch area until the round has left play (caught or out of stamina).</summary>
	public void PlayUntilOver(bool dance)
	{
		Do((dance ? "press " : "release ") + Root + "Game_Main/Game_Start/Game_Play/Touch_Area");
		for (int i = 0; i < 3000 && GlobalVars.GAME_STATUS == GlobalVars.PROCESS; i++) Player.Frame();
		Do("release " + Root + "Game_Main/Game_Start/Game_Play/Touch_Area");
	}

	public void Dispose()
	{
		Server?.Dispose();
		Player.Reset();
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}

/// <summary>A System.Random that always draws the same value, to pick one branch of a draw.</summary>
public class FixedRandom : System.Random
{
	readonly int value;
	public FixedRandom(int value) { this.value = value; }
	public override int Next(int minValue, int maxValue) { return value; }
}
