/*
 * Tests pose conversions: RobotPose between six values and a 4x4 matrix, the RzRyRz factory, the
 * shift between two poses, Hi5Pose, and pose text parsed back to matrices under different
 * cultures.
 */
using Pelvenex.Math;
using Pelvenex.Robotic;
using Pelvenex.Robotic.Huyndai;
using System.Globalization;
using Xunit;

namespace Pelvenex.Tests
{
    public class PoseTests
    {
        static void AssertNear(double expected, double actual)
        {
            // Absolute tolerance of 0.001 either way, for positions and angles alike.
            Assert.InRange(actual, expected - 1e-3, expected + 1e-3);
        }

        internal static void AssertNear(Matrix44d expected, Matrix44d actual)
        {
            // Compares all 16 entries through the linear indexer.
            for (int i = 0; i < 16; i++)
                AssertNear(expected[i], actual[i]);
        }

        [Fact]
        public void PoseSetterRecoversTheAnglesOfThePoseGetter()
        {
            var pose = new RobotPose(10, 20, 30, 15, -25, 35);
            var back = new RobotPose(pose.Pose);
            AssertNear(10, back.X); AssertNear(20, back.Y); AssertNear(30, back.Z);
            AssertNear(15, back.Rx); AssertNear(-25, back.Ry); AssertNear(35, back.Rz);
        }

        [Fact]
        public void CreatePoseFromRzRyRzKeepsTheRotation()
        {
            var pose = RobotPose.CreatePose_XYZ_RzRyRz(1, 2, 3, 30, 40, 50);
            var expected = Pelvenex.Math.Utils.CreateTransform(
                Pelvenex.Math.Utils.RotMatRzRyRz(Pelvenex.Math.Utils.Deg2Rad(30), Pelvenex.Math.Utils.Deg2Rad(40), Pelvenex.Math.Utils.Deg2Rad(50)),
                new Vector3d(1, 2, 3));
            AssertNear(expected, pose.Pose);
            // RzRyRzDeg gives the three angles in degrees, in the order they were passed to the
            // factory.
            AssertNear(30, pose.RzRyRzDeg.X); AssertNear(40, pose.RzRyRzDeg.Y); AssertNear(50, pose.RzRyRzDeg.Z);
        }

        [Fact]
        public void CalculateShiftOfARotatedPair()
        {
            var src = new RobotPose(1, 2, 3, 0, 0, 30);
            var dst = new RobotPose(4, 2, 0, 0, 0, 90);
            var shift = RobotPose.CalculateShift(src, dst);
            AssertNear(0, shift.Rx); AssertNear(0, shift.Ry); AssertNear(60, shift.Rz);
            // The shift multiplies on the left: src at Rz 30 shifted by Rz 60 reaches dst at Rz
            // 90, and the translation must match too.
            AssertNear(dst.Pose, shift.Pose * src.Pose);
        }

        [Fact]
        public void Hi5PoseRoundTripsThroughItsMatrix()
        {
            var pose = new RobotPose(100, -50, 25, 10, 60, -120).Pose;
            var hi5 = new Hi5Pose { Pose = pose };
            // The -120 reads back as given, not wrapped to 240.
            AssertNear(-120, hi5.Rz);
            AssertNear(pose, hi5.Pose);
        }

        [Fact]
        public void PoseStringParsesBackToThePoseMatrix()
        {
            var culture = CultureInfo.CurrentCulture;
            // Also where the decimal separator is a comma and the dot groups digits.
            foreach (var name in new[] { "en-US", "de-DE" })
            {
                // The finally block restores the culture so later tests do not run under de-DE.
                CultureInfo.CurrentCulture = new CultureInfo(name);
                try
                {
                    string text = Pelvenex.Robotic.Huyndai.Utils.MakePoseString(100.5f, -50, 25, 10, 60, -120, 'R');
                    // A dot separator, three decimals and comma separators are expected even under
                    // de-DE.
                    Assert.StartsWith("(100.500,-50.000,", text);
                    AssertNear(new RobotPose(100.5, -50, 25, 10, 60, -120).Pose, Pelvenex.Robotic.Huyndai.Utils.ParsePose(text));
                }
                finally { CultureInfo.CurrentCulture = culture; }
            }
        }

        [Fact]
        public void PoseIndexAndTypeComeFromTheNameAndTheSuffix()
        {
            // For "PL12(...)A" the index is the 12 after the letters, and the type is the A after
            // the closing parenthesis.
            Assert.Equal(12, Pelvenex.Robotic.Huyndai.Utils.GetPoseIndex("PL12(1,2,3,4,5,6,&H0000)A"));
            Assert.Equal('A', Pelvenex.Robotic.Huyndai.Utils.GetPoseType("PL12(1,2,3,4,5,6,&H0000)A"));
            // With no suffix the type is 'R'.
            Assert.Equal('R', Pelvenex.Robotic.Huyndai.Utils.GetPoseType("P3(1,2,3,4,5,6)"));
        }

        [Fact]
        public void PoseTextWithFewerThanSixNumbersGivesTheZeroMatrix()
        {
            // Five numbers instead of six yield a matrix of all zeros, not an exception.
            var m = Pelvenex.Robotic.Huyndai.Utils.ParsePose("(1.0,2.0,3.0,4.0,5.0)R");
            for (int i = 0; i < 16; i++)
                Assert.Equal(0, m[i]);
        }
    }
}
