using Pelvenex.Robotic;
using Pelvenex.Robotic.Huyndai;
using System;
using System.IO.Ports;
using System.Threading;

namespace Pelvenex.Examples
{
    /// <summary>
    /// Talks to a Hi5 robot controller on the serial port given: moves the robot, writes and reads
    /// variables and a pose, then listens for the poses that the controller sends.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: RoboticExample PORT");
                return 2;
            }

            var port = new SerialPort(args[0], 9600) { ReadTimeout = 5000, NewLine = "\n" };
            port.Open();
            var hi5 = new Hi5 { Port = port };
            var listener = new Hi5DataListener { Port = port };
            listener.PoseReceivedEvent += e => Console.WriteLine("Received " + e.RawData.Trim() + " = " + new RobotPose(e.Pose));

            hi5.WritePoseR(400, 50, 300, 0, 90, 45);
            hi5.MoveRobot();
            // The controller reports the pose once the robot has arrived.
            Console.WriteLine("Arrived at " + port.ReadLine());
            string crr = hi5.ReadCrrPose();
            Console.WriteLine("Current pose " + crr + " = " + new RobotPose(Utils.ParsePose(crr)));

            hi5.WriteVik(1, 42);
            Console.WriteLine("Integer 1 = " + hi5.ReadVik(1));
            hi5.WriteVfk(2, 2.5f);
            Console.WriteLine("Float 2 = " + hi5.ReadVfk(2));
            hi5.WritePk(3, Utils.MakePoseString(100, 200, 300, 10, 20, 30, 'R'));
            string p = hi5.ReadPk(3);
            Console.WriteLine("P" + Utils.GetPoseIndex(p) + " (" + Utils.GetPoseType(p) + ") = " + new RobotPose(Utils.ParsePose(p)));

            listener.Flush();
            listener.Start();
            hi5.WritePoseR(450, -50, 250, 0, 0, 90);
            hi5.MoveRobot();
            Thread.Sleep(1000);
            listener.Stop();

            hi5.ExitProgram();
            port.Close();
            return 0;
        }
    }
}
