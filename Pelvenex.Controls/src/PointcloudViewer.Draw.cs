/*
 * Each redraw clears the view to GLBackgroundColor and loads the projection and model view into
 * OpenGL. It also builds the same product in Pelvenex.Math into _MVP, which the middle-button pan
 * uses. Points of the visible Items are compiled into _displayList on a draw where its List is 0,
 * and later frames replay that list instead of walking Items. Sphere ROIs are then drawn over the
 * points with alpha blending.
 */
using Pelvenex.Math;
using SharpGL;
using System;
using System.Drawing;

namespace Pelvenex.Controls
{
    public partial class PointcloudViewer
    {
        /// <summary>
        /// The camera looks at Center from this far away, in model units.
        /// </summary>
        const double EyeDistance = 200;
        /// <summary>
        /// Shared by gl.Perspective and by Perspective below, so the GL projection and _MVP agree.
        /// </summary>
        const double FieldOfViewDeg = 45;
        const double NearPlane = 1;
        const double FarPlane = 100000;

        private void glControl_OpenGLDraw(object sender, EventArgs e)
        {
            OpenGL gl = _glControl.OpenGL;
            // Height is held at least 1, so a zero-height control gives aspect Width / 1 rather
            // than an infinite aspect; 800 by 600 gives 1.333.
            double aspect = (double)_glControl.Width / System.Math.Max(1, _glControl.Height);

            gl.ClearColor(GLBackgroundColor.R / 255f, GLBackgroundColor.G / 255f, GLBackgroundColor.B / 255f, 1);
            gl.Clear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);

            gl.MatrixMode(OpenGL.GL_PROJECTION);
            gl.LoadIdentity();
            gl.Perspective(FieldOfViewDeg, aspect, NearPlane, FarPlane);

            // Model view: back off the eye, zoom, rotate by the arcball, then bring Center to the
            // origin.
            gl.MatrixMode(OpenGL.GL_MODELVIEW);
            gl.LoadIdentity();
            gl.Translate(0, 0, -EyeDistance);
            gl.Scale(ZoomFactor, ZoomFactor, ZoomFactor);
            _arcBall.TransformMatrix(gl);
            // GL multiplies each call on the right, so this last translate is the first one
            // applied to a vertex.
            gl.Translate(-Center.X, -Center.Y, -Center.Z);

            // The same matrices in Pelvenex.Math, which the middle-button pan inverts.
            var mvp = Perspective(aspect) * ScaleTranslation(ZoomFactor, 0, 0, -EyeDistance)
                * _arcBall.Transform * ScaleTranslation(1, -Center.X, -Center.Y, -Center.Z);
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    _MVP[r, c] = (float)mvp[r, c];

            if (EnableLightning)
            {
                gl.Enable(OpenGL.GL_LIGHTING);
                gl.Enable(OpenGL.GL_LIGHT0);
                gl.Enable(OpenGL.GL_COLOR_MATERIAL);
            }
            else
            {
                gl.Disable(OpenGL.GL_LIGHTING);
            }

            gl.PointSize(PointSize);
            // A List of 0 means no list has been compiled yet, so DrawItems runs only here,
            // between New and End.
            if (_displayList.List == 0)
            {
                _displayList.Generate(gl);
                _displayList.New(gl);
                DrawItems(gl);
                _displayList.End(gl);
            }
            _displayList.Call(gl);

            // Blending is on only while the spheres are drawn, so each sphere's alpha lets the
            // points behind it show.
            gl.Enable(OpenGL.GL_BLEND);
            gl.BlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
            foreach (var roi in SphereROIs)
            {
                gl.PushMatrix();
                gl.Translate(roi.Position.X, roi.Position.Y, roi.Position.Z);
                gl.Color(roi.Color.R, roi.Color.G, roi.Color.B, (byte)SphereROIOpacity);
                var quadric = gl.NewQuadric();
                gl.Sphere(quadric, roi.Radius, 32, 16);
                gl.DeleteQuadric(quadric);
                gl.PopMatrix();
            }
            gl.Disable(OpenGL.GL_BLEND);
        }

        void DrawItems(OpenGL gl)
        {
            foreach (var item in Items)
            {
                if (!item.Visible) continue;

                var obj = item.GObject;
                // Per-vertex colours are used only with ShowTexture and exactly one colour per
                // vertex; 1000 vertices with 999 colours all take item.Color.
                bool perVertex = ShowTexture && obj.Colors.Count == obj.VertexCount;
                gl.Color(item.Color.R, item.Color.G, item.Color.B, item.Color.A);
                gl.Begin(OpenGL.GL_POINTS);
                for (int i = 0; i < obj.VertexCount; i++)
                {
                    if (perVertex)
                    {
                        Color c = obj.Colors[i];
                        gl.Color(c.R, c.G, c.B, c.A);
                    }
                    var v = obj.Vertices[i];
                    gl.Vertex(v.X, v.Y, v.Z);
                }
                gl.End();
            }
        }

        /// <summary>
        /// Scale by s, then translate by (x, y, z).
        /// </summary>
        static Matrix44d ScaleTranslation(double s, double x, double y, double z)
        {
            // A new Matrix44d is all zeros, so only the diagonal, the translation column and the
            // homogeneous 1 are set; a point p maps to s·p + (x, y, z).
            var m = new Matrix44d();
            m[0, 0] = m[1, 1] = m[2, 2] = s;
            m[0, 3] = x;
            m[1, 3] = y;
            m[2, 3] = z;
            m[3, 3] = 1;
            return m;
        }

        /// <summary>
        /// The projection that gl.Perspective sets.
        /// </summary>
        static Matrix44d Perspective(double aspect)
        {
            // f is the cotangent of half the field of view: 45° gives about 2.414, and with near 1
            // and far 100000, m[2, 2] is about -1.00002 and m[2, 3] about -2.00002.
            double f = 1 / System.Math.Tan(Utils.Deg2Rad(FieldOfViewDeg) / 2);
            var m = new Matrix44d();
            m[0, 0] = f / aspect;
            m[1, 1] = f;
            m[2, 2] = (FarPlane + NearPlane) / (NearPlane - FarPlane);
            m[2, 3] = 2 * FarPlane * NearPlane / (NearPlane - FarPlane);
            m[3, 2] = -1;
            return m;
        }
    }
}
