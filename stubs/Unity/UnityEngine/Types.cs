// Stand-in for Unity's value types the scripts use: vectors, quaternion, colour, rect, ray, enums.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.##") + ", " + y.ToString ("0.##") + ", " + z.ToString ("0.##") + ")";
		}
	}

	/// <summary>Kept as its raw components: the scripts step them by hand.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }

		public override string ToString ()
		{
			return "RGBA(" + r.ToString ("0.###") + ", " + g.ToString ("0.###") + ", " + b.ToString ("0.###") + ", " + a.ToString ("0.###") + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	/// <summary>Always along +z: the camera is orthographic.</summary>
	public struct Ray
	{
		/// <summary>
		/// Only an origin is kept here; Unity's Ray also carries a normalized direction.
		/// </summary>
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum RuntimePlatform
	{
		Android
	}
}
