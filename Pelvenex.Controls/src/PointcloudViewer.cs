/*
 * Turns mouse input on a SharpGL control into view state for a point-cloud display. Left drag
 * rotates through an arcball, middle drag pans the Center point, and the wheel zooms or, with Alt
 * held, changes point size. The control is set to manual rendering, so every handler that changes
 * state calls DoRender itself. Added objects are kept as GraphicItems, and adding or clearing
 * deletes the shared display list so the scene is rebuilt. Only the zoom factor and the arcball
 * rotation go to and from Json.
 */
using Pelvenex.Math;
using SharpGL;
using SharpGL.SceneGraph;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvenex.Controls
{
    public partial class PointcloudViewer : IJsonSerializable
    {
        #region class ArcBall

        /// <summary>
        /// Click stores a start point on a virtual unit sphere and snapshots the rotation so far.
        /// Each Drag then sets Transform to the rotation carrying the start point to the current
        /// one, times that snapshot. SetBound must run with the viewport size before any point is
        /// mapped, since radius starts at zero.
        /// </summary>
        public class ArcBall
        {
            Vector3d va = new Vector3d();
            Vector3d vb = new Vector3d();

            float width = 0;
            float height = 0;
            float radius = 0;

            public Matrix44d Transform { get; set; } = new Matrix44d();
            Point2f center = new Point2f();

            /// <summary>
            /// Scales the sphere angle: a drag spanning 90° on the sphere turns the view by 45°.
            /// </summary>
            double sensitivity = 0.5;

            Matrix44d lastRot = new Matrix44d();

            public ArcBall()
            {
                Transform.SetIdentity();
                lastRot.SetIdentity();
            }

            public void Drag(float x, float y)
            {
                Drag(new Point2f(x, y));
            }

            public void Drag(int x, int y)
            {
                Drag(new Point2f(x, y));
            }

            public void Click(float x, float y)
            {
                Click(new Point2f(x, y));
            }

            public void Click(int x, int y)
            {
                Click(new Point2f(x, y));
            }

            /// <summary>
            /// The axis is the cross product of the start and current sphere points, and the angle
            /// is the arccosine of their dot product, so both must be unit vectors, which
            /// MapToSphere returns. When the cross product is shorter than 0.001, the points are
            /// nearly parallel and give no usable axis, so Transform is left unchanged.
            /// </summary>
            public void Drag(Point2f pos)
            {
                vb = MapToSphere(pos);

                var n = va.Cross(vb);
                if (n.Length < 0.001)
                {
                    return;
                }

                var angle = System.Math.Acos(va.Dot(vb)) * sensitivity;

                Transform = Utils.CreateTransform(Utils.RotMat(n, angle), new Matrix31d(0, 0, 0));
                Transform = Transform * lastRot;
            }

            public void Click(Point2f pos)
            {
                // The Transform snapshot taken below becomes the base that every Drag multiplies
                // onto until the next Click.
                va = MapToSphere(pos);
                vb = va;

                lastRot = Transform;
            }

            public void SetBound(float w, float h)
            {
                width = w;
                height = h;
                center.X = w / 2;
                center.Y = h / 2;
                // Radius is half the window diagonal, so even the corners reach the sphere. For
                // 800×600 the center is (400,300) and the radius 500.
                radius = (float)System.Math.Sqrt(w * w + h * h) / 2;
            }

            /// <summary>
            /// With 800×600 bounds, pixel (700,300) gives (0.6,0) and z = sqrt(1−0.36) = 0.8, so
            /// (0.6,0,0.8). Y is negated because screen rows grow downward. Points beyond one
            /// radius, which only lie outside the window, are scaled onto the rim with z = 0.
            /// </summary>
            Vector3d MapToSphere(Point2f pos)
            {
                var vc = (pos - center) / radius;
                var v = new Vector2f(vc.X, -vc.Y);

                Vector3d p;
                if (v.Length > 1.0)
                {
                    p = new Vector3d(v[0], v[1], 0) / v.Length;
                }
                else
                {
                    p = new Vector3d(v[0], v[1], System.Math.Sqrt(1.0f - v.Length * v.Length));
                }

                return p;
            }

            public void TransformMatrix(OpenGL gl)
            {
                double[] dbArray = new double[16];

                // gl.MultMatrix reads 16 values in column-major order, and the transpose is taken
                // before flattening for that layout. The result multiplies the current GL matrix
                // rather than replacing it.
                var transformMat = Transform.Transpose();
                for (int i = 0; i < 16; ++i)
                {
                    dbArray[i] = transformMat[i];
                }

                gl.MultMatrix(dbArray);
            }

            public Vector3d GetRPY()
            {
                // The Euler angles come back in radians; ×180/π turns them into degrees.
                return Utils.EuleurRzRyRx(Transform.R3) * 180 / System.Math.PI;
            }
        }

        #endregion class ArcBall

        #region class GraphicItem

        public class GraphicItem
        {
            public GraphicObject GObject { get; set; } = null;
            public Color Color { get; set; } = Color.White;

            public bool Visible { get; set; } = true;

            public GraphicItem(GraphicObject obj, Color color)
            {
                GObject = obj;
                Color = color;
            }
        }

        #endregion class GraphicItem

        #region class SphereROI

        public class SphereROI
        {
            public Point3f Position { get; set; }
            public float Radius { get; set; } = 1;
            public Color Color { get; set; } = Color.Magenta;

            public SphereROI(Point3f pos, float radius, Color color)
            {
                Position = pos;
                Radius = radius;
                Color = color;
            }

            public SphereROI(Vector3d pos, float radius, Color color)
            {
                Position = new Point3f((float)pos[0], (float)pos[1], (float)pos[2]);
                Radius = radius;
                Color = color;
            }
        }

        #endregion class SphereROI

        enum MouseAction
        {
            None = 0,
            Rotate = 1,
            Pan = 2,
        }

        #region Members

        OpenGLControl _glControl = null;
        DisplayList _displayList = new DisplayList();

        ContextMenuStrip _ctxMenu = new ContextMenuStrip();

        Matrix44f _MVP = new Matrix44f();

        ArcBall _arcBall = new ArcBall();

        public List<GraphicItem> Items { get; set; } = new List<GraphicItem>();
        public List<SphereROI> SphereROIs { get; set; } = new List<SphereROI>();

        public float ZoomFactor { get; set; } = 1;
        public Point3f Center { get; protected set; } = new Point3f(0, 0, 0);
        public int SphereROIOpacity { get; set; } = 160;
        public bool ShowTexture { get; set; } = false;
        public float PointSize { get; set; } = 1;
        public bool EnableLightning { get; set; } = true;
        public Color GLBackgroundColor { get; set; } = Color.FromArgb(0, 43, 54);

        Point2f mousePos = new Point2f();

        #endregion Members

        #region Methods

        /// <summary>
        /// Empties both lists and deletes the display list, but does not redraw.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            SphereROIs.Clear();

            ResetDisplayList();
        }

        public void ClearSphereROI()
        {
            SphereROIs.Clear();
        }

        void ResetDisplayList()
        {
            _displayList.Delete(_glControl.OpenGL);
        }

        /// <summary>
        /// Null objects and objects without vertices are ignored without error. Center becomes the
        /// mean of all item centers, which drops any pan offset: centers (0,0,0) and (2,4,0) give
        /// (1,2,0). Items holds at least one entry by then, so the division never divides by zero.
        /// </summary>
        public void Add(GraphicObject obj, Color color)
        {
            if (obj == null) return;
            if (obj.VertexCount == 0) return;

            ResetDisplayList();

            obj.CalcBoundingBox();
            Items.Add(new GraphicItem(obj, color));

            Center = new Point3f(0, 0, 0);
            foreach (var o in Items)
            {
                Center += o.GObject.Center;
            }
            Center /= Items.Count;

            _glControl.DoRender();
        }

        /// <summary>
        /// Only stores the sphere; nothing redraws until the next DoRender.
        /// </summary>
        public void AddSphereROI(Point3f position, float radius, Color color)
        {
            SphereROIs.Add(new SphereROI(position, radius, color));
        }

        public PointcloudViewer(OpenGLControl glControl)
        {
            _glControl = glControl;

            // With Manual, the control draws only when DoRender is called, so every handler below
            // calls it.
            _glControl.RenderTrigger = RenderTrigger.Manual;
            _glControl.DrawFPS = true;

            // These locals, captured by the handlers, hold the drag state shared between them.
            MouseAction action = MouseAction.None;
            Point2f lastMousePos = new Point2f(0, 0);
            _glControl.MouseDown += (_sender, _e) =>
            {
                // A mode starts only when none is active, so pressing a second button mid-drag
                // changes nothing.
                if (action == MouseAction.None)
                {
                    if (_e.Button == MouseButtons.Left)
                    {
                        action = MouseAction.Rotate;
                        _arcBall.Click(_e.X, _e.Y);
                    }
                    else if (_e.Button == MouseButtons.Middle)
                    {
                        action = MouseAction.Pan;
                        lastMousePos = new Point2f(_e.X, _e.Y);
                    }
                }
            };
            _glControl.MouseUp += (_sender, _e) =>
            {
                // The last Drag uses the release position. Releasing any button then ends whatever
                // mode was active.
                if (action == MouseAction.Rotate)
                {
                    _arcBall.Drag(_e.X, _e.Y);
                }

                action = MouseAction.None;

                _glControl.DoRender();
            };
            _glControl.MouseMove += (_sender, _e) =>
            {
                mousePos.X = _e.X;
                mousePos.Y = _e.Y;

                if (action == MouseAction.Rotate)
                {
                    _arcBall.Drag(_e.X, _e.Y);
                    _glControl.DoRender();
                }
                else if (action == MouseAction.Pan)
                {
                    // The pixel delta is divided by the control size, with X negated: a 100-pixel
                    // move right on an 800-pixel width gives −0.125. With w = 0, the inverse MVP
                    // maps it as a direction with no translation. The ×100 then scales it into a
                    // pan step added to Center.
                    var th = mousePos - lastMousePos;
                    var newModelMatPos = new Matrix41f(-th.X / _glControl.Width, th.Y / _glControl.Height, 0, 0);
                    var mvpi = _MVP.Inv();
                    var mm = mvpi * newModelMatPos;

                    mm *= 100.0f;

                    Center = new Point3f(Center.X + mm[0], Center.Y + mm[1], Center.Z + mm[2]);

                    // Moving lastMousePos forward makes each event pan by the increment since the
                    // previous event, not since the press.
                    lastMousePos.X = mousePos.X;
                    lastMousePos.Y = mousePos.Y;

                    _glControl.DoRender();
                }
            };
            _glControl.Resize += (_sender, _e) =>
            {
                _arcBall.SetBound(_glControl.Width, _glControl.Height);
                _glControl.DoRender();
            };
            _glControl.MouseWheel += (_sender, _e) =>
            {
                // A Delta of zero counts as a downward turn. Point size steps by one and is
                // clamped to 1..16. Zoom changes by a factor of 1.1 per event and is clamped to
                // 0.001..1000.
                if ((Control.ModifierKeys & Keys.Alt) != 0)
                {
                    if (_e.Delta > 0) PointSize++;
                    else PointSize--;

                    if (PointSize < 1) PointSize = 1;
                    if (PointSize > 16) PointSize = 16;
                }
                else
                {
                    if (_e.Delta > 0) ZoomFactor *= 1.1f;
                    else ZoomFactor /= 1.1f;

                    if (ZoomFactor < 0.001f) ZoomFactor = 0.001f;
                    if (ZoomFactor > 1000f) ZoomFactor = 1000f;
                }

                _glControl.DoRender();
            };

            // Gives the arcball a radius before any Resize event arrives.
            _arcBall.SetBound(_glControl.Width, glControl.Height);

            _glControl.OpenGLDraw += glControl_OpenGLDraw;
            _glControl.OpenGLInitialized += glControl_OpenGLInitialized;

            SetupContextMenu();
        }

        void SetupContextMenu()
        {
            _ctxMenu.Items.Clear();
            var item_EnableLightning = new ToolStripMenuItem("Enable Lighting");
            item_EnableLightning.Name = "EnableLighting";
            item_EnableLightning.Checked = EnableLightning;
            // The item does not toggle its own check, so the handler flips Checked and copies it
            // into EnableLightning.
            item_EnableLightning.Click += (object o_, EventArgs e_) =>
            {
                item_EnableLightning.Checked = !item_EnableLightning.Checked;
                EnableLightning = item_EnableLightning.Checked;
                _glControl.Invalidate();
            };
            _ctxMenu.Items.Add(item_EnableLightning);

            ToolStripMenuItem item_Properties = new ToolStripMenuItem("Properties...");
            // Opens FormProperty modally for this viewer; the using disposes it once it closes.
            item_Properties.Click += (object o_, EventArgs e_) =>
            {
                using FormProperty f = new FormProperty(this);
                f.ShowDialog();
            };
            _ctxMenu.Items.Add(item_Properties);

            _glControl.ContextMenuStrip = _ctxMenu;
        }

        private void PointcloudViewer_Load(object sender, EventArgs e)
        {
        }

        private void glControl_OpenGLInitialized(object sender, EventArgs e)
        {
            OpenGL gl = _glControl.OpenGL;

            // Depth testing makes nearer points hide farther ones.
            gl.Enable(OpenGL.GL_DEPTH_TEST);
        }

        #endregion Methods

        #region Serialization Interface

        /// <summary>
        /// Only zoom and the arcball rotation are saved; Center, point size and lighting are not.
        /// </summary>
        public void Write(Json node)
        {
            node["Zoom"] = ZoomFactor;
            node["Matrix"].From(_arcBall.Transform);
        }

        /// <summary>
        /// The restored Transform also becomes the base of the next rotation drag, since Click
        /// copies it into lastRot.
        /// </summary>
        public void Read(Json node)
        {
            ZoomFactor = (float)node["Zoom"];
            _arcBall.Transform = node["Matrix"].To<Matrix44d>();

            _glControl.DoRender();
        }

        #endregion Serialization Interface
    }
}
