// Stand-in for Prime31's EtceteraAndroid plugin (native Android dialogs, toasts and the photo
// album): each dialog prints what the user would see. The album hands back the host's --album
// picture by sending "imageLoaded" with its path to the object that holds GameMain_Scr, as the
// plugin's event does; with no picture the user has cancelled and nothing comes back.
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static int AlertDialogTheme;

		public static void setAlertDialogTheme(int theme) { AlertDialogTheme = theme; }
		public static void showAlert(string title, string message, string positiveButton) { Player.Print("[alert] " + title + " / " + message.Replace("\n", " ") + " [" + positiveButton + "]"); }
		public static void showProgressDialog(string title, string message) { Player.Print("[progress] " + message); }
		public static void hideProgressDialog() { Player.Print("[progress] hidden"); }
		public static void showToast(string text, bool useShortDuration) { Player.Print("[toast] " + text); }

		public static void promptForPictureFromAlbum(string name)
		{
			if (string.IsNullOrEmpty(Player.AlbumPicture)) return;
			var receiver = Object.FindObjectOfType(typeof(GameMain_Scr)) as GameMain_Scr;
			if (receiver != null) receiver.gameObject.SendMessage("imageLoaded", Player.AlbumPicture);
		}

		/// <summary>The plugin scales the picture into a file; here the picture stays where it is.</summary>
		public static void texturefile_make(string path) { }
	}
}
