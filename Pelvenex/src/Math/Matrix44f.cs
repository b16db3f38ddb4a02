/*
 * Inv returns a new matrix and leaves this one unchanged, and the product with a Matrix41f applies
 * the matrix to a four-entry column.
 */
namespace Pelvenex.Math
{
    /// <summary>
    /// A 4x4 single precision matrix, all zeros when made.
    /// </summary>
    public class Matrix44f
    {
        readonly float[,] m = new float[4, 4];

        public float this[int r, int c] { get => m[r, c]; set => m[r, c] = value; }

        /// <summary>
        /// The inverse by Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public Matrix44f Inv()
        {
            // Row operations work on a copy, while res starts as the identity and gets the same
            // operations, so it ends as the inverse.
            var a = (float[,])m.Clone();
            var res = new Matrix44f();
            for (int i = 0; i < 4; i++)
                res[i, i] = 1;
            for (int c = 0; c < 4; c++)
            {
                // The row with the largest absolute value in column c, at or below the diagonal,
                // becomes the pivot and is swapped into row c.
                int p = c;
                for (int r = c + 1; r < 4; r++)
                    if (System.Math.Abs(a[r, c]) > System.Math.Abs(a[p, c])) p = r;
                for (int k = 0; k < 4; k++)
                {
                    float t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t;
                    t = res[c, k]; res[c, k] = res[p, k]; res[p, k] = t;
                }
                // A zero pivot, from a singular matrix, gives infinite or NaN entries.
                float d = a[c, c];
                for (int k = 0; k < 4; k++)
                {
                    a[c, k] /= d;
                    res[c, k] /= d;
                }
                // Clearing column c from every other row, above and below, leaves the identity in
                // a after the last column.
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    float f = a[r, c];
                    for (int k = 0; k < 4; k++)
                    {
                        a[r, k] -= f * a[c, k];
                        res[r, k] -= f * res[c, k];
                    }
                }
            }
            return res;
        }

        public static Matrix41f operator *(Matrix44f a, Matrix41f b)
        {
            var res = new Matrix41f(0, 0, 0, 0);
            for (int r = 0; r < 4; r++)
                for (int k = 0; k < 4; k++)
                    res[r] += a[r, k] * b[k];
            return res;
        }
    }
}
