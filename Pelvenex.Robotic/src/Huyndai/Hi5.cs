/*
 * Drives a controller over a serial port with a text protocol in which every value is written as
 * text and ended by a zero byte, and each request starts with an integer command code. Write
 * requests send the code, then an index and a value or pose string, and read no reply. Read
 * requests discard pending input, send the code, read and drop one line, send the index and parse
 * the next line as the answer. Port must be assigned and opened before any call, and reads block
 * on ReadLine up to the port's timeout.
 */
namespace Pelvenex.Robotic.Huyndai
{
    public class Hi5
    {

        public System.IO.Ports.SerialPort Port { get; set; }

        private void WriteByte(byte b)
        {
            Port.Write(new byte[] { b }, 0, 1);
        }

        /// <summary>
        /// Writes the text, then a zero byte as its terminator, so "42" goes out as the bytes '4',
        /// '2', 0.
        /// </summary>
        public void WriteString(string txt)
        {
            Port.Write(txt);
            WriteByte(0);
        }

        public void WriteValue(int v)
        {
            WriteString(v.ToString());
        }

        public void WriteValue(float v)
        {
            // Always a decimal point, like MakePoseString.
            WriteString(v.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
        }

        //задать положение земного схвата X Z Z([мм], [град]) rx ry rz
        public void WritePoseR(float X, float Y, float Z, float rx, float ry, float rz)
        {
            // Code 1 is followed by the pose string in the same stream; MakePoseString gives its
            // format.
            WriteValue(1);
            WriteString(Utils.MakePoseString(X, Y, Z, rx, ry, rz, 'R'));
        }

        //задать положение осевого схвата X Z Z([град], [град]) rx ry rz
        public void WritePoseA(float q1, float q2, float q3, float q4, float q5, float q6)
        {
            WriteValue(1);
            WriteString(Utils.MakePoseString(q1, q2, q3, q4, q5, q6, 'A'));
        }

        //выход из программы 
        public void ExitProgram()
        {
            WriteValue(3);
        }

        //двигаться к позиции
        public void MoveRobot()
        {
            WriteValue(2);
        }

        //задать целочисленную переменную в ячейке idx значение x
        public void WriteVik(int idx, int value)
        {
            WriteValue(5);
            WriteValue(idx);
            WriteValue(value);
        }
        
        //считать целочисленную переменную в ячейке idx 
        public int ReadVik(int idx)
        {
            // Clearing stale bytes first keeps an earlier unread line from being taken as the
            // answer to this request.
            Port.DiscardInBuffer();
            
            WriteValue(4);
            // The line sent back after the code is read and dropped, and the index is written only
            // once it arrives. The next line is the value, so "17" gives 17, and a non-numeric
            // reply makes int.Parse throw.
            Port.ReadLine();
            WriteValue(idx);
            return int.Parse(Port.ReadLine());
        }

        public void WriteVfk(int idx, float value)
        {
            WriteValue(7);
            WriteValue(idx);
            WriteValue(value);
        }

        public float ReadVfk(int idx)
        {
            Port.DiscardInBuffer();
            
            WriteValue(6);
            Port.ReadLine();
            WriteValue(idx);
            // The reply is parsed with the invariant culture, so it must use a decimal point.
            return float.Parse(Port.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void WritePk(int idx, string pose)
        {
            WriteValue(9);
            WriteValue(idx);
            WriteString(pose);
        }

        //Чтение позиции, номер P[idx]. (задиваются 8)
        public string ReadPk(int idx)
        {
            Port.DiscardInBuffer();
            WriteValue(8);
            Port.ReadLine();
            WriteValue(idx);
            // The pose text is returned raw; Utils.ParsePose or GetPoseIndex can turn it into a
            // matrix or an index.
            return Port.ReadLine();
        }

        //задание позиции, номер PL[idx].
        public void WriteLPk(int idx, string pose)
        {
            WriteValue(11);
            WriteValue(idx);
            WriteString(pose);
        }

        //чтение позиции, номер PL[idx].
        public string ReadLPk(int idx)
        {
            Port.DiscardInBuffer();
            WriteValue(10);
            Port.ReadLine();
            WriteValue(idx);
            return Port.ReadLine();
        }

        //задание целевой позиции, номер R[idx].
        public void WriteRk(int idx, string pose)
        {
            WriteValue(13);
            WriteValue(idx);
            WriteString(pose);
        }

        //чтение целевой позиции, номер R[idx].
        public string ReadRk(int idx)
        {
            Port.DiscardInBuffer();
            WriteValue(12);
            Port.ReadLine();
            WriteValue(idx);
            return Port.ReadLine();
        }

        //задание позиции, номер PLm[idx].
        public void WriteLRk(int idx, string pose)
        {
            WriteValue(15);
            WriteValue(idx);
            WriteString(pose);
        }

        //чтение позиции, номер PLm[idx].
        public string ReadLRk(int idx)
        {
            Port.DiscardInBuffer();
            WriteValue(14);
            Port.ReadLine();
            WriteValue(idx);
            return Port.ReadLine();
        }

        public string ReadCrrPose()
        {
            // This is the same exchange as the other reads but with no index: code 16, one line
            // dropped, and the next line returned.
            Port.DiscardInBuffer();
            WriteValue(16);
            Port.ReadLine();
            return Port.ReadLine();
        }
    }
}
