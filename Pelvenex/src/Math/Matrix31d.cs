/*
 * Three doubles in a fixed array, read and written by position 0 to 2; any other index throws.
 */
namespace Pelvenex.Math
{
    /// <summary>
    /// A column of three values.
    /// </summary>
    public class Matrix31d
    {
        protected readonly double[] v = new double[3];

        public Matrix31d(double x, double y, double z)
        {
            v[0] = x;
            v[1] = y;
            v[2] = z;
        }

        public double this[int i] { get => v[i]; set => v[i] = value; }
    }
}
