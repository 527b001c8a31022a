// The Unity player's part: starts the game at SplashScene and turns typed commands into a
// player's touches, one frame after each command (README lists the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main ()
	{
		start ();
		while (!Engine.quit) {
			Console.Write ("> ");
			string line = Console.ReadLine ();
			// ReadLine gives null at end of input, so a piped script ends the session even without
			// quit.
			if (line == null)
				break;
			// Piped input does not appear on the terminal, so each command is echoed to keep the
			// transcript readable.
			if (Console.IsInputRedirected)
				Console.WriteLine (line);
			run (line);
		}
	}

	public static void start ()
	{
		Scenes.register ();
		Engine.load ("SplashScene");
		// The first frame runs SplashScene's Start and Update. Any scene requested then loads at
		// the end of that frame, and the second frame starts it.
		Engine.frame ();
		Engine.frame ();
	}

	/// <summary>Carries out one command, then runs a frame (two where it loads a scene).</summary>
	public static void run (string line)
	{
		// Only the first space splits, so "tap Key3 2" gives "tap" and "Key3 2". A blank line
		// gives the empty command, which still runs a frame.
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0]) {
		case "click":
			// Inactive objects are searched too, so a hidden button is reported as inactive rather
			// than missing.
			GameObject target = find (rest, 1, false);
			tk2dUIItem item = target == null ? null : target.GetComponent<tk2dUIItem> ();
			if (item == null)
				Console.WriteLine ("no button " + rest);
			else if (!item.SimulateClick ())
				Console.WriteLine (rest + " is " + (item.enabled ? "inactive" : "disabled"));
			break;
		case "tap":
			int n = 1;
			int space = rest.LastIndexOf (' ');
			// A trailing number picks the nth match, so "tap closeButton 2" finds the second
			// active closeButton. A failed TryParse leaves n at 0, which find never counts down
			// to, hence the reset to 1.
			if (space > 0 && int.TryParse (rest.Substring (space + 1), out n))
				rest = rest.Substring (0, space);
			else
				n = 1;
			GameObject shown = find (rest, n, true);
			// With no path, find gives the first active camera, which turns the object's world
			// position into a screen point.
			GameObject cam = find (null, 1, true);
			if (shown == null || cam == null)
				Console.WriteLine ("nothing called " + rest + " on screen");
			else
				Engine.touch (cam.GetComponent<Camera> ().WorldToScreenPoint (shown.transform.position));
			break;
		case "touch":
			string[] xy = rest.Split (' ');
			Engine.touch (new Vector3 (float.Parse (xy[0], CultureInfo.InvariantCulture), float.Parse (xy[1], CultureInfo.InvariantCulture), 0));
			break;
		case "key":
			// Engine.frame clears the key after OnGUI, so scripts see the release for one frame
			// only.
			Engine.releaseKey (Enum.Parse<KeyCode> (rest));
			break;
		case "wait":
			// One frame runs per sixtieth of a second: "wait 1" runs about 59 frames here, plus
			// the one after the switch. Setting quit stops it early.
			for (float s = float.Parse (rest, CultureInfo.InvariantCulture); s > 1f / 60f && !Engine.quit; s -= 1f / 60f)
				Engine.frame ();
			break;
		case "pause":
		case "resume":
			Engine.pause (words[0] == "pause");
			break;
		case "send":
			int cut = rest.LastIndexOf (' ');
			// The last word is the method and the rest is the object path. With a single word, cut
			// is -1 and no object is looked up.
			GameObject receiver = cut > 0 ? find (rest.Substring (0, cut), 1, false) : null;
			if (receiver == null)
				Console.WriteLine ("no object " + rest);
			else
				receiver.SendMessage (rest.Substring (cut + 1));
			break;
		case "alert":
			if (!EtceteraAndroid.pressAlertButton (rest))
				Console.WriteLine ("no alert button " + rest);
			break;
		case "load":
			Application.LoadLevel (rest);
			break;
		case "look":
			look ();
			break;
		case "quit":
			Engine.quit = true;
			return;
		case "":
			break;
		default:
			Console.WriteLine ("commands: click PATH, tap NAME [N], touch X Y, key NAME, wait SECONDS, pause, resume, send NAME METHOD, alert BUTTON, load SCENE, look, quit");
			// An unknown command prints the list and returns without a frame, so a typo costs no
			// game time.
			return;
		}
		// A scene loaded at the end of the frame starts in the next one, before the player sees it.
		int loads = Engine.loads;
		Engine.frame ();
		if (Engine.loads != loads)
			Engine.frame ();
	}

	/// <summary>The nth object at PATH (a name, or parent/child); with no path, the camera.</summary>
	static GameObject find (string path, int n, bool activeOnly)
	{
		string parent = null, name = path;
		if (path != null && path.Contains ('/')) {
			// Only the direct parent's name is compared, so "shopObject/closeButton" picks the
			// shop's closeButton over the hints panel's.
			parent = path.Substring (0, path.LastIndexOf ('/'));
			name = path.Substring (path.LastIndexOf ('/') + 1);
		}
		foreach (GameObject go in Engine.objects) {
			if (activeOnly && !go.activeInHierarchy)
				continue;
			bool match = path == null ? go.GetComponent<Camera> () != null : go.name == name && (parent == null || (go.transform.parent != null && go.transform.parent.name == parent));
			// Matches are counted in creation order, the order Engine.objects keeps.
			if (match && --n == 0)
				return go;
		}
		return null;
	}

	/// <summary>Each active object that shows something.</summary>
	static void look ()
	{
		foreach (GameObject go in Engine.objects) {
			if (!go.activeInHierarchy)
				continue;
			List<string> shows = new List<string> ();
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh> ();
			tk2dSprite sprite = go.GetComponent<tk2dSprite> ();
			tk2dUIItem item = go.GetComponent<tk2dUIItem> ();
			if (text != null)
				shows.Add ("text \"" + text.text + "\"");
			if (sprite != null)
				shows.Add ("sprite " + sprite.spriteName + " " + sprite.color);
			if (item != null)
				shows.Add (item.enabled ? "button" : "button (disabled)");
			if (go.GetComponent<Collider> () != null)
				shows.Add ("collider");
			if (shows.Count > 0)
				Console.WriteLine (go.name + " at " + go.transform.position + " scale " + go.transform.lossyScale + ": " + string.Join (", ", shows));
		}
	}
}
