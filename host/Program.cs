// The start: reads the settings, loads the main view (or the one given) as the scene and hands
// stdin's lines to the player. Nothing of the game is made here.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string view = Path.Combine(Resources.Folder, "Main.view");
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--server":
					GlobalVars.Gweburl = args[i + 1].TrimEnd('/') + "/";
					GlobalVars.Gweburl_upload_url = GlobalVars.Gweburl + "upload/";
					break;
				case "--data": Player.DataFolder = Path.GetFullPath(args[i + 1]); break;
				case "--album": Player.AlbumPicture = Path.GetFullPath(args[i + 1]); break;
				case "--screen":
					string[] size = args[i + 1].Split('x');
					Player.ScreenWidth = int.Parse(size[0]);
					Player.ScreenHeight = int.Parse(size[1]);
					break;
				case "--view": view = args[i + 1]; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Player.Reset();
		Player.LoadScene(view);
		Player.Frame();
		string line;
		do
		{
			Console.Write("> ");
			line = Console.ReadLine();
		}
		while (line != null && Player.Command(line));
		return 0;
	}
}
