//Stand-in of Unity's UnityEngine (not Unity): the value types and enums that the game calls.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	//Rotations are taken and not kept: nothing in the game reads them back.
	public struct Quaternion
	{
		public static Quaternion identity = new Quaternion();
		/// <summary>
		/// The angles are ignored and identity is returned, whereas Unity's Euler builds the
		/// matching rotation.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return identity; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		/// <summary>
		/// Gives bare numbers such as (0, 0, 1, 1), unlike Unity, which labels each field and
		/// prints two decimals.
		/// </summary>
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color yellow = new Color(1, 0.92f, 0.016f), white = new Color(1, 1, 1), black = new Color(0, 0, 0);
	}

	//Scale and translation only: what GUI.matrix is given.
	public struct Matrix4x4
	{
		public float m00, m11, m03, m13;
		public static Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { m00 = scale.x, m11 = scale.y, m03 = position.x, m13 = position.y };
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Moved }

	public enum KeyCode { Escape, LeftArrow }

	public enum TextAnchor { MiddleCenter }

	public enum FontStyle { Normal, Bold }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
}
