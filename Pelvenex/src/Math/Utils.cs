namespace Pelvenex.Math
{
    public static class Utils
    {
        public static double Deg2Rad(double deg)
        {
            return deg * System.Math.PI / 180;
        }

        public static double Rad2Deg(double rad)
        {
            return rad * 180 / System.Math.PI;
        }

        /// <summary>
        /// A 4x4 transform from a rotation and a translation.
        /// </summary>
        public static Matrix44d CreateTransform(Matrix33d R, Matrix31d T)
        {
            var res = new Matrix44d();
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                    res[r, c] = R[r, c];
                res[r, 3] = T[r];
            }
            res[3, 3] = 1;
            return res;
        }

        /// <summary>
        /// Rotation by angle (radians) about an axis of any nonzero length (Rodrigues' formula).
        /// </summary>
        public static Matrix33d RotMat(Vector3d axis, double angle)
        {
            var n = axis / axis.Length;
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle), t = 1 - c;
            var R = new Matrix33d();
            R[0, 0] = t * n.X * n.X + c; R[0, 1] = t * n.X * n.Y - s * n.Z; R[0, 2] = t * n.X * n.Z + s * n.Y;
            R[1, 0] = t * n.X * n.Y + s * n.Z; R[1, 1] = t * n.Y * n.Y + c; R[1, 2] = t * n.Y * n.Z - s * n.X;
            R[2, 0] = t * n.X * n.Z - s * n.Y; R[2, 1] = t * n.Y * n.Z + s * n.X; R[2, 2] = t * n.Z * n.Z + c;
            return R;
        }

        static Matrix33d RotAxis(int axis, double angle)
        {
            var a = new Vector3d();
            a[axis] = 1;
            return RotMat(a, angle);
        }

        /// <summary>
        /// Rz(rz) * Ry(ry) * Rx(rx), angles in radians.
        /// </summary>
        public static Matrix33d RotMatRzRyRx(double rz, double ry, double rx)
        {
            return RotAxis(2, rz) * RotAxis(1, ry) * RotAxis(0, rx);
        }

        /// <summary>
        /// Rz(rz1) * Ry(ry) * Rz(rz2), angles in radians.
        /// </summary>
        public static Matrix33d RotMatRzRyRz(double rz1, double ry, double rz2)
        {
            return RotAxis(2, rz1) * RotAxis(1, ry) * RotAxis(2, rz2);
        }

        /// <summary>
        /// The angles (rz, ry, rx) in radians, in that order, of R = Rz * Ry * Rx. At ry = ±90°
        /// only rz - rx (or rz + rx) is fixed, and rx is given as 0.
        /// </summary>
        public static Vector3d EuleurRzRyRx(Matrix33d R)
        {
            double cy = System.Math.Sqrt(R[0, 0] * R[0, 0] + R[1, 0] * R[1, 0]);
            double ry = System.Math.Atan2(-R[2, 0], cy);
            if (cy < 1e-9)
                return new Vector3d(System.Math.Atan2(-R[0, 1], R[1, 1]), ry, 0);
            return new Vector3d(System.Math.Atan2(R[1, 0], R[0, 0]), ry, System.Math.Atan2(R[2, 1], R[2, 2]));
        }

        /// <summary>
        /// The angles (rz1, ry, rz2) in radians of R = Rz * Ry * Rz. At ry = 0 or 180° the second
        /// rz is given as 0.
        /// </summary>
        public static Vector3d EuleurRzRyRz(Matrix33d R)
        {
            double sy = System.Math.Sqrt(R[0, 2] * R[0, 2] + R[1, 2] * R[1, 2]);
            double ry = System.Math.Atan2(sy, R[2, 2]);
            if (sy < 1e-9)
                return new Vector3d(System.Math.Atan2(-R[0, 1], R[1, 1]), ry, 0);
            return new Vector3d(System.Math.Atan2(R[1, 2], R[0, 2]), ry, System.Math.Atan2(R[2, 1], -R[2, 0]));
        }
    }
}
