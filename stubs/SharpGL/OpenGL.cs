// Stand-in for SharpGL's OpenGL: the calls and constants that the project uses, which draw
// nothing. Display list names are handed out from a counter so that lists can be told apart.
using System;

namespace SharpGL
{
    public class OpenGL
    {
        public const uint GL_POINTS = 0x0000;
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_COLOR_MATERIAL = 0x0B57;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_COMPILE = 0x1300;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_LIGHT0 = 0x4000;

        uint lastList = 0;

        public void Enable(uint cap) { }
        public void Disable(uint cap) { }
        public void ClearColor(float r, float g, float b, float a) { }
        public void Clear(uint mask) { }
        public void MatrixMode(uint mode) { }
        public void LoadIdentity() { }
        public void Perspective(double fovy, double aspect, double zNear, double zFar) { }
        public void Translate(double x, double y, double z) { }
        public void Scale(double x, double y, double z) { }
        public void MultMatrix(double[] m) { }
        public void PushMatrix() { }
        public void PopMatrix() { }
        public void PointSize(float size) { }
        public void BlendFunc(uint sfactor, uint dfactor) { }
        public void Begin(uint mode) { }
        public void End() { }
        public void Vertex(float x, float y, float z) { }
        public void Color(byte r, byte g, byte b, byte a) { }
        /// <summary>
        /// This returns IntPtr.Zero, which gluNewQuadric gives only when it cannot allocate a
        /// quadric.
        /// </summary>
        public IntPtr NewQuadric() { return IntPtr.Zero; }
        public void Sphere(IntPtr quadric, double radius, int slices, int stacks) { }
        public void DeleteQuadric(IntPtr quadric) { }

        /// <summary>
        /// A range of 0 still yields lastList + 1 here, while glGenLists returns 0 for it.
        /// </summary>
        public uint GenLists(int range)
        {
            uint first = lastList + 1;
            lastList += (uint)range;
            return first;
        }

        public void NewList(uint list, uint mode) { }
        public void EndList() { }
        public void CallList(uint list) { }
        public void DeleteLists(uint list, int range) { }
    }
}
