using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Pelvenex.Tests
{
    /// <summary>
    /// A linked pair of pseudo-terminals made by socat: what is written to one end is read at the
    /// other. Opening them needs the process started with stubs/ptyshim preloaded.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N"));
        readonly Process socat;

        public string RobotEnd => Path.Combine(dir, "robot");
        public string ControllerEnd => Path.Combine(dir, "controller");

        public PtyPair()
        {
            Directory.CreateDirectory(dir);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + RobotEnd + " pty,raw,echo=0,link=" + ControllerEnd) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(RobotEnd) && File.Exists(ControllerEnd)); i++)
                Thread.Sleep(50);
        }

        public static SerialPort Open(string path)
        {
            var port = new SerialPort(path, 9600) { ReadTimeout = 5000, NewLine = "\n" };
            port.Open();
            return port;
        }

        public void Dispose()
        {
            if (!socat.HasExited) socat.Kill();
            Directory.Delete(dir, true);
        }
    }
}
