using System.Text;

namespace Pelvenex.Math
{
    /// <summary>
    /// A 4x4 matrix, all zeros when made. Its linear index runs row by row, and it is written to
    /// Json as those 16 numbers.
    /// </summary>
    public class Matrix44d : IJsonSerializable
    {
        readonly double[] m = new double[16];

        public double this[int i] { get => m[i]; set => m[i] = value; }

        public double this[int r, int c] { get => m[r * 4 + c]; set => m[r * 4 + c] = value; }

        public void SetIdentity()
        {
            for (int i = 0; i < 16; i++)
                m[i] = i % 5 == 0 ? 1 : 0;
        }

        public static Matrix44d operator *(Matrix44d a, Matrix44d b)
        {
            var res = new Matrix44d();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    for (int k = 0; k < 4; k++)
                        res[r, c] += a[r, k] * b[k, c];
            return res;
        }

        public Matrix44d Transpose()
        {
            var res = new Matrix44d();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    res[c, r] = this[r, c];
            return res;
        }

        /// <summary>
        /// The upper left 3x3 part, the rotation of a transform.
        /// </summary>
        public Matrix33d R3
        {
            get
            {
                var res = new Matrix33d();
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 3; c++)
                        res[r, c] = this[r, c];
                return res;
            }
        }

        /// <summary>
        /// The last column's first three values, the translation of a transform.
        /// </summary>
        public Vector3d T3 => new Vector3d(this[0, 3], this[1, 3], this[2, 3]);

        public void Write(Json node)
        {
            for (int i = 0; i < 16; i++)
                node[i] = m[i];
        }

        public void Read(Json node)
        {
            for (int i = 0; i < 16; i++)
                m[i] = node[i];
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            for (int r = 0; r < 4; r++)
                sb.Append("[" + this[r, 0] + ", " + this[r, 1] + ", " + this[r, 2] + ", " + this[r, 3] + "]" + (r < 3 ? "\n" : ""));
            return sb.ToString();
        }
    }
}
