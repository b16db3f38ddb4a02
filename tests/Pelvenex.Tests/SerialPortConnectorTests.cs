/*
 * Checks that SerialPortConnector reports through the registered Logger: a hardware refresh logs a
 * port count, and a failed connect logs an error and leaves the port closed.
 */
using Pelvenex.Controls;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Pelvenex.Tests
{
    public class SerialPortConnectorTests
    {
        class RecordingLogger : ILogger
        {
            public readonly List<string> Lines = new List<string>();

            public void Log(LogLevel level, string message)
            {
                // Lines are stored as "Level: message" so the assertions can match by prefix, and
                // the lock guards against concurrent Log calls.
                lock (Lines) Lines.Add(level + ": " + message);
            }
        }

        [Fact]
        public void RefreshLogsThePortsAndAFailedConnectLogsTheError()
        {
            var log = new RecordingLogger();
            Logger.Register(log);
            using (var connector = new SerialPortConnector())
            {
                connector.RefreshHardwareList();
                Assert.Contains(log.Lines, l => l.StartsWith("Debug: Found ") && l.EndsWith(" ports:"));

                // The private click handler is invoked by reflection with a null sender and null
                // arguments.
                connector.GetType().GetMethod("btConnect_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(connector, new object[] { null, null });
                Assert.Contains(log.Lines, l => l.StartsWith("Error: "));
                Assert.False(connector.Port.IsOpen);
            }
        }
    }
}
