/*
 * Holds a pose as six single-precision fields, position first and then angles in degrees. It
 * converts them to and from a 4×4 transform and stores them as a six-element JSON array.
 */
using Pelvenex.Math;
using System;

namespace Pelvenex.Robotic.Huyndai
{
    public class Hi5Pose : IJsonSerializable
    {

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public float Rx { get; set; }
        public float Ry { get; set; }
        public float Rz { get; set; }

        public Matrix44d Pose
        {

            get
            {

                // The angles are turned into radians and the rotation is built in Rz, Ry, Rx
                // order, then combined with the translation.
                return Pelvenex.Math.Utils.CreateTransform(
                        Pelvenex.Math.Utils.RotMatRzRyRx(Pelvenex.Math.Utils.Deg2Rad(Rz), Pelvenex.Math.Utils.Deg2Rad(Ry), Pelvenex.Math.Utils.Deg2Rad(Rx)),
                        new Vector3d(X, Y, Z));
            }


            set
            {
                var R = value.R3;
                var T = value.T3;

                // The rotation is split back into angles returned as Rz, Ry, Rx. Narrowing them to
                // float can lose precision, so a round trip may differ slightly.
                var angles = Pelvenex.Math.Utils.EuleurRzRyRx(R);

                Rz = (float)Pelvenex.Math.Utils.Rad2Deg(angles[0]);
                Ry = (float)Pelvenex.Math.Utils.Rad2Deg(angles[1]);
                Rx = (float)Pelvenex.Math.Utils.Rad2Deg(angles[2]);
                X = (float)T[0];
                Y = (float)T[1];
                Z = (float)T[2];
            }

        }

        public void Write(Json node)
        {
            // The index order X, Y, Z, Rx, Ry, Rz must match Read.
            node[0] = X;
            node[1] = Y;
            node[2] = Z;
            node[3] = Rx;
            node[4] = Ry;
            node[5] = Rz;
        }

        public void Read(Json node)
        {
            this.X = (float)node[0];
            this.Y = (float)node[1];
            this.Z = (float)node[2];
            this.Rx = (float)node[3];
            this.Ry = (float)node[4];
            this.Rz = (float)node[5];
        }

        public override string ToString()
        {
            return "[" + X + ", " + Y + ", " + Z + ", " + Rx + ", " + Ry + ", " + Rz + "]";
        }

        public Hi5Pose() { }
    }

}
