// Stand-in for the TnkAd Android plugin (an ad network with interstitials and an offer wall that
// pays points): no network here, so it has no ad to show. Plugin.Instance finds the handler by
// its object's name and calls it as the network would: prepareInterstitialAd fails, popupAdList
// shows and closes the offer wall, withdrawPoints pays the points earned and not yet withdrawn
// (none, unless a test gives some through Earned). With Answers off it never calls back.
using UnityEngine;

namespace TnkAd
{
	public class EventHandler : MonoBehaviour
	{
		public virtual void onClose(int type) { }
		public virtual void onFailure(int errCode) { }
		public virtual void onLoad() { }
		public virtual void onShow() { }
		public virtual void onReturnWithdrawPoints(int point) { }
	}

	public class Plugin
	{
		public const int NoAd = -1;
		public static readonly Plugin Instance = new Plugin();
		public int Earned;
		public bool Answers = true;
		public string UserName;

		static EventHandler Handler(string name)
		{
			GameObject go = GameObject.Find(name);
			return Instance.Answers && go != null ? go.GetComponent<EventHandler>() : null;
		}

		public void prepareInterstitialAd(string logicName, string handlerName) { Handler(handlerName)?.onFailure(NoAd); }
		public void showInterstitialAd(string logicName) { Player.Print("[tnk] " + logicName); }
		public void setUserName(string userName) { UserName = userName; }

		public void popupAdList(string title, string handlerName)
		{
			EventHandler handler = Handler(handlerName);
			if (handler == null) return;
			Player.Print("[offer wall] " + title);
			handler.onShow();
			handler.onClose(0);
		}

		public void withdrawPoints(string description, string handlerName)
		{
			EventHandler handler = Handler(handlerName);
			if (handler == null) return;
			int points = Earned;
			Earned = 0;
			handler.onReturnWithdrawPoints(points);
		}
	}
}
