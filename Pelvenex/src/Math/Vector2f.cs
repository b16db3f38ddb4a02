/*
 * Read-only float pair; the indexer returns x for 0 and y for every other index, negatives
 * included.
 */
namespace Pelvenex.Math
{
    public struct Vector2f
    {
        readonly float x, y;

        public Vector2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float this[int i] => i == 0 ? x : y;

        public float Length => (float)System.Math.Sqrt(x * x + y * y);
    }
}
