/*
 * A 2D float point; subtraction and division by a float each make a new point, member by member.
 */
namespace Pelvenex.Math
{
    public struct Point2f
    {
        public float X { get; set; }
        public float Y { get; set; }

        public Point2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Point2f operator -(Point2f a, Point2f b)
        {
            return new Point2f(a.X - b.X, a.Y - b.Y);
        }

        public static Point2f operator /(Point2f a, float d)
        {
            return new Point2f(a.X / d, a.Y / d);
        }
    }
}
