/*
 * A column of four floats indexed 0 to 3; multiplying by s scales each entry into a new Matrix41f.
 */
namespace Pelvenex.Math
{
    public class Matrix41f
    {
        readonly float[] v = new float[4];

        public Matrix41f(float a, float b, float c, float d)
        {
            v[0] = a;
            v[1] = b;
            v[2] = c;
            v[3] = d;
        }

        public float this[int i] { get => v[i]; set => v[i] = value; }

        public static Matrix41f operator *(Matrix41f a, float s)
        {
            return new Matrix41f(a[0] * s, a[1] * s, a[2] * s, a[3] * s);
        }
    }
}
