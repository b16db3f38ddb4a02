// Stand-in for the Hi5 robot controller (a device). It opens the serial port named on its command
// line and answers the protocol that Pelvenex.Robotic.Huyndai.Hi5 speaks: each field is text ended
// by a zero byte, the command code first. Every answer comes from what was written to it; the
// robot starts at the zero pose.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace Hi5Controller
{
    static class Program
    {
        static SerialPort port;

        static string target = "(0.000,0.000,0.000,0.000,0.000,0.000,&H0000)R";
        static string current = target;
        static readonly Dictionary<int, string> integers = new Dictionary<int, string>();
        static readonly Dictionary<int, string> floats = new Dictionary<int, string>();

        /// <summary>
        /// Pose stores by the codes that write them (read with the code one less), with the name
        /// that an answer puts before the index.
        /// </summary>
        static readonly Dictionary<int, string> poseNames = new Dictionary<int, string> { { 9, "P" }, { 11, "PL" }, { 13, "R" }, { 15, "PLm" } };
        static readonly Dictionary<int, Dictionary<int, string>> poses = new Dictionary<int, Dictionary<int, string>>();

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Hi5Controller PORT [BAUD]");
                return 2;
            }
            port = new SerialPort(args[0], args.Length > 1 ? int.Parse(args[1]) : 9600);
            port.Encoding = Encoding.ASCII;
            port.NewLine = "\n";
            port.Open();
            foreach (var code in poseNames.Keys)
                poses[code] = new Dictionary<int, string>();

            while (true)
            {
                int code = int.Parse(ReadField());
                switch (code)
                {
                    case 1: target = ReadField(); break;
                    case 2: current = target; port.WriteLine(current); break;
                    case 3: port.Close(); return 0;
                    case 5: integers[int.Parse(ReadField())] = ReadField(); break;
                    case 7: floats[int.Parse(ReadField())] = ReadField(); break;
                    case 9: case 11: case 13: case 15: poses[code][int.Parse(ReadField())] = ReadField(); break;
                    case 4: Answer(code, idx => Stored(integers, idx, "0")); break;
                    case 6: Answer(code, idx => Stored(floats, idx, "0")); break;
                    case 8: case 10: case 12: case 14:
                        Answer(code, idx => poseNames[code + 1] + idx + Stored(poses[code + 1], idx, ""));
                        break;
                    case 16: port.WriteLine(code.ToString()); port.WriteLine(current); break;
                    default: Console.Error.WriteLine("unknown command " + code); break;
                }
            }
        }

        /// <summary>
        /// Acknowledges the command with its code, reads the index and answers the value there.
        /// </summary>
        static void Answer(int code, Func<int, string> valueAt)
        {
            port.WriteLine(code.ToString());
            int idx = int.Parse(ReadField());
            port.WriteLine(valueAt(idx));
        }

        static string Stored(Dictionary<int, string> store, int idx, string unset)
        {
            return store.TryGetValue(idx, out var v) ? v : unset;
        }

        static string ReadField()
        {
            var sb = new StringBuilder();
            int b;
            while ((b = port.ReadByte()) > 0)
                sb.Append((char)b);
            return sb.ToString();
        }
    }
}
