using Pelvenex.Math;
using System.Collections.Generic;
using System.Drawing;

namespace Pelvenex.Controls
{
    /// <summary>
    /// A point set: its vertices and, for drawing with ShowTexture, one colour per vertex.
    /// </summary>
    public class GraphicObject
    {
        public List<Point3f> Vertices { get; } = new List<Point3f>();
        public List<Color> Colors { get; } = new List<Color>();

        public int VertexCount => Vertices.Count;

        /// <summary>
        /// The centre of the bounding box, set by CalcBoundingBox.
        /// </summary>
        public Point3f Center { get; private set; }

        public void CalcBoundingBox()
        {
            if (VertexCount == 0) return;
            Point3f min = Vertices[0], max = Vertices[0];
            foreach (var v in Vertices)
            {
                min = new Point3f(System.Math.Min(min.X, v.X), System.Math.Min(min.Y, v.Y), System.Math.Min(min.Z, v.Z));
                max = new Point3f(System.Math.Max(max.X, v.X), System.Math.Max(max.Y, v.Y), System.Math.Max(max.Z, v.Z));
            }
            Center = (min + max) / 2;
        }
    }
}
