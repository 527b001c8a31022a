// Stand-ins for the ad plugins (AdMob, Chartboost, Appodeal, AdColony, LeadBolt, Tapjoy): no ads
// are shown; each call is printed and answers as the game's code expects.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		string id;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdFailedToLoad, AdClosed;

		public InterstitialAd (string adUnitId)
		{
			id = adUnitId;
		}

		/// <summary>
		/// Loading finishes inside the call, with AdLoaded firing before LoadAd returns; the Google
		/// Mobile Ads plugin loads in the background and raises AdLoaded later.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
			Engine.print ("AdMob: load interstitial " + id);
			loaded = true;
			if (AdLoaded != null)
				AdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>
		/// AdOpened and AdClosed both fire before Show returns; with the real plugin, AdClosed
		/// comes only when the player dismisses the ad.
		/// </summary>
		public void Show ()
		{
			Engine.print ("AdMob: show interstitial " + id);
			loaded = false;
			if (AdOpened != null)
				AdOpened (this, EventArgs.Empty);
			if (AdClosed != null)
				AdClosed (this, EventArgs.Empty);
		}
	}
}

namespace Chartboost
{
	public static class CBManager
	{
		public static event Action<string> didShowInterstitialEvent, didCloseInterstitialEvent;

		internal static void shown (string location)
		{
			if (didShowInterstitialEvent != null)
				didShowInterstitialEvent (location);
			if (didCloseInterstitialEvent != null)
				didCloseInterstitialEvent (location);
		}
	}

	public static class CBBinding
	{
		static bool started, cached;

		public static void init (string appId, string appSignature)
		{
			Engine.print ("Chartboost: init " + appId + " " + appSignature);
			started = true;
		}

		/// <summary>Caches only once Chartboost is started.</summary>
		public static void cacheInterstitial (string location)
		{
			Engine.print ("Chartboost: cache interstitial");
			cached = started;
		}

		public static bool hasCachedInterstitial (string location)
		{
			return cached;
		}

		public static void showInterstitial (string location)
		{
			if (!cached)
				return;
			Engine.print ("Chartboost: show interstitial");
			cached = false;
			CBManager.shown (location);
		}
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int REWARDED_VIDEO = 2;
		static int ready;

		public static void disableLocationPermissionCheck ()
		{
			Engine.print ("Appodeal: location permission check off");
		}

		public static void initialize (string appKey, int adTypes)
		{
			Engine.print ("Appodeal: initialize " + appKey + " types " + adTypes);
			ready |= adTypes;
		}

		public static bool isLoaded (int adTypes)
		{
			return (ready & adTypes) == adTypes;
		}

		public static bool show (int adTypes)
		{
			Engine.print ("Appodeal: show " + (adTypes == REWARDED_VIDEO ? "rewarded video" : "interstitial"));
			return isLoaded (adTypes);
		}
	}
}

public static class AdColony
{
	static List<string> zones = new List<string> ();

	/// <summary>Called when a video finishes playing.</summary>
	public static Action OnVideoFinished;

	public static void Configure (string appVersion, string appId, string[] zoneIds)
	{
		Engine.print ("AdColony: configure " + appVersion + " " + appId);
		zones.AddRange (zoneIds);
	}

	public static bool IsVideoAvailable (string zoneId)
	{
		return zones.Contains (zoneId);
	}

	public static void ShowVideoAd (string zoneId)
	{
		Engine.print ("AdColony: video " + zoneId + " played");
		// OnVideoFinished fires before the call returns; the real plugin raises it after the video
		// has played.
		if (OnVideoFinished != null)
			OnVideoFinished ();
	}
}

/// <summary>LeadBolt.</summary>
public static class AdController
{
	public const int TYPE_DISPLAY = 1;

	public static void initAdWithSectionId (string sectionId, int type)
	{
		Engine.print ("LeadBolt: section " + sectionId + " type " + type);
	}

	public static void loadAd ()
	{
		Engine.print ("LeadBolt: load ad");
	}
}

public static class TapjoyPlugin
{
	public static void RequestTapjoyConnect (string appId, string secretKey)
	{
		Engine.print ("Tapjoy: connect " + appId + " " + secretKey);
	}
}
