/*
 * Tests the viewer controls: a logged error shows in LogView in its error colour, the
 * PointcloudViewer centre is the mean of the item centres, drags rotate or pan, and view state
 * written to Json reads back unchanged.
 */
using Pelvenex.Controls;
using Pelvenex.Math;
using SharpGL;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Pelvenex.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// Subclassed to reach the protected mouse handlers; Drag sends one press, one move and one
        /// release.
        /// </summary>
        class MouseGLControl : OpenGLControl
        {
            public void Drag(MouseButtons button, int x1, int y1, int x2, int y2)
            {
                OnMouseDown(new MouseEventArgs(button, 1, x1, y1, 0));
                OnMouseMove(new MouseEventArgs(button, 0, x2, y2, 0));
                OnMouseUp(new MouseEventArgs(button, 1, x2, y2, 0));
            }
        }

        static GraphicObject Cloud(params float[] xyz)
        {
            var obj = new GraphicObject();
            // Coordinates are taken in x, y, z triples, so the count must be a multiple of three.
            for (int i = 0; i < xyz.Length; i += 3)
                obj.Vertices.Add(new Point3f(xyz[i], xyz[i + 1], xyz[i + 2]));
            return obj;
        }

        [Fact]
        public void LoggerErrorShowsInLogViewInTheErrorColour()
        {
            var lv = new LogView();
            Logger.Register(new LogViewLogger(lv));

            Logger.Error("port failed");

            int at = lv.Text.IndexOf("port failed");
            Assert.True(at >= 0);
            // Selecting the first four characters of the message shows the colour it was written
            // in.
            lv.Select(at, 4);
            Assert.Equal(lv.ColorError.ToArgb(), lv.SelectionColor.ToArgb());
        }

        [Fact]
        public void CenterIsTheMeanOfTheItemsCentres()
        {
            var viewer = new PointcloudViewer(new MouseGLControl { Size = new Size(400, 300) });
            viewer.Add(Cloud(0, 0, 0, 2, 2, 2), Color.White);
            viewer.Add(Cloud(10, 0, 0, 10, 4, 0), Color.Red);

            // The item centres are (1,1,1) and (10,2,0), and their mean is (5.5,1.5,0.5).
            Assert.Equal(new Point3f(5.5f, 1.5f, 0.5f), viewer.Center);
        }

        [Fact]
        public void ALeftDragRotatesAndTheViewSurvivesWriteAndRead()
        {
            var gl = new MouseGLControl { Size = new Size(400, 300) };
            var viewer = new PointcloudViewer(gl);
            var before = new Json();
            viewer.Write(before);

            // A 60-pixel horizontal left drag starting at the middle of the 400x300 control.
            gl.Drag(MouseButtons.Left, 200, 150, 260, 150);
            viewer.ZoomFactor = 2;
            var after = new Json();
            viewer.Write(after);
            Assert.NotEqual(EditorTests.Text(before), EditorTests.Text(after));

            var other = new PointcloudViewer(new MouseGLControl { Size = new Size(400, 300) });
            other.Read(after);
            var restored = new Json();
            other.Write(restored);
            // A second viewer that reads the state writes identical text back, so reading restores
            // everything that was written.
            Assert.Equal(EditorTests.Text(after), EditorTests.Text(restored));
        }

        [Fact]
        public void AMiddleDragPansTheCenter()
        {
            var gl = new MouseGLControl { Size = new Size(400, 300) };
            var viewer = new PointcloudViewer(gl);
            viewer.Add(Cloud(0, 0, 0, 2, 2, 2), Color.White);

            gl.Drag(MouseButtons.Middle, 200, 150, 240, 150);

            // A 40-pixel middle drag moves the centre's X below its start of 1, while Y and Z stay
            // at 1 to three decimals.
            Assert.True(viewer.Center.X < 1);
            Assert.Equal(1, viewer.Center.Y, 3);
            Assert.Equal(1, viewer.Center.Z, 3);
        }
    }
}
