/*
 * Checks GraphView's automatic scaling, its left-drag zoom and the freeing of its off-screen
 * buffer on resize, plus Axis pixel mapping and Series limits. MouseGraphView exposes the
 * protected mouse handlers so that a drag can be played without a window.
 */
using Pelvenex.Controls.Graph;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelvenex.Tests
{
    public class GraphTests
    {
        class MouseGraphView : GraphView
        {
            public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public new void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
            public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        static Series MakeSeries(params float[] xy)
        {
            var s = new Series("s", Color.Blue);
            for (int i = 0; i < xy.Length; i += 2)
                s.Add(xy[i], xy[i + 1]);
            return s;
        }

        [Fact]
        public void AutoScaleCoversAllSeriesAndSkipsEmptyOnes()
        {
            var gv = new GraphView();
            gv.Add(new Series("empty", Color.Black));
            gv.Add(MakeSeries(1, 10, 4, 20));
            gv.Add(MakeSeries(2, 15, 6, 30));

            gv.AutoScaleAxes();

            // X fits the data range of 1 to 6 exactly, while Y comes out 1 beyond the data range
            // of 10 to 30 on each side. The empty series moves neither axis.
            Assert.Equal(1, gv.Xaxis.Min);
            Assert.Equal(6, gv.Xaxis.Max);
            Assert.Equal(9, gv.Yaxis.Min, 3);
            Assert.Equal(31, gv.Yaxis.Max, 3);
        }

        [Fact]
        public void LeftDragZoomsToTheBoxAndAPlainClickDoesNot()
        {
            var gv = new MouseGraphView { Size = new Size(400, 300) };
            var area = gv.GraphArea;
            int x1 = area.Left + 50, y1 = area.Top + 20, x2 = area.Left + 150, y2 = area.Top + 120;
            // The expected limits are mapped from the box corners beforehand. Y pixels grow
            // downward, so the lower corner y2, mapped from Bottom to Top, gives ymin.
            float xmin = gv.Xaxis.MapToAxis(x1, area.Left, area.Right), xmax = gv.Xaxis.MapToAxis(x2, area.Left, area.Right);
            float ymin = gv.Yaxis.MapToAxis(y2, area.Bottom, area.Top), ymax = gv.Yaxis.MapToAxis(y1, area.Bottom, area.Top);

            gv.Down(x1, y1);
            // A press and release at one point must leave the axis at its starting minimum of -1.
            gv.Up(x1, y1);
            Assert.Equal(-1, gv.Xaxis.Min);

            gv.Down(x1, y1);
            gv.Move(x2, y2);
            gv.Up(x2, y2);

            Assert.Equal(xmin, gv.Xaxis.Min);
            Assert.Equal(xmax, gv.Xaxis.Max);
            Assert.Equal(ymin, gv.Yaxis.Min);
            Assert.Equal(ymax, gv.Yaxis.Max);
        }

        [Fact]
        public void AResizeFreesTheOldBufferAndAnEmptySizeDoesNotThrow()
        {
            using (var gv = new GraphView { Size = new Size(400, 300) })
            {
                var old = (Bitmap)typeof(GraphView).GetField("m_offscreenImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gv);
                gv.Size = new Size(0, 0);
                // A disposed Bitmap throws ArgumentException from Width. The resize to 0 by 0
                // therefore freed the old buffer, and did so without throwing itself.
                Assert.Throws<System.ArgumentException>(() => old.Width);
            }
        }

        [Fact]
        public void AxisMapsValuesToPixelsAndBack()
        {
            var axis = new Axis("x", -1, 1);
            // The axis range is -1 to 1. The value 0 is halfway, which gives 100 on 0..200, and
            // the maximum 1 lands on the second bound, 0. Pixel 150 is 0.75 of the way across, so
            // it maps to -1 + 0.75 * 2 = 0.5.
            Assert.Equal(100, axis.MapToRange(0, 0, 200));
            Assert.Equal(0, axis.MapToRange(1, 200, 0));
            Assert.Equal(0.5f, axis.MapToAxis(150, 0, 200));
        }

        [Fact]
        public void SeriesLimitsFollowTheAddedPoints()
        {
            var s = MakeSeries(5, 5, 7, 3);
            Assert.Equal(5, s.Xmin);
            Assert.Equal(7, s.Xmax);
            Assert.Equal(3, s.Ymin);
            Assert.Equal(5, s.Ymax);
        }
    }
}
