// Stand-in for the Unity engine: the value types that the scripts use. Matrix4x4 keeps scale
// and offset only, as no script rotates the GUI.
namespace UnityEngine
{
    /// <summary>
    /// Value types with plain public fields; TRS ignores its rotation and z, and Rect prints bare
    /// numbers, unlike Unity, which applies both and labels each printed value.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Matrix4x4
    {
        public float m00, m11, m03, m13;

        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) =>
            new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) =>
            point.x >= x && point.y >= y && point.x < x + width && point.y < y + height;

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }
}
