/*
 * Posts a fixed share message to the Facebook wall, logging in and gaining publish permission
 * first when needed. Start initialises the plugin. Without a valid session postToFacebookWall
 * starts a web-view login with read permission. Once the session opens, sessionOpenedEvent
 * requests publish permissions, and when that succeeds reauthorizationSucceededEvent calls
 * postToFacebookWall again, which now finds a valid session and opens the stream.publish dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class FBManager : MonoBehaviour
{
	private static FBManager instance;

	public static FBManager Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.LogError("FacebookManager Instance does not exist");
			}
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	public void postToFacebookWall()
	{
		if (FacebookAndroid.isSessionValid())
		{
			Debug.Log("SESSION IS VALID");
			// Keys are the fields of the share dialog: link, name, picture, caption and
			// description.
			Dictionary<string, string> values = new Dictionary<string, string>
			{
				{ "link", "https://media.example/tracks/sample" },
				{ "name", "Guess Song Quiz Guitar" },
				{ "picture", "http://images.example/icon/512.png" },
				{ "caption", "Google Play http://link.example/app" },
				{ "description", "Can you guess who sings this song and the title? Please answer in the comment and join the fun by downloading Guess Song Quiz" }
			};
			FacebookAndroid.showDialog("stream.publish", values);
		}
		else
		{
			Debug.Log("SESSION IS NOT VALID");
			FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.WEB_VIEW);
			// Login alone does not post; sessionOpenedEvent continues the chain.
			FacebookAndroid.loginWithReadPermissions(new string[] { "basic_info" });
		}
	}

	private void OnEnable()
	{
		// Handlers are attached only while enabled and removed in OnDisable, so each event fires
		// once per enabled manager.
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
	}

	private void OnDisable()
	{
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
	}

	private void sessionOpenedEvent()
	{
		Debug.Log("Successfully logged in to Facebook");
		FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_stream", "publish_actions" }, FacebookSessionDefaultAudience.Everyone);
	}

	private void reauthorizationSucceededEvent()
	{
		Debug.Log("reauthorizationSucceededEvent");
		postToFacebookWall();
	}

	private void Start()
	{
		FacebookAndroid.init(false);
	}

	private void Update()
	{
	}
}
