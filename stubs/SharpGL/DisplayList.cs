// Stand-in for SharpGL's DisplayList: a named OpenGL display list, 0 while none is made.
namespace SharpGL.SceneGraph
{
    public class DisplayList
    {
        public uint List { get; private set; }

        public void Generate(OpenGL gl)
        {
            List = gl.GenLists(1);
        }

        public void New(OpenGL gl)
        {
            gl.NewList(List, OpenGL.GL_COMPILE);
        }

        public void End(OpenGL gl)
        {
            gl.EndList();
        }

        public void Call(OpenGL gl)
        {
            gl.CallList(List);
        }

        public void Delete(OpenGL gl)
        {
            if (List == 0) return;
            gl.DeleteLists(List, 1);
            List = 0;
        }
    }
}
