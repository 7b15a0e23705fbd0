// Stand-ins for the game's outside plug-ins: the AdMob ad plug-in (AdmobAd, AdmobAdAgent), the
// Flurry analytics plug-in (FlurryAnalytics) and the share sheet (SPShareUtility). No ad,
// analytics or share service is reached: each call prints one line of what was asked.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	bool interstitialReady;

	// Set by a test to have the ad network send no interstitial.
	public static bool noFill;

	AdmobAd ()
	{
	}

	// The plug-in puts its banner up by itself when it starts.
	public static AdmobAd Instance ()
	{
		if (instance == null) {
			instance = new AdmobAd ();
			Console.WriteLine ("[ads] banner shown");
			AdmobAdAgent.ReceiveAd ();
		}
		return instance;
	}

	// The network answers on the next frame.
	public void LoadInterstitialAd (bool isTesting)
	{
		Console.WriteLine ("[ads] interstitial asked for");
		Host.later.Add (() => {
			if (noFill) {
				AdmobAdAgent.FailedToReceiveAdInterstitial ("no fill");
				return;
			}
			interstitialReady = true;
			AdmobAdAgent.ReceiveAdInterstitial ();
		});
	}

	// The blank interstitial is shown and closed at once.
	public void ShowInterstitialAd ()
	{
		if (!interstitialReady) {
			Console.WriteLine ("[ads] no interstitial ready");
			return;
		}
		interstitialReady = false;
		Console.WriteLine ("[ads] interstitial shown and closed");
		AdmobAdAgent.DismissScreenInterstitial ();
	}

	public void HideBannerAd ()
	{
		Console.WriteLine ("[ads] banner hidden");
	}

	internal static void Reset ()
	{
		instance = null;
		noFill = false;
		AdmobAdAgent.Reset ();
	}
}

public static class AdmobAdAgent
{
	public static event Action OnLeaveApplicationInterstitial;
	public static event Action OnReceiveAdInterstitial;
	public static event Action OnDismissScreenInterstitial;
	public static event Action<string> OnFailedToReceiveAdInterstitial;
	public static event Action OnReceiveAd;

	internal static void Reset ()
	{
		OnLeaveApplicationInterstitial = OnReceiveAdInterstitial = OnDismissScreenInterstitial = OnReceiveAd = null;
		OnFailedToReceiveAdInterstitial = null;
	}

	internal static void ReceiveAd ()
	{
		OnReceiveAd?.Invoke ();
	}

	internal static void ReceiveAdInterstitial ()
	{
		OnReceiveAdInterstitial?.Invoke ();
	}

	internal static void DismissScreenInterstitial ()
	{
		OnDismissScreenInterstitial?.Invoke ();
	}

	internal static void FailedToReceiveAdInterstitial (string error)
	{
		OnFailedToReceiveAdInterstitial?.Invoke (error);
	}
}

public class FlurryAnalytics
{
	internal static FlurryAnalytics instance;
	Dictionary<string, float> open = new Dictionary<string, float> ();

	FlurryAnalytics ()
	{
	}

	public static FlurryAnalytics Instance ()
	{
		return instance = instance ?? new FlurryAnalytics ();
	}

	public void LogEvent (string eventName)
	{
		LogEvent (eventName, null, false);
	}

	// A timed event stays open until it is ended.
	public void LogEvent (string eventName, Dictionary<string, string> parameters, bool timed)
	{
		if (timed)
			open [eventName] = Time.realtimeSinceStartup;
		Console.WriteLine ("[analytics] " + (timed ? "timed " : "") + eventName + Show (parameters));
	}

	public void LogTimedEvent (string eventName)
	{
		LogEvent (eventName, null, true);
	}

	public void LogTimedEvent (string eventName, Dictionary<string, string> parameters)
	{
		LogEvent (eventName, parameters, true);
	}

	public void EndTimedEvent (string eventName)
	{
		EndTimedEvent (eventName, null);
	}

	public void EndTimedEvent (string eventName, Dictionary<string, string> parameters)
	{
		float start;
		if (!open.TryGetValue (eventName, out start)) {
			Console.WriteLine ("[analytics] end " + eventName + ": not open");
			return;
		}
		open.Remove (eventName);
		Console.WriteLine ("[analytics] end " + eventName + Show (parameters) + " after " + (Time.realtimeSinceStartup - start).ToString ("0.00") + " s");
	}

	static string Show (Dictionary<string, string> parameters)
	{
		return parameters == null ? "" : " {" + string.Join (", ", parameters.Select (kv => kv.Key + "=" + kv.Value)) + "}";
	}
}

public static class SPShareUtility
{
	public static void ShareMedia (string caption, string message, Texture2D texture)
	{
		Console.WriteLine ("[share] " + caption + " | " + message + " | image " + texture.width + "x" + texture.height);
	}
}
