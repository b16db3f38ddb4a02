using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Pelvenex.Controls.Graph
{
	using Math = System.Math;

	/// <summary>
	/// A data series drawn on a graph.
	/// </summary>
	public class Series
	{
		//#####################
		#region Private Fields
		//#####################

		private float m_xmin;
		private float m_xmax;
		private float m_ymin;
		private float m_ymax;

		//#####################
		#endregion
		//#####################

		//#####################
		#region Public Properties
		//#####################

		/// <summary>
		/// A collection of <see cref="PointF"/>.
		/// </summary>
		private List<PointF> m_points { get; set; } = new List<PointF>();

		/// <summary>
		/// Name of the <see cref="Series"/>.
		/// </summary>
		public string Name { get; set; } = "Series";
		
		/// <summary>
		/// <see cref="Color"/> of the <see cref="Series"/>.
		/// </summary>
		public Color Color { get; set; } = Color.Black;

		/// <summary>
		/// <see cref="LineWidth"/> of the <see cref="Series"/>.
		/// </summary>
		public float LineWidth { get; set; } = 1;

		/// <summary>
		/// <see cref="DashStyle"/> of the <see cref="Series"/>.
		/// </summary>
		public DashStyle LineType { get; set; } = DashStyle.Solid;

		/// <summary>
		/// <see cref="Symbol"/> of the <see cref="Series"/>.
		/// </summary>
		public Symbol Symbol { get; set; } = Symbol.None;

		/// <summary>
		/// <see cref="bool"/> which indicates whether to show the line for the <see cref="Series"/>.
		/// </summary>
		public bool ShowLine { get; set; } = true;
		
		/// <summary>
		/// Radius of the <see cref="Symbol"/>.
		/// </summary>
		public float SymbolSize { get; set; } = 5;

		/// <summary>
		/// <see cref="bool"/> which indicates whether to fill the <see cref="Symbol"/> with a white background.
		/// </summary>
		public bool FillSymbol { get; set; } = false;

		/// <summary>
		/// Bounds of the <see cref="Series"/> legend.
		/// </summary>
		public Rectangle LegendBounds { get; set; } = new Rectangle();

		/// <summary>
		/// X axis minumum limit for the <see cref="Series"/>.
		/// </summary>
		public float Xmin { get { return m_xmin; } }

		/// <summary>
		/// X axis maximum limit for the <see cref="Series"/>.
		/// </summary>
		public float Xmax { get { return m_xmax; } }

		/// <summary>
		/// Y axis minimum limit for the <see cref="Series"/>.
		/// </summary>
		public float Ymin { get { return m_ymin; } }

		/// <summary>
		/// Y axis maximum limit for the <see cref="Series"/>.
		/// </summary>
		public float Ymax { get { return m_ymax; } }

		/// <summary>
		/// Number of <see cref="PointF"/>s in the <see cref="Series"/>.
		/// </summary>
		public int Count { get { return m_points.Count; } }

		//#####################
		#endregion
		//#####################

		//#####################
		#region Constructors
		//#####################

		/// <summary>
		/// Creates a new <see cref="Series"/>.
		/// </summary>
		/// <param name="name">Name of the <see cref="Series"/>.</param>
		/// <param name="color"><see cref="Color"/> of the <see cref="Series"/>.</param>
		/// <param name="width"><see cref="LineWidth"/> of the <see cref="Series"/>.</param>
		/// <param name="symbol"><see cref="Symbol"/> of the <see cref="Series"/>.</param>
		/// <param name="line_type"><see cref="DashStyle"/> of the <see cref="Series"/>.</param>
		public Series(string name, Color color, float width = 1, Symbol symbol = Symbol.None, DashStyle line_type = DashStyle.Solid)
		{ 
			// Name may be null here. DrawLegend passes it straight to DrawString.
			Name = name;
			Color = color;
			LineWidth = width;
			Symbol = symbol;
			LineType = line_type;

			// Starts the limits at zero for an empty series.
			ResetLimits();
		}

		//#####################
		#endregion
		//#####################

		//###########################
		#region Private Helper Methods
		//###########################

		private void ResetLimits()
		{
			// Limits read zero until the first point is added.
			m_xmin = m_xmax = m_ymin = m_ymax = 0f;
		}

		//###########################
		#endregion
		//###########################

		//###########################
		#region Public Helper Methods
		//###########################

		/// <summary>
		/// Adds a <see cref="PointF"/> to the <see cref="Series"/>.
		/// </summary>
		/// <param name="x">X Axis position of the point.</param>
		/// <param name="y">Y Axis position of the point.</param>
		public void Add(float x, float y)
		{
			Add(new PointF(x, y));
		}
		/// <summary>
		/// Adds a <see cref="PointF"/> to the <see cref="Series"/>.
		/// </summary>
		/// <param name="x">X Axis position of the point.</param>
		/// <param name="y">Y Axis position of the point.</param>
		public void Add(double x, double y)
		{
			// Casting to float loses precision beyond about seven significant digits.
			Add(new PointF((float)x, (float)y));
		}
		/// <summary>
		/// Adds a <see cref="PointF"/> to the <see cref="Series"/>.
		/// </summary>
		/// <param name="p">Point to add.</param>
		public void Add(PointF p)
		{
			m_points.Add(p);
			// The first point seeds all four limits with its own values. Otherwise the zero
			// defaults would join the min and max: for points (5,5) and (7,3), Xmin would read 0
			// instead of 5.
			if (m_points.Count == 1)
			{
				m_xmax = m_xmin = p.X;
				m_ymax = m_ymin = p.Y;
			}
			else
			{
				m_xmin = Math.Min(m_xmin, p.X);
				m_xmax = Math.Max(m_xmax, p.X);
				m_ymin = Math.Min(m_ymin, p.Y);
				m_ymax = Math.Max(m_ymax, p.Y);
			}
		}
		/// <summary>
		/// Removes all <see cref="PointF"/>s from the <see cref="Series"/>.
		/// </summary>
		public void Clear()
		{
			m_points.Clear();
			ResetLimits();
		}
		/// <summary>
		/// Removes a point from the <see cref="Series"/> at the specified index.
		/// </summary>
		/// <param name="idx">Position of the point to remove.</param>
		public void RemoveAt(int idx)
		{
			// Xmin, Xmax, Ymin and Ymax are recomputed only by CalculateLimits. After RemoveAt
			// they still reflect the removed point until that is called.
			m_points.RemoveAt(idx);
		}
		/// <summary>
		/// Calculates the x and y min and max for the <see cref="Series"/>.
		/// </summary>
		public void CalculateLimits()
		{
			// reinit limits
			if (Count > 0)
			{
				// Seeds the limits from the first point, as Add does. With no points the limits
				// read zero, as for a new series.
				m_xmax = m_xmin = m_points[0].X;
				m_ymax = m_ymin = m_points[0].Y;
			}
			else ResetLimits();

			// The first point is compared against itself here, which changes nothing.
			foreach (PointF p in m_points)
			{
				m_xmin = Math.Min(m_xmin, p.X);
				m_xmax = Math.Max(m_xmax, p.X);
				m_ymin = Math.Min(m_ymin, p.Y);
				m_ymax = Math.Max(m_ymax, p.Y);
			}
		}

		/// <summary>
		/// Draws the <see cref="Series"/> onto a <see cref="Graphics"/> object.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object on which to draw.</param>
		/// <param name="graphArea">Bounds of the graph.</param>
		/// <param name="xasis">X <see cref="Axis"/>.</param>
		/// <param name="yaxis">Y <see cref="Axis"/>.</param>
		public void Draw(Graphics g, Rectangle graphArea, Axis xasis, Axis yaxis)
		{
			// calculate pen
			using Pen pen = new Pen(Color, LineWidth);
			pen.DashStyle = LineType;
			// Round dash caps give the ends of each dash rounded ends when the line is wide.
			pen.DashCap = DashCap.Round;
			
			// create symbol pen and brush
			using Pen symbolPen = new Pen(Color, LineWidth);
			using Brush symbolBrush = new SolidBrush(Color);

			// convert to pixel coordinates
			Point p = new Point(0, 0);
			Point pp = new Point(0, 0);
			bool first = true;
			// Pixels per axis unit. The mappings below assume both axis ranges are nonzero.
			float xr = (graphArea.Width / xasis.Range);
			float yr = (graphArea.Height / yaxis.Range);

			// Everything drawn up to ResetClip is confined to the plot area.
			g.SetClip(graphArea);
			
			if (ShowLine)
			{
				// draw line
				foreach (PointF pv in m_points)
				{
					// Maps a data x to a pixel column. With Left 20, xasis.Min 0 and xr 3, x = 10
					// lands at 30 + 20 = 50. The result is truncated to int.
					p.X = (int)((pv.X - xasis.Min) * xr + graphArea.Left);
					// Screen y grows downward, so the scaled value is subtracted from the height
					// to put larger values higher. With Top 10, Height 200, yaxis.Min 0 and yr 2,
					// a value of 25 lands at 200 - 50 + 10 = 160.
					p.Y = (int)(graphArea.Height - (pv.Y - yaxis.Min) * yr + graphArea.Top);

					// The first point has no predecessor, so it only seeds pp and draws nothing.
					if (first)
						first = false;
					else
					{
						// A segment is drawn only when at least one end lies inside the plot area,
						// and the clip trims the part outside. A segment whose two ends both lie
						// outside is skipped, even if it crosses the area.
						if (graphArea.Contains(pp) || graphArea.Contains(p))
							g.DrawLine(pen, pp, p);
					}
					// Holds this point as the start of the next segment. Points are joined in
					// insertion order, not sorted by x.
					pp = p;
				}
			}

			if (Symbol != Symbol.None)
			{
				// draw symbols
				foreach (PointF pv in m_points)
				{
					p.X = (int)((pv.X - xasis.Min) * xr + graphArea.Left);
					p.Y = (int)(graphArea.Height - (pv.Y - yaxis.Min) * yr + graphArea.Top);

					// A symbol is drawn only when its centre is inside the area. One near the edge
					// is still cut by the clip.
					if (graphArea.Contains(p))
						DrawSymbol(g, symbolPen, symbolBrush, p);
				}
			}

			// ResetClip leaves an unbounded clip rather than whatever clip the caller had set
			// before Draw.
			g.ResetClip();
		}
		private void DrawSymbol(Graphics g, Pen pen, Brush brush, PointF pos)
		{
			switch (Symbol)
			{
				case Symbol.Circle:
					// The white fill goes down before the outline so the outline stays on top, and
					// any series line beneath the marker is hidden.
					if (FillSymbol) g.FillEllipse(Brushes.White, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					g.DrawEllipse(pen, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					break;
				case Symbol.FilledCircle:
					// The filled variants paint with the series colour and then outline with the
					// same pen, so the edge keeps the line width.
					g.FillEllipse(brush, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					g.DrawEllipse(pen, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					break;

				case Symbol.Square:
					if (FillSymbol) g.FillRectangle(Brushes.White, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					g.DrawRectangle(pen, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					break;
				case Symbol.FilledSquare:
					g.FillRectangle(brush, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					g.DrawRectangle(pen, pos.X - SymbolSize, pos.Y - SymbolSize, 2 * SymbolSize, 2 * SymbolSize);
					break;

				case Symbol.Triangle:
					// The apex is at pos.Y - SymbolSize, which is upward on screen. The base runs
					// along pos.Y + SymbolSize, so the triangle is 2 * SymbolSize wide and tall.
					if (FillSymbol) g.FillPolygon(Brushes.White, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y + SymbolSize), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X + SymbolSize, pos.Y + SymbolSize) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y + SymbolSize), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X + SymbolSize, pos.Y + SymbolSize) });
					break;
				case Symbol.FilledTriangle:
					g.FillPolygon(brush, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y + SymbolSize), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X + SymbolSize, pos.Y + SymbolSize) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y + SymbolSize), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X + SymbolSize, pos.Y + SymbolSize) });
					break;

				case Symbol.InvertedTriangle:
					// The vertices are mirrored from the plain triangle, so the apex points down
					// on screen.
					if (FillSymbol) g.FillPolygon(Brushes.White, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y - SymbolSize), new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y - SymbolSize) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y - SymbolSize), new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y - SymbolSize) });
					break;
				case Symbol.FilledInvertedTriangle:
					g.FillPolygon(brush, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y - SymbolSize), new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y - SymbolSize) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X - SymbolSize, pos.Y - SymbolSize), new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y - SymbolSize) });
					break;

				case Symbol.Diamond:
					// Vertices run bottom, right, top, left, each SymbolSize from the centre,
					// giving a diamond 2 * SymbolSize across.
					if (FillSymbol) g.FillPolygon(Brushes.White, new PointF[] { new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X - SymbolSize, pos.Y) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X - SymbolSize, pos.Y) });
					break;
				case Symbol.FilledDiamond:
					g.FillPolygon(brush, new PointF[] { new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X - SymbolSize, pos.Y) });
					g.DrawPolygon(pen, new PointF[] { new PointF(pos.X, pos.Y + SymbolSize), new PointF(pos.X + SymbolSize, pos.Y), new PointF(pos.X, pos.Y - SymbolSize), new PointF(pos.X - SymbolSize, pos.Y) });
					break;

				// Plus, Cross and Star are open strokes, so FillSymbol has no effect on them.
				case Symbol.Plus:
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y, pos.X + SymbolSize, pos.Y);
					g.DrawLine(pen, pos.X, pos.Y - SymbolSize, pos.X, pos.Y + SymbolSize);
					break;
				case Symbol.Cross:
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y - SymbolSize, pos.X + SymbolSize, pos.Y + SymbolSize);
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y + SymbolSize, pos.X + SymbolSize, pos.Y - SymbolSize);
					break;
				case Symbol.Star:
					// Star is the Plus strokes followed by the Cross strokes.
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y, pos.X + SymbolSize, pos.Y);
					g.DrawLine(pen, pos.X, pos.Y - SymbolSize, pos.X, pos.Y + SymbolSize);
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y - SymbolSize, pos.X + SymbolSize, pos.Y + SymbolSize);
					g.DrawLine(pen, pos.X - SymbolSize, pos.Y + SymbolSize, pos.X + SymbolSize, pos.Y - SymbolSize);
					break;
			}
		}

		/// <summary>
		/// Draws the <see cref="Series"/> legend onto a <see cref="Graphics"/> object.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object on which to draw.</param>
		/// <param name="font"><see cref="Font"/> in which to draw the name of the <see cref="Series"/>.</param>
		/// <param name="linelength">Width of the <see cref="LegendBounds"/>.</param>
		public void DrawLegend(Graphics g, Font font, int linelength)
		{
			// calculate pen
			using Pen pen = new Pen(Color, LineWidth);
			pen.DashStyle = LineType;
			pen.DashCap = DashCap.Round;
			
			// create symbol pen and brush
			using Pen symbolPen = new Pen(Color, LineWidth);
			using Brush symbolBrush = new SolidBrush(Color);

			// The legend sample line spans X + 5 to X + linelength - 10, the symbol sits at
			// linelength / 2, and the name starts at linelength, vertically centred. With
			// linelength 40: the line runs 5..30, the symbol is at 20 and the text starts at 40.
			// All of this is clipped to LegendBounds, so a name wider than the bounds is cut off.

			// clip to legend bounds
			g.SetClip(LegendBounds);
			
			// draw line
			g.DrawLine(pen, LegendBounds.X + 5, LegendBounds.Y + LegendBounds.Height / 2, LegendBounds.X + linelength - 10, LegendBounds.Y + LegendBounds.Height / 2);

			// draw symbol
			if (Symbol != Symbol.None)
				DrawSymbol(g, symbolPen, symbolBrush, new PointF(LegendBounds.X + linelength / 2, LegendBounds.Y + LegendBounds.Height / 2));

			// draw name of the series
			g.DrawString(Name, font, symbolBrush, LegendBounds.X + linelength, LegendBounds.Y + LegendBounds.Height / 2 - font.Height / 2);

			g.ResetClip();
		}

		/// <summary>
		/// Translates the <see cref="LegendBounds"/>.
		/// </summary>
		/// <param name="x">X distance to translate.</param>
		/// <param name="y">Y distance to translate.</param>
		public void TranslateBounds(int x, int y)
		{
			// Rectangle is a struct returned by value, so the bounds are replaced whole rather
			// than modified through the property.
			LegendBounds = new Rectangle(LegendBounds.X + x, LegendBounds.Y + y, LegendBounds.Width, LegendBounds.Height);
		}

		//###########################
		#endregion
		//###########################
	}
}
