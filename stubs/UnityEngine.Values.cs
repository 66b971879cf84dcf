// Stand-in for Unity's value types and maths (not Unity itself): only what the game's scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 size => new Vector2(width, height);
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)System.Math.Floor(f);
		/// <summary>
		/// Min and Max exist here only in their int forms, whereas Unity also has float and
		/// params-array overloads.
		/// </summary>
		public static int Min(int a, int b) => System.Math.Min(a, b);
		public static int Max(int a, int b) => System.Math.Max(a, b);
		public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>The int form: the upper bound is excluded.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
