/*
 * Builds one window laid out as a two-by-two grid, split 50/50 across and 60/40 down. The graph of
 * two waves sits top left, the OpenGL point cloud top right, the log bottom left, and the serial
 * port connector with an editor button bottom right. The log view is registered with Logger before
 * any other control is created.
 */
using Pelvenex.Controls;
using Pelvenex.Controls.ATM;
using Pelvenex.Controls.Graph;
using Pelvenex.Math;
using SharpGL;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvenex.Examples
{
    /// <summary>
    /// Shows the controls of Pelvenex.Controls in one window: a graph, a point cloud, a serial port
    /// connector and a log that receives what the controls log.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateMainForm());
        }

        static Form CreateMainForm()
        {
            var form = new Form { Text = "Pelvenex Controls", Size = new Size(1200, 800) };

            var logView = new LogView { Dock = DockStyle.Fill, ShowDateTime = true };
            Logger.Register(new LogViewLogger(logView));

            var graph = new GraphView { Dock = DockStyle.Fill, Text = "Waves" };
            graph.Xaxis.Text = "t [s]";
            graph.Yaxis.Text = "Amplitude";
            var sine = new Series("sin(t)", Color.Blue, 2);
            // The cosine points are drawn only as circle symbols, with no line joining them.
            var cosine = new Series("cos(t)", Color.Red, 1, Symbol.Circle) { ShowLine = false };
            // t runs from 0 to 10 in steps of 0.1, so the sine gets 101 points, while the cosine
            // gets only every fourth: the 26 points at t = 0, 0.4, ..., 10.
            for (int i = 0; i <= 100; i++)
            {
                double t = i * 0.1;
                sine.Add(t, System.Math.Sin(t));
                if (i % 4 == 0) cosine.Add(t, System.Math.Cos(t));
            }
            graph.Add(sine);
            graph.Add(cosine);
            // This is called after both series are added, so the axes fit the points of both.
            graph.AutoScaleAxes();

            var glControl = new OpenGLControl { Dock = DockStyle.Fill };
            // The viewer draws into glControl, and glControl is the control placed in the grid
            // below.
            var viewer = new PointcloudViewer(glControl);
            var cloud = new GraphicObject();
            // The points form a helix of radius 50 whose angle and height both grow by 0.05 per
            // point, about 16 turns and 100 units over 2000 points. Colours use integer division,
            // so point 1999 gets 1999 * 255 / 2000 = 254 green and 1 blue.
            for (int i = 0; i < 2000; i++)
            {
                double a = i * 0.05;
                cloud.Vertices.Add(new Point3f((float)(50 * System.Math.Cos(a)), (float)(50 * System.Math.Sin(a)), i * 0.05f));
                cloud.Colors.Add(Color.FromArgb(255, i * 255 / 2000, 255 - i * 255 / 2000));
            }
            viewer.Add(cloud, Color.White);
            viewer.AddSphereROI(new Point3f(50, 0, 50), 10, Color.Magenta);

            var connector = new SerialPortConnector { Dock = DockStyle.Top };
            var editorButton = new Button { Text = "Binary Decision Editor...", Dock = DockStyle.Top, Height = 36 };
            editorButton.Click += (s, e) => new FormBinaryDecisionEditor().Show();

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            var bottomRight = new Panel { Dock = DockStyle.Fill };
            bottomRight.Controls.Add(editorButton);
            bottomRight.Controls.Add(connector);
            layout.Controls.Add(graph, 0, 0);
            layout.Controls.Add(glControl, 1, 0);
            layout.Controls.Add(logView, 0, 1);
            layout.Controls.Add(bottomRight, 1, 1);
            form.Controls.Add(layout);

            // Shown is raised only the first time the form is displayed, so the port list is
            // filled once, when the window is already up.
            form.Shown += (s, e) => connector.RefreshHardwareList();
            return form;
        }
    }
}
