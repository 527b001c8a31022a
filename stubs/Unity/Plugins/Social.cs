// Stand-ins for the Facebook and Android-dialog plugins: calls are printed; sign-in always succeeds,
// and an alert stays open until the player presses one of its buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookSessionLoginBehavior
{
	SSO_WITH_FALLBACK, WEB_VIEW
}

public enum FacebookSessionDefaultAudience
{
	OnlyMe, Friends, Everyone
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent, reauthorizationSucceededEvent;

	internal static void opened ()
	{
		if (sessionOpenedEvent != null)
			sessionOpenedEvent ();
	}

	internal static void reauthorized ()
	{
		if (reauthorizationSucceededEvent != null)
			reauthorizationSucceededEvent ();
	}
}

public static class FacebookAndroid
{
	static bool session;

	public static void init (bool printDebug)
	{
		Engine.print ("Facebook: init");
	}

	public static void logout ()
	{
		Engine.print ("Facebook: logout");
		session = false;
	}

	public static bool isSessionValid ()
	{
		return session;
	}

	public static void setSessionLoginBehavior (FacebookSessionLoginBehavior behavior)
	{
		Engine.print ("Facebook: login behaviour " + behavior);
	}

	public static void loginWithReadPermissions (string[] permissions)
	{
		Engine.print ("Facebook: login for " + string.Join (", ", permissions));
		// sessionOpenedEvent fires before the login call returns; the plugin's real login goes
		// through Facebook's own screens and reports back later.
		session = true;
		FacebookManager.opened ();
	}

	public static void reauthorizeWithPublishPermissions (string[] permissions, FacebookSessionDefaultAudience audience)
	{
		Engine.print ("Facebook: publish permissions " + string.Join (", ", permissions) + " for " + audience);
		FacebookManager.reauthorized ();
	}

	public static void showDialog (string dialogType, Dictionary<string, string> parameters)
	{
		Engine.print ("Facebook: dialog " + dialogType);
		foreach (KeyValuePair<string, string> pair in parameters)
			Engine.print ("  " + pair.Key + ": " + pair.Value);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void clicked (string button)
	{
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent (button);
	}
}

public static class EtceteraAndroid
{
	static string[] alertButtons;

	public static void showToast (string text, bool useShortDuration)
	{
		Engine.print ("Toast: " + text);
	}

	public static void showAlert (string title, string message, string negativeButton, string positiveButton)
	{
		Engine.print ("Alert: " + title + ": " + message + " [" + negativeButton + "] [" + positiveButton + "]");
		alertButtons = new string[] { negativeButton, positiveButton };
	}

	/// <summary>The player presses a button of the open alert; false when there is none such.</summary>
	public static bool pressAlertButton (string button)
	{
		if (alertButtons == null || Array.IndexOf (alertButtons, button) < 0)
			return false;
		alertButtons = null;
		EtceteraAndroidManager.clicked (button);
		return true;
	}
}
