// Stand-in for Unity's value types: Vector2, Vector3, Quaternion (rotations in degrees, Euler angles
// applied Z, then X, then Y; System.Numerics does the math), Color, Rect, Mathf, GUIStyle and the enums
// that the scripts name.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal N.Vector3 numerics => new N.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        const float Degree = MathF.PI / 180;
        N.Quaternion value;

        Quaternion(N.Quaternion value)
        {
            this.value = value;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.value));

        /// <summary>
        /// Faces the direction with no roll; a zero direction keeps the fallback.
        /// </summary>
        internal static Quaternion LookRotation(Vector3 direction, Quaternion fallback)
        {
            float length = direction.numerics.Length();
            if (length == 0)
            {
                return fallback;
            }
            return Euler(-MathF.Asin(direction.y / length) / Degree, MathF.Atan2(direction.x, direction.z) / Degree, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            N.Vector3 turned = N.Vector3.Transform(point.numerics, rotation.value);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        /// <summary>
        /// Each angle in [0, 360), read back from where the rotation takes the forward, right and up axes.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = this * Vector3.forward;
                Vector3 right = this * new Vector3(1, 0, 0);
                Vector3 up = this * Vector3.up;
                return new Vector3(Angle(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), Angle(MathF.Atan2(forward.x, forward.z)), Angle(MathF.Atan2(right.y, up.y)));
            }
        }

        static float Angle(float radians)
        {
            // Unity's eulerAngles does not round, but this stub rounds each angle to three
            // decimals, so float noise such as 29.99998 reads back as exactly 30.
            float degrees = MathF.Round(radians / Degree, 3);
            return (degrees % 360 + 360) % 360;
        }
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

        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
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
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)MathF.Round(f);
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum TextAnchor { UpperLeft }

    /// <summary>
    /// Escape is the only key here and has the value 0, whereas Unity's KeyCode.Escape is 27.
    /// </summary>
    public enum KeyCode { Escape }
}
