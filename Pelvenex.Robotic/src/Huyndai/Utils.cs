/*
 * Builds and parses the controller's pose strings, such as
 * "P12(1.000,2.000,3.000,0.000,90.000,0.000,&H0000)A". Regular expressions pick out the index
 * before the parenthesis, the numbers inside it and the type letter after it.
 */
using Pelvenex.Math;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Pelvenex.Robotic.Huyndai
{
    public static class Utils
    {
        /// <summary>
        /// The greedy match runs from the first '(' to the last ')'.
        /// </summary>
        static Regex rgxGetCoordTextPart = new Regex("(?<=\\().*(?=\\))");
        static Regex rgxGetPoseTextPart = new Regex(".*(?=\\()");
        static Regex rgxGetPoseTypePart = new Regex("(?<=\\)).+");
        static Regex rgxGetValues = new Regex(@"[-+]?[0-9]*\.?[0-9]+");
        static Regex rgxGetPoseIndex = new Regex("[0-9]+");

        /// <summary>
        /// For the example string the text before '(' is "P12" and its first digit run gives 12;
        /// with no digits, int.Parse throws.
        /// </summary>
        public static int GetPoseIndex(string pose)
        {
            return int.Parse(rgxGetPoseIndex.Match(rgxGetPoseTextPart.Match(pose).Value).Value);
        }

        /// <summary>
        /// Takes the first character after ')', so "...)A" gives 'A'; when nothing follows, the
        /// type defaults to 'R'.
        /// </summary>
        public static char GetPoseType(string pose)
        {
            string typeStr = rgxGetPoseTypePart.Match(pose).Value;
            if (typeStr.Length > 0)
                return typeStr[0];
            return 'R';
        }

        public static string MakePoseString(float X, float Y, float Z, float rx, float ry, float rz, char type)
        {
            // Numbers always take a decimal point, whatever the culture, since commas separate the
            // fields.
            string sx = "(" + X.ToString("0.000", CultureInfo.InvariantCulture);
            string sy = "," + Y.ToString("0.000", CultureInfo.InvariantCulture);
            string sz = "," + Z.ToString("0.000", CultureInfo.InvariantCulture);
            string srx = "," + rx.ToString("0.000", CultureInfo.InvariantCulture);
            string sry = "," + ry.ToString("0.000", CultureInfo.InvariantCulture);
            string srz = "," + rz.ToString("0.000", CultureInfo.InvariantCulture);
            // The fixed &H0000 field and the type letter close the string, so type 'A' ends it
            // with ",&H0000)A".
            string stail = ",&H0000)" + type;
            return sx + sy + sz + srx + sry + srz + stail;
        }

        public static Matrix44d ParsePose(string pose)
        {
            double[] values = new double[7];
            var strmatches = rgxGetValues.Matches(rgxGetCoordTextPart.Match(pose).Value);
            bool success = true;
            // Only the first six numbers are read, so the digits of &H0000, which would make a
            // seventh, are ignored.
            if (strmatches.Count >= 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    success &= double.TryParse(strmatches[i].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]);
                }
            }
            else
            {
                success = false;
            }

            if (success)
            {
                // Values 3 to 5 are Rx, Ry, Rz in degrees, passed in reverse to build the rotation
                // in the same order as Hi5Pose.Pose.
                return Pelvenex.Math.Utils.CreateTransform(
                        Pelvenex.Math.Utils.RotMatRzRyRx(Pelvenex.Math.Utils.Deg2Rad(values[5]), Pelvenex.Math.Utils.Deg2Rad(values[4]), Pelvenex.Math.Utils.Deg2Rad(values[3])),
                        new Vector3d(values[0], values[1], values[2]));
            }
            else
                return new Matrix44d();


        }
    }
}
