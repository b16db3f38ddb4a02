/*
 * Axis holds a numeric range, converts values between that range and pixel ranges, and draws a
 * labelled axis with major and minor ticks, grid lines and a title along any segment using GDI+.
 * Draw works in a rotated local frame and records how much space its labels and title used, which
 * callers can read from MarginSize afterwards. ClipboardMetafileHelper hands an enhanced metafile
 * to the Windows clipboard through user32 and gdi32 calls.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvenex.Controls.Graph
{
    using Math = System.Math;

    public class Axis
    {
        public string Text { get; set; } = "Axis";
        public float Min { get; set; } = -1;
        public float Max { get; set; } = 1;

        /// <summary>
        /// Zero when Min equals Max; MapToRange, MapToAxis and Draw all divide by it.
        /// </summary>
        public float Range => Max - Min;

        public Color Color { get; set; } = Color.Black;
        public float LineWidth { get; set; } = 1;
        public int MinorTickCount { get; set; } = 10;

        public bool EnableGrid { get; set; } = true;
        public DashStyle GridDashStyle { get; set; } = DashStyle.Dot;
        public Color GridColor { get; set; } = Color.Gray;
        public float GridLineWidth { get; set; } = 1;

        public Font NumberFont { get; set; } = new Font("Arial", 12);
        public Font Font { get; set; } = new Font("Arial", 14, FontStyle.Bold);
        public bool RotateText { get; set; } = false;
        public bool FlipTextSide { get; set; } = false;
        /// <summary>
        /// Zero until the first Draw, and reset by every Draw.
        /// </summary>
        public float MarginSize => m_marginSize;

        private float m_marginSize = 0;

        public Axis(string text, float min = -1, float max = 1)
        {
            Text = text;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Shifts both ends by the same amount, so Range stays unchanged.
        /// </summary>
        public void Pan(float delta)
        {
            Min += delta;
            Max += delta;
        }

        /// <summary>
        /// Linear map from [Min, Max] to [min, max]. For example, with Min -1 and Max 1, value 0
        /// into [0, 200] gives (0 + 1) * 200 / 2 + 0 = 100.
        /// </summary>
        public float MapToRange(float value, float min, float max)
        {
            return (value - Min) * (max - min) / Range + min;
        }

        /// <summary>
        /// Inverse of MapToRange. For example, 100 in [0, 200] on a -1..1 axis gives 100 * 2 / 200
        /// - 1 = 0.
        /// </summary>
        public float MapToAxis(float value, float min, float max)
        {
            return (value - min) * Range / (max - min) + Min;
        }

        /// <summary>
        /// Draws in a frame whose origin is p1 and whose +X points toward p2, so tick marks and
        /// labels work along local X and Y. gridLength is how far grid lines reach, on the side
        /// opposite the labels.
        /// </summary>
        public void Draw(Graphics g, PointF p1, PointF p2, float gridLength)
        {
            m_marginSize = 0;
            GraphicsState state = g.Save();

            using Matrix m = new Matrix();
            PointF p3 = new PointF(p2.X - p1.X, p2.Y - p1.Y);
            float p3Length = (float)Math.Sqrt(p3.X * p3.X + p3.Y * p3.Y);
            m.Translate(p1.X, p1.Y);
            float angle = (float)(Math.Atan2(p3.Y, p3.X) * 180 / Math.PI);
            m.Rotate(angle);
            // Assigning replaces any transform already set on g rather than combining with it; the
            // saved state restores it at the end.
            g.Transform = m;
            
            using Pen p = new Pen(Color, LineWidth);
            using Pen gridPen = new Pen(GridColor, GridLineWidth);
            using Pen gridPen2 = new Pen(Color.FromArgb(Math.Max(0, GridColor.R - 50), Math.Max(0, GridColor.G - 50), Math.Max(0, GridColor.B - 50)), GridLineWidth);
            // Only the normal grid pen is dashed. gridPen2, 50 darker per channel and solid, marks
            // the grid line at value zero.
            gridPen.DashStyle = GridDashStyle;
            gridPen.DashCap = DashCap.Flat;
            g.DrawLine(p, new PointF(0, 0), new PointF(p3Length, 0));

            // Determine the "nice" major tick interval.
            float exponent = (float)Math.Floor(Math.Log10(Max - Min));
            // Picks a power of ten, then divides it by 5 and/or 2 to get enough ticks. For
            // example, Range 2 gives floor(log10 2) = 0, so the interval is 1, count 2 (≤2), then
            // 0.2, count 10 (>5), so it stays 0.2.
            float majorTickInterval = (float)Math.Pow(10, exponent);
            int majorTickCount = (int)(Range / majorTickInterval);
            if (majorTickCount <= 2) majorTickInterval /= 5;
            majorTickCount = (int)(Range / majorTickInterval);
            if (majorTickCount <= 5) majorTickInterval /= 2;
            majorTickCount = (int)(Range / majorTickInterval);

            float minorTickInterval = majorTickInterval / MinorTickCount;
            // Offset from Min to a multiple of the interval. For example, Min -1 and interval 0.2
            // give floor(-0.8 / 0.2) * 0.2 + 1 = 0.2, so the first tick is at -0.8.
            float initialTick = (float)(Math.Floor((Min + majorTickInterval) / majorTickInterval) * majorTickInterval - Min);
            
            float majorTickIntervalPixels = (p3Length / Range) * majorTickInterval;
            float minorTickIntervalPixels = (p3Length / Range) * minorTickInterval;
            // +1 puts ticks, labels and title below the axis line in local coordinates; -1 puts
            // them on the other side.
            float textSide = FlipTextSide ? -1 : 1;
            float majorTickSizeNear = 4.0f * textSide;
            float majorTickSizeFar = -8.0f * textSide;
            float textDistance = 5.0f * textSide;

            using StringFormat format = new StringFormat();
            if (RotateText) format.FormatFlags = StringFormatFlags.DirectionVertical;

            float maxTextCoord = 0;

            float minX = 0;
            float maxX = p3Length;
            // Starting at -1 covers the tick one interval before initialTick, which can lie
            // exactly at Min.
            for (int i = -1; i <= majorTickCount; i++)
            {
                float x = i * majorTickIntervalPixels + initialTick * (p3Length / Range);
                if (x > maxX)
                {
                    break;
                }
                if (x >= minX)
                {
                    g.DrawLine(p, new PointF(x, majorTickSizeNear), new PointF(x, majorTickSizeFar));

                    float currentTickValue = Min + i * majorTickInterval + initialTick;
                    // Snaps to the nearest multiple of the interval so that float drift such as
                    // -0.79999 prints as -0.8.
                    currentTickValue = majorTickInterval * (float)Math.Floor((currentTickValue + majorTickInterval / 2) / majorTickInterval);
                    string text = currentTickValue.ToString();

                    SizeF textSize = g.MeasureString(text, NumberFont);
                    float textX = x - textSize.Width / 2;
                    float textY = textDistance;
                    // textEndY is the label's far edge plus half a title font height; maxTextCoord
                    // keeps the farthest one so the title clears all labels.
                    float textEndY = textY + textSize.Height + Font.Height / 2;

                    if (FlipTextSide)
                    {
                        if (RotateText)
                        {
                            textX = x - textSize.Height / 2;
                            textY = textDistance - textSize.Width;
                        }
                        else
                        {
                            textY = textDistance - textSize.Height;
                        }
                        textEndY = textY - Font.Height * 1.5f;
                        // On the flipped side coordinates grow negative, so the farthest edge is
                        // the minimum.
                        maxTextCoord = Math.Min(maxTextCoord, textEndY);
                    }
                    else
                    {
                        if (RotateText)
                        {
                            textX = x - textSize.Height / 2;
                            textY = textDistance;
                            textEndY = textY + textSize.Width + Font.Height / 2;
                        }
                        maxTextCoord = Math.Max(maxTextCoord, textEndY);
                    }

                    g.DrawString(text, NumberFont, Brushes.Black, new PointF(textX, textY), format);

                    // Draw grid line.
                    if (EnableGrid) g.DrawLine(Math.Abs(currentTickValue) < minorTickInterval ? gridPen2 : gridPen, new PointF(x, 0), new PointF(x, -textSide * gridLength));
                }
                // Minor ticks run even when the major tick was before minX, so the gap between Min
                // and the first visible major tick still gets minor ticks.
                for (int j = 1; j < MinorTickCount; j++)
                {
                    x = x + minorTickIntervalPixels;
                    if (x > maxX)
                    {
                        break;
                    }
                    if (x >= minX) g.DrawLine(p, new PointF(x, 0), new PointF(x, -majorTickSizeNear));
                }
            }

            SizeF titleSize = g.MeasureString(Text, Font);
            using SolidBrush titleBrush = new SolidBrush(Color);
            // The title is centred along the axis at the farthest label edge.
            g.DrawString(Text, Font, titleBrush, new PointF(p3Length / 2 - titleSize.Width / 2, maxTextCoord));
            // Distance from the axis line past the title. For example, unflipped with maxTextCoord
            // 30 and font height 20 gives 30 + 20 * 1.5 = 60; flipped with -40 gives |-40 - 10| =
            // 50.
            m_marginSize = (int)Math.Abs(maxTextCoord + Font.Height * (textSide + 0.5f));

            g.Restore(state);
        }

        public static Axis CreateXAxis()
        {
            Axis axis = new Axis("X-Axis", -1, 1);
            axis.RotateText = false;
            return axis;
        }

        /// <summary>
        /// The Y axis gets vertical labels on the flipped side.
        /// </summary>
        public static Axis CreateYAxis()
        {
            Axis axis = new Axis("Y-Axis", -1, 1);
            axis.RotateText = true;
            axis.FlipTextSide = true;
            return axis;
        }
    }

	public class ClipboardMetafileHelper
	{

		public const uint CF_METAFILEPICT = 3;
		public const uint CF_ENHMETAFILE = 14;


		[DllImport("user32.dll")]
		static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll")]
		static extern bool EmptyClipboard();

		[DllImport("user32.dll")]
		static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

		[DllImport("user32.dll")]
		static extern bool CloseClipboard();

		[DllImport("gdi32.dll")]
		static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);

		[DllImport("gdi32.dll")]
		static extern bool DeleteEnhMetaFile(IntPtr hemf);

		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern IntPtr GetClipboardData(uint format);

		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern bool IsClipboardFormatAvailable(uint format);

		/// <summary>
		/// The clipboard receives a gdi32 copy of the metafile handle. Once GetHenhmetafile has
		/// been called, the Metafile object can no longer be used to draw.
		/// </summary>
		public static void PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
		{
			var hEMF = mf.GetHenhmetafile();
			var hEMFCopy = CopyEnhMetaFile(hEMF, IntPtr.Zero);
			if (OpenClipboard(hWnd))
			{
				if (EmptyClipboard())
				{
					SetClipboardData(CF_ENHMETAFILE, hEMFCopy);
					// After SetClipboardData the clipboard is treated as owning the copy, so it is
					// excluded from the cleanup below.
					hEMFCopy = IntPtr.Zero;
				}
				CloseClipboard();
			}
			// The handle taken from mf is deleted in every case.
			DeleteEnhMetaFile(hEMF);
			// A copy that did not reach the clipboard is still ours to delete.
			if (hEMFCopy != IntPtr.Zero) DeleteEnhMetaFile(hEMFCopy);
		}
	}
}
