// Stand-in for SharpGL's OpenGLControl: a plain Windows Forms control that raises the events a
// real OpenGL control raises, with an OpenGL object whose calls draw nothing.
using System;
using System.Windows.Forms;

namespace SharpGL
{
    public enum RenderTrigger
    {
        TimerBased,
        Manual
    }

    public class OpenGLControl : UserControl
    {
        public OpenGL OpenGL { get; } = new OpenGL();

        public RenderTrigger RenderTrigger { get; set; } = RenderTrigger.TimerBased;

        public bool DrawFPS { get; set; }

        /// <summary>
        /// Raised once, when the control's handle is made.
        /// </summary>
        public event EventHandler OpenGLInitialized;

        /// <summary>
        /// Raised by DoRender and on every paint.
        /// </summary>
        public event EventHandler OpenGLDraw;

        public void DoRender()
        {
            OpenGLDraw?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OpenGLInitialized?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DoRender();
        }
    }
}
