// Stands in for UnityToApp, the game's native Android/iOS bridge: device facts, the install's UUID,
// the publisher's live sign-in, ad banners, local push, billing and the analytics events that
// FlurryAgent, FacebookAgent and MobileAppTrackerAgent hand to it. On this machine: the Android (AOS)
// build flavour, no phone, a live sign-in that the user completes at once, no banner, offerwall, local push,
// vibrator or clipboard, trackers that do nothing, and a store where every purchase answers unpaid.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class UnityToApp
{
	/// <summary>
	/// Store flavour of the build, as getVersion returns it (0 Google Play, 4 App Store).
	/// </summary>
	public enum AppVersion
	{
		AV_AOS = 0,
		AV_IOS_NAVER = 4,
	}

	public enum OSTYPE
	{
		IOS = 4,
	}

	const string VersionName = "1.0.0";
	const string UUIDFile = "UnityToApp_UUID.txt";
	const string LiveIDFile = "UnityToApp_LiveID.txt";
	const string AcceptC2dmFile = "UnityToApp_Push.txt";

	static GameObject s_Listener;

	public static int getVersion() { return (int)AppVersion.AV_AOS; }
	public static string getVersionName() { return VersionName; }
	/// <summary>
	/// Android API level; 0 as this is no Android device.
	/// </summary>
	public static int getSDKVersion() { return 0; }
	public static byte getPlatform() { return (byte)AppVersion.AV_AOS; }

	/// <summary>
	/// The install's own id: made once and kept in the data folder, so it stays the same across runs.
	/// </summary>
	public static string getUUID()
	{
		string path = Path.Combine(Application.persistentDataPath, UUIDFile);
		if (File.Exists(path))
		{
			string id = File.ReadAllText(path).Trim();
			if (id.Length > 0)
				return id;
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		string uuid = Guid.NewGuid().ToString("N");
		File.WriteAllText(path, uuid);
		return uuid;
	}

	/// <summary>
	/// Advertising id: none on this machine.
	/// </summary>
	public static string getUDID() { return string.Empty; }
	public static string getPhoneNumber() { return string.Empty; }
	/// <summary>
	/// The machine's locale in Android's form, e.g. "ko_KR".
	/// </summary>
	public static string getLanguage() { return CultureInfo.CurrentCulture.Name.Replace('-', '_'); }

	/// <summary>
	/// The build flavour: the release build; a test's own call may set the test build.
	/// </summary>
	public static bool CheetVersion;
	public static bool IsCheetVersion() { return CheetVersion; }
	public static bool getOfferwallEnabled() { return false; }

	/// <summary>
	/// The live account signed in on this install (empty before the first sign-in): kept in the data folder,
	/// as the install's id is, so that it stays signed in across runs.
	/// </summary>
	public static string getRalratiaLiveID()
	{
		string path = Path.Combine(Application.persistentDataPath, LiveIDFile);
		return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
	}

	public static int isRalratiaLiveLogined() { return getRalratiaLiveID().Length > 0 ? 1 : 0; }

	/// <summary>
	/// The native sign-in dialog, which the user completes: signs in with this install's live account
	/// (made on the first sign-in) and answers the listener with the event that ends a login.
	/// </summary>
	public static void requestRalratiaLiveLogin()
	{
		if (isRalratiaLiveLogined() == 0)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Path.Combine(Application.persistentDataPath, LiveIDFile), "live" + Guid.NewGuid().ToString("N").Substring(0, 12));
		}
		if (s_Listener != null)
			s_Listener.SendMessage("RalratiaLiveOnEvent", "LIVE_PHONEBOOK_PROCESS_END", SendMessageOptions.DontRequireReceiver);
	}

	// The live account's own screen, its gift wall and its floating button: nothing is shown.
	public static void requestRalratiaLiveOpen(GameObject listener) { }
	public static void requestRalratiaGift() { }
	public static void showRalratiaLiveButton(bool show) { }

	/// <summary>
	/// The object that native answers are sent to (the live sign-in's; the purchase names its own).
	/// </summary>
	public static void setUnityListerner(GameObject listener) { s_Listener = listener; }

	/// <summary>
	/// The user's push setting, which the native side keeps: in the data folder here, true until set.
	/// </summary>
	public static bool isUserAcceptC2dm()
	{
		string path = Path.Combine(Application.persistentDataPath, AcceptC2dmFile);
		return !File.Exists(path) || bool.Parse(File.ReadAllText(path).Trim());
	}

	public static void setUserAcceptC2dm(bool accept)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, AcceptC2dmFile), accept.ToString());
	}

	public static void setLocalPushNotification(int id, string title, string tag, string message, string sound, int seconds) { }
	public static void cancelLocalPushNotification(int id) { }

	public static void Viration(int milliseconds) { }
	public static void setBanner(bool show, Enum bannerType) { }
	public static void ShowOfferScreen() { }
	public static void SetClipboardUUID() { }

	public static void GameExit()
	{
		Application.Quit();
	}

	// Google billing: the store holds no pending purchase; the service sends no answer.
	public static void GoogleStartBilling() { }
	public static void GoogleLoadInventory() { }
	public static void GoogleConsumePurchase() { }

	/// <summary>
	/// Answers the listener at once: onGoogleBillingPurchaseFailed (unpaid).
	/// </summary>
	public static void requestPurchase(string listenerName, string pID, string pName, string pTID, string pBPInfo)
	{
		GameObject listener = GameObject.Find(listenerName);
		if (listener == null)
			return;
		listener.SendMessage("onGoogleBillingPurchaseFailed", pID, SendMessageOptions.DontRequireReceiver);
	}

	// Trackers: nothing is sent.
	public static void FacebookEvent(int eventType, string param1, string param2, float value) { }
	public static void FlurryLogEvent(string category, string key, string param) { }
	public static void MobileAppTrackerEvent(int eventType, string param, double value) { }
}
