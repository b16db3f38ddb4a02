/*
 * Plots a list of series against an X and a Y axis in a WinForms control, with a legend band and a
 * title above the plot and a context menu for legends, image copy, auto scale and properties.
 * Mouse handlers share a small state machine in m_mouseState: a middle drag pans, a left drag
 * draws a box whose corners become the new axis limits on release, the wheel zooms around the
 * cursor, and a double click either auto scales or opens a property dialog for the item under the
 * cursor. Painting goes through an offscreen bitmap that is recreated on every resize. DrawGraph
 * renders into it and also recomputes the left, bottom and top margins from the axes and the
 * legend, invalidating again when they change so the layout settles on a later paint. During a box
 * drag the stored bitmap is reused and only the box is drawn over it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Pelvenex.Controls.Graph
{
    using Math = System.Math;

    /// <summary>
    /// Every layout rectangle below is derived from the current size and the four margins, so each
    /// one moves whenever DrawGraph rewrites a margin.
    /// </summary>
    public class GraphView : UserControl
    {
        /// <summary>
        /// The plot rectangle between the margins; with the designer size 325 by 213 and the
        /// starting margins 100, 50, 80, 50 it is (100, 80, 175, 83). Zoom, pan and box select only
        /// react to the mouse inside it.
        /// </summary>
        public Rectangle GraphArea
        {
            get { return new Rectangle(MarginLeft, MarginTop, this.Width - MarginLeft - MarginRight, this.Height - MarginTop - MarginBottom); }
        }
        /// <summary>
        /// The band above the plot, as wide as the plot; the legend box is also placed in this
        /// band, which is why OnDoubleClick tests the legend before the title.
        /// </summary>
        Rectangle TitleArea
        {
            get { return new Rectangle(MarginLeft, 0, this.Width - MarginLeft - MarginRight, MarginTop); }
        }
        Rectangle XaxisArea
        {
            get { return new Rectangle(MarginLeft, this.Height - MarginBottom, this.Width - MarginLeft - MarginRight, MarginBottom); }
        }
        Rectangle YaxisArea
        {
            get { return new Rectangle(0, MarginTop, MarginLeft, this.Height - MarginTop - MarginBottom); }
        }
        /// <summary>
        /// The axes hold the visible limits; zoom, pan, box select and auto scale all work by
        /// writing Min and Max on them.
        /// </summary>
        public Axis Xaxis { get; set; } = Axis.CreateXAxis();
        public Axis Yaxis { get; set; } = Axis.CreateYAxis();
        public Font TitleFont { get; set; } = new Font("Arial", 16, FontStyle.Bold);
        public Font LegendFont { get; set; } = new Font("Arial", 12);
        /// <summary>
        /// Legend layout in pixels: the length of each sample line, the gap after each item and the
        /// extra height added to each row.
        /// </summary>
        public int LegendLineLength { get; set; } = 50;
        public int LegendSpacingX { get; set; } = 20;
        public int LegendSpacingY { get; set; } = 6;
        public bool ShowLegend { get; set; } = true;        //If true, show legends at the top
        public float BorderWidth { get; set; } = 1;

        /// <summary>
        /// Series are drawn, and their legends laid out, in list order.
        /// </summary>
        List<Series> m_series = new List<Series>();
        /// <summary>
        /// DrawGraph overwrites left, bottom and top from the axes' MarginSize and the legend
        /// height, so these starting values only last until the first paint.
        /// </summary>
        int MarginLeft { get; set; } = 100;
        int MarginRight { get; set; } = 50;
        int MarginTop { get; set; } = 80;
        int MarginBottom { get; set; } = 50;
        /// <summary>
        /// The legend box in control coordinates, computed by DrawGraph and read by OnDoubleClick
        /// for hit testing; it stays empty until a paint with legends shown.
        /// </summary>
        Rectangle m_legendArea = new Rectangle();
        /// <summary>
        /// The offscreen buffer and its Graphics are created together in OnSizeChanged; OnPaint
        /// draws nothing while they are null.
        /// </summary>
        System.Drawing.Bitmap m_offscreenImage = null;
        Graphics m_og = null;
        MouseState m_mouseState = MouseState.None;
        /// <summary>
        /// The anchor for both panning and the selection box; panning moves it on every step.
        /// </summary>
        Point m_lastMousePos;   //The last position of the mouse captured at OnMouseDown()
        Point m_crrMousePos;    //The current position of the mouse captured at OnMouseMove()

        /// <summary>
        /// GraphView class constructor.
        /// </summary>
        public GraphView()
        {
            InitializeComponent();
            // Opaque skips the background erase, since DrawGraph clears the buffer with BackColor
            // itself.
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Yaxis.RotateText = true;
            Yaxis.FlipTextSide = true;
            showLegendsToolStripMenuItem.Checked = ShowLegend;
        }

        /// <summary>
        /// Add a series to the graph. As the graph's x-axis series, each data in a series needs to have x, y in
        /// ascending order.
        /// </summary>
        /// <param name="series">The series to add.</param>
        public void Add(Series series)
        {
            // No repaint is requested here, so the new series appears on the next paint.
            m_series.Add(series);
        }

        /// <summary>
        /// Clear all series.
        /// </summary>
        public void Clear()
        {
            m_series.Clear();
        }

        /// <summary>
        /// Retrieve a series according to its name.
        /// </summary>
        /// <param name="name">The name of the series of interest.</param>
        public Series this[string name] { get { return m_series.Find(x => x.Name == name); } }
        
        /// <summary>
        /// Retrieve a series according to its index in the collection.
        /// </summary>
        /// <param name="idx">The index of the series of interest.</param>
        public Series this[int idx] { get { return m_series[idx]; } }

        /// <summary>
        /// Positions follow insertion order and shift down for later series after a removal.
        /// </summary>
        public void RemoveAt(int idx)
        {
            m_series.RemoveAt(idx);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_lastMousePos = e.Location;
            if (GraphArea.Contains(e.Location))
            {
                //Pan the graph
                if (e.Button == System.Windows.Forms.MouseButtons.Middle)
                {
                    m_mouseState = MouseState.Pan;
                }

                //Box select
                else if (e.Button == MouseButtons.Left)
                {
                    // A left press only arms box selection; OnMouseMove promotes it after enough
                    // movement, so a plain click never changes the limits.
                    m_mouseState = MouseState.PreBoxSelect;
                }
            }
        }
        
        /// <summary>
        /// Hit tests use the position stored by OnMouseMove; the plot is checked first, then the
        /// legend, the title band and the two axis bands.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            //Auto scale
            if (GraphArea.Contains(m_crrMousePos))
            {
                AutoScaleAxes();
            }

            //Show legend properties
            else if (ShowLegend && m_legendArea.Contains(m_crrMousePos))
            {
                foreach (Series s in m_series)
                {
                    if (s.LegendBounds.Contains(m_crrMousePos))
                    {
                        // The callback passed to the dialog invalidates the control so edits to
                        // the series are redrawn.
                        FormProperty.ShowDialog(s, () => { this.Invalidate(); });
                        break;
                    }
                }
            }

            //Show graph properties
            else if (TitleArea.Contains(m_crrMousePos))
            {
                FormProperty.ShowDialog(this, () => { this.Invalidate(); });
            }
            else if (XaxisArea.Contains(m_crrMousePos))
            {
                FormProperty.ShowDialog(Xaxis, () => { this.Invalidate(); });
            }
            else if (YaxisArea.Contains(m_crrMousePos))
            {
                FormProperty.ShowDialog(Yaxis, () => { this.Invalidate(); });
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            //The user is zooming
            if (GraphArea.Contains(e.Location))
            {
                // A positive Delta (wheel away from the user) gives 1.1 and zooms in; a negative
                // one gives 1/1.1 and zooms out.
                float factor = (e.Delta < 0) ? 1f / 1.1f : 1.1f;

                //Current mouse position, scaled between 0 and 1
                float scaledHorPos = (Xaxis.MapToAxis(e.X, GraphArea.Left, GraphArea.Right) - Xaxis.Min) / Xaxis.Range;
                float scaledVerPos = (Yaxis.MapToAxis(e.Y, GraphArea.Bottom, GraphArea.Top) - Yaxis.Min) / Yaxis.Range;

                // With Range 10 and factor 1.1 the offset is 10 - 11 = -1, so the range shrinks to
                // 9; with 1/1.1 it is about +0.91 and the range grows to about 10.91.
                float xoffset = Xaxis.Range - Xaxis.Range * factor;
                float yoffset = Yaxis.Range - Yaxis.Range * factor;
                // Splitting the offset by the fraction s keeps the value under the cursor fixed:
                // Min + s*Range gives the same number before and after.
                Xaxis.Min = Xaxis.Min - xoffset * scaledHorPos;
                Xaxis.Max = Xaxis.Max + xoffset * (1 - scaledHorPos);
                Yaxis.Min = Yaxis.Min - yoffset * scaledVerPos;
                Yaxis.Max = Yaxis.Max + yoffset * (1 - scaledVerPos);

                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            //Box select
            if (m_mouseState == MouseState.BoxSelect)
            {
                // The two X pixels are ordered first, so left-to-right and right-to-left drags
                // give the same limits.
                float min = Xaxis.MapToAxis(Math.Min(m_crrMousePos.X, m_lastMousePos.X), GraphArea.Left, GraphArea.Right);
                float max = Xaxis.MapToAxis(Math.Max(m_crrMousePos.X, m_lastMousePos.X), GraphArea.Left, GraphArea.Right);
                float bottom = Yaxis.MapToAxis(Math.Min(m_crrMousePos.Y, m_lastMousePos.Y), GraphArea.Bottom, GraphArea.Top);
                float top = Yaxis.MapToAxis(Math.Max(m_crrMousePos.Y, m_lastMousePos.Y), GraphArea.Bottom, GraphArea.Top);
                // Screen Y grows downward, so the smaller pixel Y can map to the larger axis
                // value; the swap keeps Min below Max.
                if (bottom > top)
                {
                    float tmpy = bottom;
                    bottom = top;
                    top = tmpy;
                }
                Xaxis.Min = min;
                Xaxis.Max = max;
                Yaxis.Min = bottom;
                Yaxis.Max = top;
            }
            // Any release ends the gesture, including a press that never became a box; the repaint
            // removes the box overlay and draws the graph at the new limits.
            m_mouseState = MouseState.None;
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Stored even outside the plot and with no button held, because OnDoubleClick
            // hit-tests this position.
            m_crrMousePos = e.Location;
            if (GraphArea.Contains(e.Location))
            {
                if (m_mouseState == MouseState.Pan)
                {
                    // Both the current and the anchor position are mapped to axis values, and each
                    // axis is panned by their difference so the data follows the cursor.
                    float xOffset = Xaxis.MapToAxis(e.X, GraphArea.Left, GraphArea.Right);
                    float xOffset0 = Xaxis.MapToAxis(m_lastMousePos.X, GraphArea.Left, GraphArea.Right);
                    float yOffset = Yaxis.MapToAxis(e.Y, GraphArea.Bottom, GraphArea.Top);
                    float yOffset0 = Yaxis.MapToAxis(m_lastMousePos.Y, GraphArea.Bottom, GraphArea.Top);
                    Xaxis.Pan(xOffset0 - xOffset);
                    Yaxis.Pan(yOffset0 - yOffset);
                    this.Invalidate();
                    // Moving the anchor makes each move pan by its own step only, not by the whole
                    // drag again.
                    m_lastMousePos = e.Location;
                }
                else if (m_mouseState == MouseState.PreBoxSelect)
                {
                    float xdiff = e.X - m_lastMousePos.X;
                    float ydiff = e.Y - m_lastMousePos.Y;
                    // Both directions must move more than 2 pixels (squared difference above 4); a
                    // purely horizontal or vertical drag stays in PreBoxSelect, and its release
                    // changes nothing.
                    if(xdiff*xdiff > 4 && ydiff*ydiff > 4)
                    {
                        m_mouseState = MouseState.BoxSelect;
                    }
                }
                else if(m_mouseState == MouseState.BoxSelect)
                {
                    // Only a repaint; OnPaint reuses the buffer and draws the box from the stored
                    // positions.
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Activate auto scale of the axes. The axes are re-scaled such that all data of all series are visible.
        /// </summary>
        public void AutoScaleAxes()
        {
            // With no series the axes fall back to -1 to 1; a first series with no points still
            // seeds the values below.
            float xmin = -1, xmax = 1, ymin = -1, ymax = 1;
            if (m_series.Count > 0)
            {
                xmin = m_series[0].Xmin;
                xmax = m_series[0].Xmax;
                ymin = m_series[0].Ymin;
                ymax = m_series[0].Ymax;
            }
            // The first non-empty series replaces the seed values and later ones widen them, so
            // empty series never affect the result.
            bool found = false;
            foreach (Series s in m_series)
            {
                if (s.Count > 0)
                {
                    xmin = found ? Math.Min(xmin, s.Xmin) : s.Xmin;
                    xmax = found ? Math.Max(xmax, s.Xmax) : s.Xmax;
                    ymin = found ? Math.Min(ymin, s.Ymin) : s.Ymin;
                    ymax = found ? Math.Max(ymax, s.Ymax) : s.Ymax;
                    found = true;
                }
            }

            Xaxis.Min = xmin;
            Xaxis.Max = xmax;
            // Only Y gets a 5 percent pad on each side: data from 0 to 100 gives limits -5 to 105,
            // while X fits the data exactly.
            Yaxis.Min = ymin - 0.05F * (ymax - ymin);
            Yaxis.Max = ymax + 0.05F * (ymax - ymin);
            Invalidate();
        }

        /// <summary>
        /// OnSizeChanged() event handler. Recreate the offscreen buffer to match the new size.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The buffer always matches the control size, so DrawGraph can draw at control
            // coordinates. It keeps at least one pixel, since a bitmap cannot be empty.
            m_og?.Dispose();
            m_offscreenImage?.Dispose();
            m_offscreenImage = new System.Drawing.Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
            m_og = Graphics.FromImage(m_offscreenImage);
        }

        private void DrawGraph(System.Drawing.Graphics g)
        {
            g.Clear(this.BackColor);
            // When the control is smaller than its margins, a red cross replaces the graph.
            if (this.Width < MarginLeft + MarginRight || this.Height < MarginTop + MarginBottom)
            {
                using var crossPen = new System.Drawing.Pen(System.Drawing.Color.Red);
                g.DrawLine(crossPen, 0, 0, this.Width, this.Height);
                g.DrawLine(crossPen, 0, this.Height, this.Width, 0);
            }
            else
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // The axes are drawn before their MarginSize is read, so the margin change below
                // reacts to this draw.
                Xaxis.Draw(g, new PointF(GraphArea.Left, GraphArea.Bottom), new PointF(GraphArea.Right, GraphArea.Bottom), GraphArea.Height);
                Yaxis.Draw(g, new PointF(GraphArea.Left, GraphArea.Bottom), new PointF(GraphArea.Left, GraphArea.Top), GraphArea.Width);

                bool needRerender = false;
                // A changed margin means the axes and series were just drawn with the old layout,
                // so a second paint is requested at the end.
                if(MarginLeft != Yaxis.MarginSize)
                {
                    MarginLeft = (int)Yaxis.MarginSize;
                    needRerender = true;
                }
                if(MarginBottom != Xaxis.MarginSize)
                {
                    MarginBottom = (int)Xaxis.MarginSize;
                    needRerender = true;
                }


                foreach (Series s in m_series)
                {
                    // Series with no line and no symbol are skipped, though they still get a
                    // legend entry.
                    if (s.ShowLine || s.Symbol != Symbol.None)
                        s.Draw(g, GraphArea, Xaxis, Yaxis);
                }
                using var borderPen = new System.Drawing.Pen(System.Drawing.Color.Black, BorderWidth);
                g.DrawRectangle(borderPen, GraphArea);

                if (ShowLegend)
                {
                    //Create legends
                    int x = 0;
                    int y = 0;
                    bool first = true;
                    // The legend size is rebuilt from zero on each paint from the measured name
                    // widths.
                    m_legendArea.Width = 0;
                    m_legendArea.Height = 0;
                    foreach (Series s in m_series)
                    {
                        int w = (int)g.MeasureString(s.Name, LegendFont).Width + LegendLineLength + LegendSpacingX; //The width of this legend item
                        // An item that would pass the plot width starts a new row, except the
                        // first item, which stays on row 0 even when it is wider.
                        if (x + w > GraphArea.Width)
                        {
                            if (!first)
                            {
                                x = 0;
                                y += LegendFont.Height + LegendSpacingY;
                            }
                        }
                        if (first) first = false;
                        // Bounds are relative to the legend's top-left corner here, and an item's
                        // width is capped at the plot width.
                        s.LegendBounds = new Rectangle(x, y, Math.Min(w, GraphArea.Width), LegendFont.Height + LegendSpacingY);
                        x += w;
                        m_legendArea.Width = Math.Max(x, m_legendArea.Width);
                        m_legendArea.Height = Math.Max(y + LegendFont.Height + LegendSpacingY, m_legendArea.Height);
                    }
                    m_legendArea.Width = Math.Min(GraphArea.Width, m_legendArea.Width);
                    m_legendArea.X = MarginLeft;
                    // The legend sits right on top of the plot, ending at MarginTop.
                    m_legendArea.Y = MarginTop - m_legendArea.Height;


                    //Draw legends
                    foreach (Series s in m_series)
                    {
                        // Moves the relative bounds into control coordinates, which OnDoubleClick
                        // then hit-tests.
                        s.TranslateBounds(m_legendArea.X, m_legendArea.Y);
                        s.DrawLegend(g, LegendFont, LegendLineLength);
                    }
                    g.DrawRectangle(borderPen, m_legendArea);

                    // The top margin is two title line heights plus the legend height; the title
                    // is drawn half a line down, leaving half a line between it and the legend.
                    if (MarginTop != 2*TitleFont.Height + m_legendArea.Height)
                    {
                        MarginTop = 2*TitleFont.Height + m_legendArea.Height;
                        needRerender = true;
                    }
                }
                else
                {
                    if(MarginTop != 2*TitleFont.Height)
                    {
                        MarginTop = 2*TitleFont.Height;
                        needRerender = true;
                    }
                }


                //Draw title
                var size = g.MeasureString(this.Text, TitleFont);
                using var titleBrush = new SolidBrush(this.ForeColor);
                // Centers the title text horizontally across the whole control.
                g.DrawString(this.Text, TitleFont, titleBrush, new PointF((this.Width - size.Width) / 2, TitleFont.Height / 2));

                // Invalidating here starts another paint with the new margins; it stops once they
                // match what DrawGraph computes.
                if (needRerender) Invalidate();
            }
        }

        /// <summary>
        /// OnPaint() event handler. Update the graphics.
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Before the first resize there is no buffer to draw into.
            if (m_og == null) return;

            if (m_mouseState == MouseState.BoxSelect)
            {
                // During a box drag the graph is not redrawn; the last rendered buffer is copied
                // and the translucent box is drawn over it.
                e.Graphics.DrawImage(m_offscreenImage, 0, 0);
                var rect = new Rectangle(Math.Min(m_crrMousePos.X, m_lastMousePos.X), Math.Min(m_crrMousePos.Y, m_lastMousePos.Y), Math.Abs(m_crrMousePos.X - m_lastMousePos.X), Math.Abs(m_crrMousePos.Y - m_lastMousePos.Y));
                using var boxBrush = new SolidBrush(Color.FromArgb(100, Color.Cyan));
                using var boxPen = new Pen(Color.FromArgb(0, 50, 50), 1);
                e.Graphics.FillRectangle(boxBrush, rect);
                e.Graphics.DrawRectangle(boxPen, rect);
            }
            else
            {
                // Every other paint rebuilds the buffer completely before copying it to the
                // screen.
                DrawGraph(m_og);
                e.Graphics.DrawImage(m_offscreenImage, 0, 0);
            }
        }
        
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Show properties of graph
            FormProperty.ShowDialog(this, () => { this.Invalidate(); });
        }

        private void ctxShowLegends_Click(object sender, EventArgs e)
        {
            // The menu item's check state is the source of truth; ShowLegend and the item text
            // follow it.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.Checked = !item.Checked;
            ShowLegend = item.Checked;
            if (item.Checked)
            {
                item.Text = "Hide legends";
            }
            else
            {
                item.Text = "Show legends";
            }
            this.Invalidate();
        }

        private void autoScaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoScaleAxes();
        }

        private void CreateMetafile(string path)
        {
            // Create Metafile
            using (Graphics g = this.CreateGraphics())
            {
                using(Metafile emf = new Metafile(path, g.GetHdc(), new Rectangle(Point.Empty, this.Size), 
                    MetafileFrameUnit.Pixel, EmfType.EmfPlusDual))
                {
                    // The device context is released before any drawing, since the Graphics stays
                    // locked while its HDC is held.
                    g.ReleaseHdc();
                    using Graphics g2 = Graphics.FromImage(emf);
                    g2.PageUnit = GraphicsUnit.Pixel; 
                    // The metafile gets the same pixel-size render as the screen, margins
                    // included.
                    DrawGraph(g2);
                }
            }
        }

        private void copyImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The image is written to a fixed file under the user's Templates folder and read back
            // to build the clipboard metafile.
            var tempPath = Environment.GetFolderPath(Environment.SpecialFolder.Templates)+"\\tmpimg.wmf";
            CreateMetafile(tempPath);
            ClipboardMetafileHelper.PutEnhMetafileOnClipboard(Handle, new Metafile(tempPath));
        }

        #region DESIGNER
        #region Components created by designer.
        /// <summary>
        /// Tracks the current mouse gesture; OnMouseDown sets it, OnMouseMove may promote it and
        /// OnMouseUp resets it to None.
        /// </summary>
        private enum MouseState
        {
            None,           //Does nothing
            Pan,            //Pan the graph
            /// <summary>
            /// Left button pressed inside the plot but not yet moved far enough to count as a box
            /// drag.
            /// </summary>
            PreBoxSelect,   
            BoxSelect       //Draw a rectangle to highlight and zoom in
        };

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Context menu built in InitializeComponent; each item's Click handler is wired there.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem showLegendsToolStripMenuItem;
        private ToolStripMenuItem copyImageToolStripMenuItem;
        private ToolStripMenuItem autoScaleToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The offscreen buffer and its Graphics belong to this control and are released with
            // it.
            if (disposing)
            {
                m_og?.Dispose();
                m_offscreenImage?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showLegendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLegendsToolStripMenuItem,
            this.copyImageToolStripMenuItem,
            this.autoScaleToolStripMenuItem,
            this.propertiesToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(204, 114);
            // 
            // showLegendsToolStripMenuItem
            // 
            this.showLegendsToolStripMenuItem.Name = "showLegendsToolStripMenuItem";
            this.showLegendsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.showLegendsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.showLegendsToolStripMenuItem.Text = "Show legends";
            this.showLegendsToolStripMenuItem.Click += new System.EventHandler(this.ctxShowLegends_Click);
            // 
            // copyImageToolStripMenuItem
            // 
            this.copyImageToolStripMenuItem.Name = "copyImageToolStripMenuItem";
            this.copyImageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyImageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.copyImageToolStripMenuItem.Text = "Copy image";
            this.copyImageToolStripMenuItem.Click += new System.EventHandler(this.copyImageToolStripMenuItem_Click);
            // 
            // autoScaleToolStripMenuItem
            // 
            this.autoScaleToolStripMenuItem.Name = "autoScaleToolStripMenuItem";
            this.autoScaleToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
                        | System.Windows.Forms.Keys.A)));
            this.autoScaleToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.autoScaleToolStripMenuItem.Text = "Auto scale";
            this.autoScaleToolStripMenuItem.Click += new System.EventHandler(this.autoScaleToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.propertiesToolStripMenuItem.Text = "Properties...";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // GraphView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenu;
            this.Name = "GraphView";
            this.Size = new System.Drawing.Size(325, 213);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
