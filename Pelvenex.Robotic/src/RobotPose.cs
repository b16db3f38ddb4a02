/*
 * Defines event data carrying a raw pose line and its transform, and a double-precision pose made
 * of a position plus Rx, Ry, Rz angles in degrees. Each matrix, rotation or Euler view is computed
 * on demand from the six stored fields. Each setter decomposes its input back into those fields,
 * with rotations composed and split in Rz, Ry, Rx order. CalculateShift combines these views to
 * find the transform that takes one pose to another.
 */
using Pelvenex.Math;
using System;
using System.Linq;

namespace Pelvenex.Robotic
{
    public class RobotPoseEventArgs : EventArgs
    {
        public string RawData { get; set; }

        public Matrix44d Pose { get; set; }

        /// <summary>
        /// This hides ToString rather than overriding it, so only calls through a
        /// RobotPoseEventArgs-typed reference reach it; through object or EventArgs the inherited
        /// version runs.
        /// </summary>
        public new string ToString()
        {
            return Pose.ToString();
        }
    }

    public class RobotPose : IJsonSerializable
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Rx { get; set; }
        public double Ry { get; set; }
        public double Rz { get; set; }

        public RobotPose()
        {

        }

        public RobotPose(double x, double y, double z, double rx_deg, double ry_deg, double rz_deg)
        {
            X = x;
            Y = y;
            Z = z;
            Rx = rx_deg;
            Ry = ry_deg;
            Rz = rz_deg;
        }

        /// <summary>
        /// Goes through the Pose setter, so the matrix is split into position and angles at once.
        /// </summary>
        public RobotPose(Matrix44d pose)
        {
            Pose = pose;
        }

        public static RobotPose CreatePose_XYZ_RxRyRz(double x, double y, double z, double Rx_deg, double Ry_deg, double Rz_deg)
        {
            return new RobotPose
            {
                X = x,
                Y = y,
                Z = z,
                Rx = Rx_deg,
                Ry = Ry_deg,
                Rz = Rz_deg,
            };
        }

        /// <summary>
        /// The angles become a rotation about the Rz, Ry, Rz axes, which is then decomposed into
        /// Rz, Ry, Rx. The vector's X, Y, Z hold Rz, Ry, Rx in that order.
        /// </summary>
        public static RobotPose CreatePose_XYZ_RzRyRz(double x, double y, double z, double Rz1_deg, double Ry_deg, double Rz2_deg)
        {
            var pose = new RobotPose { X = x, Y = y, Z = z };
            var v = Utils.EuleurRzRyRx(Utils.RotMatRzRyRz(Utils.Deg2Rad(Rz1_deg), Utils.Deg2Rad(Ry_deg), Utils.Deg2Rad(Rz2_deg)));
            pose.Rz = Utils.Rad2Deg(v.X);
            pose.Ry = Utils.Rad2Deg(v.Y);
            pose.Rx = Utils.Rad2Deg(v.Z);
            return pose;
        }

        /// <summary>
        /// Get current pose as matrix 4x4
        /// </summary>
        public Matrix44d Pose
        {
            get
            {
                return Utils.CreateTransform(
                    Utils.RotMatRzRyRx(Utils.Deg2Rad(Rz), Utils.Deg2Rad(Ry), Utils.Deg2Rad(Rx)),
                    new Vector3d(X, Y, Z));
            }

            set
            {
                var R = value.R3;
                var T = value.T3;
                // angles[0..2] come back as Rz, Ry, Rx, matching the order in which the getter
                // composes them.
                var angles = Utils.EuleurRzRyRx(R);
                Rz = Utils.Rad2Deg(angles[0]);
                Ry = Utils.Rad2Deg(angles[1]);
                Rx = Utils.Rad2Deg(angles[2]);
                X = T[0];
                Y = T[1];
                Z = T[2];
            }
        }

        /// <summary>
        /// Get current translation vector 
        /// </summary>
        public Vector3d T
        {
            get
            {
                return new Vector3d(X, Y, Z);
            }

            set
            {
                X = value[0];
                Y = value[1];
                Z = value[2];
            }
        }

        /// <summary>
        /// Get current rotation matrix
        /// </summary>
        public Matrix33d R
        {
            get
            {
                return Utils.RotMatRzRyRx(Utils.Deg2Rad(Rz), Utils.Deg2Rad(Ry), Utils.Deg2Rad(Rx));
            }

            set
            {
                var euleur = Utils.EuleurRzRyRx(value);
                Rz = Utils.Rad2Deg(euleur[0]);
                Ry = Utils.Rad2Deg(euleur[1]);
                Rx = Utils.Rad2Deg(euleur[2]);
            }
        }

        /// <summary>
        /// Give rotation part as euleur angles in RxRyRz convention
        /// </summary>
        public Vector3d RxRyRzDeg
        {
            get
            {
                return new Vector3d(Rx, Ry, Rz);
            }
        }

        /// <summary>
        /// Give rotation part as euleur angles in RzRyRz convention
        /// </summary>
        public Vector3d RzRyRzDeg
        {
            get
            {
                // Rebuilds the rotation from the stored angles and decomposes it in the Rz, Ry, Rz
                // convention, returning degrees.
                var angles = Utils.EuleurRzRyRz(Utils.RotMatRzRyRx(Utils.Deg2Rad(Rz), Utils.Deg2Rad(Ry), Utils.Deg2Rad(Rx)));
                return new Vector3d(Utils.Rad2Deg(angles.X), Utils.Rad2Deg(angles.Y), Utils.Rad2Deg(angles.Z));
            }
        }

        /// <summary>
        /// Calculate offset from src to dst
        /// </summary>
        /// <param name="srcPose">robot pose</param>
        /// <param name="dstPose">target pose</param>
        /// <returns>offset as the dst = off × src or target pose with caount of offset</returns>
        public static RobotPose CalculateShift(RobotPose srcPose, RobotPose dstPose)
        {
            var R_src = srcPose.R;
            var R_dst = dstPose.R;

            var T_src = srcPose.T;
            var T_dst = dstPose.T;

            var res = new RobotPose();
            // R_off = R_dst · R_src⁻¹, so R_off · R_src = R_dst.
            var R_off = R_dst * R_src.Inv();
            // The source position is turned by the rotation offset first, so that off × src gives
            // dst.
            res.T = T_dst - R_off * T_src;
            res.R = R_off;

            // For example, with src at (1,0,0) and dst at (3,0,0), both unrotated, R_off is the
            // identity and the result is a pure shift of (2,0,0).
            return res;
        }

        public void Write(Json node)
        {
            node[0] = X;
            node[1] = Y;
            node[2] = Z;
            node[3] = Rx;
            node[4] = Ry;
            node[5] = Rz;
        }

        public void Read(Json node)
        {
            // Reads the six values in the order Write stores them; the node values convert to
            // double without a cast.
            X = node[0];
            Y = node[1];
            Z = node[2];
            Rx = node[3];
            Ry = node[4];
            Rz = node[5];
        }

        /// <summary>
        /// Sums the squares of all six fields as they stand, position and degree angles alike, so
        /// (3,4,0,0,0,0) gives 25 and a Norm of 5.
        /// </summary>
        public double Norm2S { get { return X * X + Y * Y + Z * Z + Rx * Rx + Ry * Ry + Rz * Rz; } }

        public double Norm { get { return System.Math.Sqrt(Norm2S); } }

        public override string ToString()
        {
            // Prints the translation and the Rx, Ry, Rz angles in degrees, each in Vector3d's own
            // text form.
            return "{T: " + T + ", R: " + RxRyRzDeg + "}";
        }
    }
}
