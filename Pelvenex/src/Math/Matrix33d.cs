/*
 * A 3x3 matrix of doubles, all zeros when made, stored row by row, with products and an inverse.
 */
namespace Pelvenex.Math
{
    public class Matrix33d
    {
        readonly double[] m = new double[9];

        public double this[int r, int c] { get => m[r * 3 + c]; set => m[r * 3 + c] = value; }

        public static Matrix33d operator *(Matrix33d a, Matrix33d b)
        {
            var res = new Matrix33d();
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    for (int k = 0; k < 3; k++)
                        res[r, c] += a[r, k] * b[k, c];
            return res;
        }

        public static Vector3d operator *(Matrix33d a, Vector3d v)
        {
            return new Vector3d(a[0, 0] * v.X + a[0, 1] * v.Y + a[0, 2] * v.Z,
                a[1, 0] * v.X + a[1, 1] * v.Y + a[1, 2] * v.Z,
                a[2, 0] * v.X + a[2, 1] * v.Y + a[2, 2] * v.Z);
        }

        /// <summary>
        /// The inverse through the adjugate, each cofactor over the determinant.
        /// </summary>
        public Matrix33d Inv()
        {
            var res = new Matrix33d();
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                {
                    // The cyclic row and column picks give each cofactor its sign, and r and c are
                    // swapped so res holds the adjugate; for the identity, res[0, 0] is 1·1 - 0·0
                    // = 1.
                    int r1 = (c + 1) % 3, r2 = (c + 2) % 3, c1 = (r + 1) % 3, c2 = (r + 2) % 3;
                    res[r, c] = this[r1, c1] * this[r2, c2] - this[r1, c2] * this[r2, c1];
                }
            // Row 0 times the adjugate's column 0 is the determinant; with det 0, the entries
            // become infinite or NaN.
            double det = this[0, 0] * res[0, 0] + this[0, 1] * res[1, 0] + this[0, 2] * res[2, 0];
            for (int i = 0; i < 9; i++)
                res.m[i] /= det;
            return res;
        }
    }
}
