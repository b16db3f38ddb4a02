/*
 * Three-component double vector that keeps X, Y and Z at indices 0 to 2 of the base class's array
 * v. Cross and every operator build a new Vector3d and leave their operands unchanged, and Length
 * is the square root of the vector's dot product with itself.
 */
namespace Pelvenex.Math
{
    public class Vector3d : Matrix31d
    {
        public Vector3d() : base(0, 0, 0) { }

        public Vector3d(double x, double y, double z) : base(x, y, z) { }

        public double X { get => v[0]; set => v[0] = value; }
        public double Y { get => v[1]; set => v[1] = value; }
        public double Z { get => v[2]; set => v[2] = value; }

        public double Length => System.Math.Sqrt(Dot(this));

        public double Dot(Vector3d b)
        {
            return X * b.X + Y * b.Y + Z * b.Z;
        }

        public Vector3d Cross(Vector3d b)
        {
            // For (1, 0, 0) and (0, 1, 0) this gives (0, 0, 1).
            return new Vector3d(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3d operator *(Vector3d a, double s)
        {
            return new Vector3d(a.X * s, a.Y * s, a.Z * s);
        }

        public static Vector3d operator /(Vector3d a, double d)
        {
            return new Vector3d(a.X / d, a.Y / d, a.Z / d);
        }

        public override string ToString()
        {
            return "[" + X + ", " + Y + ", " + Z + "]";
        }
    }
}
