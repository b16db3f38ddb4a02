/*
 * Runs Hi5 and Hi5DataListener against the Hi5Controller.exe program, started under mono on the
 * controller end of a PtyPair, with the test's SerialPort on the robot end. xUnit builds and
 * disposes the class for each test, so every test gets a new controller with fresh state.
 * Hi5DataListenerTests skip the program and write raw text into the controller end to feed the
 * listener lines of their choosing.
 */
using Pelvenex.Robotic;
using Pelvenex.Robotic.Huyndai;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Xunit;

namespace Pelvenex.Tests
{
    /// <summary>
    /// Hi5 and Hi5DataListener on one port, as the example joins them, talking to the controller
    /// stand-in over a pty pair.
    /// </summary>
    public sealed class Hi5LinkTests : IDisposable
    {
        readonly PtyPair pair = new PtyPair();
        readonly Process controller;
        readonly SerialPort port;
        readonly Hi5 hi5;

        public Hi5LinkTests()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hi5Controller.exe");
            controller = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + pair.ControllerEnd) { UseShellExecute = false });
            port = PtyPair.Open(pair.RobotEnd);
            hi5 = new Hi5 { Port = port };
        }

        public void Dispose()
        {
            // ExitProgram makes the controller end. If it has not exited within 5 s it is killed,
            // and only after that are the port and the pair closed.
            hi5.ExitProgram();
            if (!controller.WaitForExit(5000)) controller.Kill();
            port.Close();
            pair.Dispose();
        }

        internal static List<Hi5PoseReceivedEventArgs> Collect(Hi5DataListener listener)
        {
            var received = new List<Hi5PoseReceivedEventArgs>();
            listener.PoseReceivedEvent += e => { lock (received) received.Add((Hi5PoseReceivedEventArgs)e); };
            return received;
        }

        internal static void WaitFor(List<Hi5PoseReceivedEventArgs> received, int count)
        {
            // This polls up to 100 times at 50 ms, 5 s in all. The extra 300 ms gives surplus
            // poses time to arrive, so the count check also catches a pose that was raised twice.
            for (int i = 0; i < 100 && received.Count < count; i++)
                Thread.Sleep(50);
            Thread.Sleep(300);
            Assert.Equal(count, received.Count);
        }

        [Fact]
        public void VariablesRoundTrip()
        {
            hi5.WriteVik(1, 42);
            hi5.WriteVik(2, -7);
            hi5.WriteVfk(1, 2.5f);

            Assert.Equal(42, hi5.ReadVik(1));
            Assert.Equal(-7, hi5.ReadVik(2));
            Assert.Equal(2.5f, hi5.ReadVfk(1));
        }

        [Fact]
        public void EachPoseKindRoundTrips()
        {
            var kinds = new (Action<int, string> write, Func<int, string> read)[]
            {
                (hi5.WritePk, hi5.ReadPk), (hi5.WriteLPk, hi5.ReadLPk), (hi5.WriteRk, hi5.ReadRk), (hi5.WriteLRk, hi5.ReadLRk),
            };
            // All four kinds are written at indices 3 to 6 before any is read, so a store shared
            // between kinds would show up as a wrong index or type. For example, k = 1 writes
            // (100, 20, -30, 10, 5, 90) with type A.
            for (int k = 0; k < kinds.Length; k++)
                kinds[k].write(k + 3, Pelvenex.Robotic.Huyndai.Utils.MakePoseString(100 * k, 20, -30, 10 * k, 5, 90, k % 2 == 0 ? 'R' : 'A'));

            for (int k = 0; k < kinds.Length; k++)
            {
                string reply = kinds[k].read(k + 3);
                Assert.Equal(k + 3, Pelvenex.Robotic.Huyndai.Utils.GetPoseIndex(reply));
                Assert.Equal(k % 2 == 0 ? 'R' : 'A', Pelvenex.Robotic.Huyndai.Utils.GetPoseType(reply));
                PoseTests.AssertNear(new RobotPose(100 * k, 20, -30, 10 * k, 5, 90).Pose, Pelvenex.Robotic.Huyndai.Utils.ParsePose(reply));
            }
        }

        [Fact]
        public void CurrentPoseIsTheTargetAfterAMove()
        {
            hi5.WritePoseR(400, 50, 300, 0, 45, 90);
            hi5.MoveRobot();
            // This takes the line the controller sends after a move, so that ReadCrrPose reads its
            // own answer and not this one.
            port.ReadLine();

            PoseTests.AssertNear(new RobotPose(400, 50, 300, 0, 45, 90).Pose, Pelvenex.Robotic.Huyndai.Utils.ParsePose(hi5.ReadCrrPose()));
        }

        [Fact]
        public void ListenerRaisesThePoseOfAMove()
        {
            var listener = new Hi5DataListener { Port = port };
            var received = Collect(listener);
            // The listener is started before the move, so the line sent on arrival reaches it as a
            // pose.
            listener.Start();

            hi5.WritePoseR(450, -50, 250, 0, 0, 90);
            hi5.MoveRobot();
            WaitFor(received, 1);
            listener.Stop();

            PoseTests.AssertNear(new RobotPose(450, -50, 250, 0, 0, 90).Pose, received[0].Pose);
        }
    }

    public class Hi5DataListenerTests
    {
        [Fact]
        public void ListenerSkipsNonPosesAndKeepsAPartialLine()
        {
            using (var pair = new PtyPair())
            using (var robot = PtyPair.Open(pair.RobotEnd))
            using (var controller = PtyPair.Open(pair.ControllerEnd))
            {
                var listener = new Hi5DataListener { Port = robot };
                var received = Hi5LinkTests.Collect(listener);
                listener.Start();

                // The controller end writes one pose, a line that is no pose and an unfinished
                // pose. Only the first may be raised until the rest of the third arrives.
                controller.Write("(1,2,3,4,5,6,&H0000)R\nno pose here\n(10,20,30,");
                Hi5LinkTests.WaitFor(received, 1);
                controller.Write("0,0,90,&H0000)R\n");
                Hi5LinkTests.WaitFor(received, 2);
                listener.Stop();

                // The second pose joins both writes into one line, and element [0, 3] of its
                // matrix carries the x value 10.
                Assert.Equal("(10,20,30,0,0,90,&H0000)R", received[1].RawData);
                Assert.Equal(10, received[1].Pose[0, 3], 6);
            }
        }

        [Fact]
        public void ASlowHandlerGetsEachPoseOnce()
        {
            using (var pair = new PtyPair())
            using (var robot = PtyPair.Open(pair.RobotEnd))
            using (var controller = PtyPair.Open(pair.ControllerEnd))
            {
                var listener = new Hi5DataListener { Port = robot };
                var received = Hi5LinkTests.Collect(listener);
                // The first pose's handler outlasts several ticks, while the second pose arrives.
                int slow = 0;
                // This handler is registered after Collect's, so pose 1 is recorded before this
                // handler writes pose 2. The handler then sleeps 500 ms, and Interlocked makes
                // only the first call do so.
                listener.PoseReceivedEvent += e =>
                {
                    if (Interlocked.Exchange(ref slow, 1) == 0)
                    {
                        controller.Write("(2,0,0,0,0,0,&H0000)R\n");
                        Thread.Sleep(500);
                    }
                };
                listener.Start();

                controller.Write("(1,0,0,0,0,0,&H0000)R\n");
                // Exactly two poses must arrive, with pose 2 second, so neither pose may be raised
                // again while the handler sleeps.
                Hi5LinkTests.WaitFor(received, 2);
                listener.Stop();

                Assert.Equal("(2,0,0,0,0,0,&H0000)R", received[1].RawData);
            }
        }
    }
}
