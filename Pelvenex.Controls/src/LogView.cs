/*
 * Shows log lines in a read-only rich text box, each in a color picked by its level, with an
 * optional bracketed timestamp in its own color. The level helpers and the level switch all end in
 * Log(msg, color). That method appends the line and colors it on the UI thread, posting the work
 * there when called from another thread. LogViewLogger offers the same path through ILogger.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvenex.Controls
{
    public class LogView : RichTextBox
    {
        public Color ColorNormal { get; set; } = Color.Black;
        public Color ColorError { get; set; } = Color.Red;
        public Color ColorFatal { get; set; } = Color.Magenta;
        public Color ColorWarning { get; set; } = Color.Gold;
        public Color ColorInfo { get; set; } = Color.Blue;
        public Color ColorDebug { get; set; } = Color.Gray;
        public Color ColorTrace { get; set; } = Color.Gray;

        public Color DateTimeColor { get; set; } = Color.Gray;
        public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm:ss";
        public bool ShowDateTime { get; set; } = false;

        public LogView()
        {
            this.Font = new Font("Consolas", 14);
            this.ReadOnly = true;
            this.BackColor = Color.Silver;
        }

        /// <summary>
        /// Colors by selecting ranges after the append. ofs is the text length before the append,
        /// so the timestamp covers ofs to ofs+dt.Length, and the message color runs from there to
        /// the end of the text, newline included. Off the UI thread the work is queued with
        /// BeginInvoke and this call returns before the line appears. On the UI thread it runs at
        /// once, and DoEvents lets the line paint even while the caller keeps the thread busy.
        /// </summary>
        public void Log(string msg, Color color)
        {
            Action action = () =>
            {
                var ofs = this.TextLength;
                // With ShowDateTime off, dt is empty, so the timestamp selection below has length
                // zero and colors nothing.
                string dt = ShowDateTime ? GetDateTime() : "";
                this.AppendText(dt + msg + "\n");

                // color for datetime
                this.SelectionStart = ofs;
                this.SelectionLength = dt.Length;
                this.SelectionColor = DateTimeColor;

                // color for message
                this.SelectionStart = this.SelectionStart + dt.Length;
                this.SelectionLength = this.TextLength - ofs;
                this.SelectionColor = color;

                this.SelectionStart = this.TextLength;
                this.ScrollToCaret();

                Application.DoEvents();
            };

            if (this.InvokeRequired)
                this.BeginInvoke(action);
            else action();
        }

        public void Log(LogLevel level, string msg)
        {
            // A level that matches no case appends nothing.
            switch (level)
            {
                case LogLevel.Normal:
                    Log(msg, ColorNormal);
                    break;

                case LogLevel.Info:
                    Log(msg, ColorInfo);
                    break;

                case LogLevel.Debug:
                    Log(msg, ColorDebug);
                    break;

                case LogLevel.Trace:
                    Log(msg, ColorTrace);
                    break;

                case LogLevel.Warning:
                    Log(msg, ColorWarning);
                    break;

                case LogLevel.Error:
                    Log(msg, ColorError);
                    break;

                case LogLevel.Fatal:
                    Log(msg, ColorFatal);
                    break;
            }
        }

        public void Error(string msg)
        {
            Log(LogLevel.Error, msg);
        }

        public void Message(string msg)
        {
            Log(LogLevel.Normal, msg);
        }

        public void Info(string msg)
        {
            Log(LogLevel.Info, msg);
        }

        public void Debug(string msg)
        {
            Log(LogLevel.Debug, msg);
        }

        public void Fatal(string msg)
        {
            Log(LogLevel.Fatal, msg);
        }

        public void Warn(string msg)
        {
            Log(LogLevel.Warning, msg);
        }

        /// <summary>
        /// Formats the current local time with DateTimeFormat, in brackets with a trailing space,
        /// so the message starts one space after the closing bracket.
        /// </summary>
        protected string GetDateTime()
        {
            return "[" + DateTime.Now.ToString(DateTimeFormat) + "] ";
        }
    }

    /// <summary>
    /// Adapts LogView to ILogger. Calls go through LogView.Log(level, msg), so calls from worker
    /// threads are still posted to the control's thread.
    /// </summary>
    public class LogViewLogger : ILogger
    {
        LogView lv = null;

        public LogViewLogger(LogView logview)
        {
            lv = logview;
        }

        void ILogger.Log(LogLevel level, string message)
        {
            lv.Log(level, message);
        }
    }
}
