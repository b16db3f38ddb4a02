using System;
using System.Linq;
using System.Text;

namespace Pelvenex.Robotic.Huyndai
{
    public class Hi5DataListener
    {
        public System.IO.Ports.SerialPort Port { get; set; }

        private System.Timers.Timer tmr = new System.Timers.Timer();

        /// <summary>
        /// Holds text read from the port but not yet split into complete lines.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        const string DataRegex = @"[+-]*[0-9]+.[0-9]+"; //e.g. "+0.4545 -58.54"

        public event RobotEventHandler PoseReceivedEvent;

        public double Interval { get { return tmr.Interval; } set{ tmr.Interval = value; } }

       public Hi5DataListener()
        {
            tmr.Interval = 100;
            // Elapsed runs on a thread-pool thread, so PoseReceivedEvent handlers are not called
            // on the UI thread.
            tmr.Elapsed += new System.Timers.ElapsedEventHandler(onTimer);         
        }

        public void Start() { tmr.Start(); }
        public void Stop() { tmr.Stop(); }

        public void Flush()
        {
            _assertPort();
            Port.DiscardInBuffer();
        }

        private void onTimer(object sender, EventArgs e)
        {
            _assertPort();
            // Ticks can overlap when a handler is slow, so one tick at a time reads and dispatches.
            lock (sb)
            {
                // ReadExisting can return a partial line, which is why the buffer is kept between
                // ticks. It is called only when bytes wait, since under Mono it blocks on an empty port.
                if (Port.BytesToRead > 0)
                    sb.Append(Port.ReadExisting());
                Dispatch();
            }


        }

      

        private void Dispatch()
        {
            var s = sb.ToString();
            var lines = s.Split('\n');
            bool foundValidPose = true;
            for (int i = 0; i < lines.Length; i++)
            {
                var pose = Utils.ParsePose(lines[i]);
                // Holds only the result of the last piece after the loop, which decides whether to
                // keep the tail.
                foundValidPose = pose[3, 3] != 0;
                if (foundValidPose)
                {
                    var data = new Hi5PoseReceivedEventArgs();
                    data.RawData = lines[i];
                    data.Pose = pose;
                    // Each complete valid line raises one event, in the order received.
                    if (PoseReceivedEvent != null)
                        PoseReceivedEvent(data);
                }

            }


            sb.Clear();
            if (!foundValidPose)  
                sb.Append(lines[lines.Length - 1]); // оставляем строку не успевшую выплюнуться целиком, за ней может пойти следующая
        }

        private void _assertPort()
        {
            if (Port == null)
                throw new Exception("Hi5DataListener port is null");
        }
    }
}
