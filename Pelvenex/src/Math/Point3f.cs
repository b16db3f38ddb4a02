/*
 * A 3D float point with member-wise sum and integer division, written to and read from a Json
 * array.
 */
namespace Pelvenex.Math
{
    /// <summary>
    /// Written to Json as the array [x, y, z].
    /// </summary>
    public struct Point3f : IJsonSerializable
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public Point3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Point3f operator +(Point3f a, Point3f b)
        {
            return new Point3f(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        /// <summary>
        /// The int divisor is converted to float, so (min + max) / 2 gives the midpoint.
        /// </summary>
        public static Point3f operator /(Point3f a, int d)
        {
            return new Point3f(a.X / d, a.Y / d, a.Z / d);
        }

        public void Write(Json node)
        {
            node[0] = X;
            node[1] = Y;
            node[2] = Z;
        }

        public void Read(Json node)
        {
            // Missing entries read as 0, since the indexer adds null nodes.
            X = (float)node[0];
            Y = (float)node[1];
            Z = (float)node[2];
        }
    }
}
