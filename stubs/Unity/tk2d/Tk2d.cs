// Stand-in for 2D Toolkit: the UI item, text mesh, sprite and camera the scripts use.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;

	/// <summary>A player's click: raised only while the item is enabled and its object active.</summary>
	public bool SimulateClick ()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return false;
		if (OnClick != null)
			OnClick ();
		return true;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;

	public void Commit ()
	{
	}
}

/// <summary>Sprites here have no size: a collider is one unit times the object's scale.</summary>
public class tk2dSpriteCollectionSize
{
	public static tk2dSpriteCollectionSize PixelsPerMeter (float pixelsPerMeter)
	{
		return new tk2dSpriteCollectionSize ();
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName;

	public void SetSprite (string name)
	{
		spriteName = name;
	}

	/// <summary>A new object named after the texture, showing it.</summary>
	public static GameObject CreateFromTexture (Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
	{
		GameObject go = new GameObject (texture.name);
		go.AddComponent<tk2dSprite> ().spriteName = texture.name;
		return go;
	}
}

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance;

	void Awake ()
	{
		Instance = this;
	}
}

namespace tk2dRuntime.TileMap
{
	class TileMapNamespace
	{
	}
}
