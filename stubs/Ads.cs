// Stand-ins for the three ad SDKs, which can't be had here: they print what they are asked and
// never show anything. The rewarded video grants its reward at once when shown.
using System;
using UnityEngine;

namespace admob
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize();
		public override string ToString() { return "Banner"; }
	}

	public static class AdPosition
	{
		public const int TOP_LEFT = 1;
	}

	public class Admob
	{
		static Admob instance = new Admob();
		public static Admob Instance() { return instance; }
		public void removeBanner(string name) { Debug.Log("Admob: remove banner " + name); }
		public void showBannerRelative(AdSize size, int position, int marginY, string name)
		{
			Debug.Log("Admob: show banner " + name + " (" + size + ") at " + (position == AdPosition.TOP_LEFT ? "TOP_LEFT" : position.ToString()));
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool loaded;
		public static void loadAd() { loaded = true; Debug.Log("StartApp: interstitial loaded"); }
		public static void showAd()
		{
			Debug.Log(loaded ? "StartApp: interstitial shown" : "StartApp: no interstitial loaded");
			loaded = false;
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd { }

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		bool loaded;
		/// <summary>Set by a test's own call: no video is there to load.</summary>
		public bool NoFill;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd() { loaded = !NoFill; }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("GoogleMobileAds: rewarded video shown");
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
		}
	}
}
