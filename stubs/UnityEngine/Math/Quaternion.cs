// Stand-in for the Unity engine: Quaternion.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A rotation as a unit quaternion (x, y, z vector part, w scalar part). Euler angles are in
    /// degrees and apply Z first, then X, then Y: Euler(x, y, z) = Y * X * Z.
    /// </summary>
    public struct Quaternion
    {
        private const double DegToRad = Math.PI / 180.0;
        private const double RadToDeg = 180.0 / Math.PI;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>Hamilton product: rotating by (lhs * rhs) applies rhs first, then lhs.</summary>
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        /// <summary>Rotates the point by the rotation (q v q^-1, for a unit q).</summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            // t = 2 (u x v); v' = v + w t + u x t, with u the vector part.
            float tx = 2f * (rotation.y * point.z - rotation.z * point.y);
            float ty = 2f * (rotation.z * point.x - rotation.x * point.z);
            float tz = 2f * (rotation.x * point.y - rotation.y * point.x);
            return new Vector3(
                point.x + rotation.w * tx + (rotation.y * tz - rotation.z * ty),
                point.y + rotation.w * ty + (rotation.z * tx - rotation.x * tz),
                point.z + rotation.w * tz + (rotation.x * ty - rotation.y * tx));
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        /// <summary>Rotation of z degrees about Z, then x about X, then y about Y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * DegToRad * 0.5;
            double hy = y * DegToRad * 0.5;
            double hz = z * DegToRad * 0.5;
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);

            // qY * qX = (cy sx, sy cx, -sy sx, cy cx)
            double ax = cy * sx;
            double ay = sy * cx;
            double az = -sy * sx;
            double aw = cy * cx;

            // (qY * qX) * qZ, with qZ = (0, 0, sz, cz)
            return new Quaternion(
                (float)(ax * cz + ay * sz),
                (float)(ay * cz - ax * sz),
                (float)(az * cz + aw * sz),
                (float)(aw * cz - az * sz));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// The Euler angles in degrees, each in [0, 360), such that Euler(eulerAngles) gives this
        /// rotation back. x comes out in [0, 90] or [270, 360). At gimbal lock z is 0.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double qx = x, qy = y, qz = z, qw = w;
                double n = qx * qx + qy * qy + qz * qz + qw * qw;
                if (n < 1e-20)
                {
                    return Vector3.zero;
                }
                double s = 2.0 / n;

                // Rotation matrix entries (row, column) for R = Ry * Rx * Rz:
                //   m02 = sin y cos x, m22 = cos y cos x, m12 = -sin x,
                //   m10 = cos x sin z, m11 = cos x cos z.
                double m00 = 1.0 - s * (qy * qy + qz * qz);
                double m01 = s * (qx * qy - qw * qz);
                double m02 = s * (qx * qz + qw * qy);
                double m10 = s * (qx * qy + qw * qz);
                double m11 = 1.0 - s * (qx * qx + qz * qz);
                double m12 = s * (qy * qz - qw * qx);
                double m22 = 1.0 - s * (qx * qx + qy * qy);

                double cosX = Math.Sqrt(m02 * m02 + m22 * m22);
                double ex = Math.Atan2(-m12, cosX);
                double ey;
                double ez;
                if (cosX > 1e-6)
                {
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                else
                {
                    // Gimbal lock: only y - z (x = +90) or y + z (x = -90) is defined; take z = 0.
                    ez = 0.0;
                    if (-m12 > 0.0)
                    {
                        ey = Math.Atan2(m01, m00);
                    }
                    else
                    {
                        ey = Math.Atan2(-m01, m00);
                    }
                }
                return new Vector3(WrapDegrees(ex * RadToDeg), WrapDegrees(ey * RadToDeg), WrapDegrees(ez * RadToDeg));
            }
        }

        private static float WrapDegrees(double degrees)
        {
            double d = degrees % 360.0;
            if (d < 0.0)
            {
                d += 360.0;
            }
            float f = (float)d;
            if (f >= 360f)
            {
                f = 0f;
            }
            return f;
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            float n = Dot(rotation, rotation);
            if (n < 1e-20f)
            {
                return identity;
            }
            return new Quaternion(-rotation.x / n, -rotation.y / n, -rotation.z / n, rotation.w / n);
        }

        /// <summary>
        /// The rotation that turns Vector3.forward to forward and Vector3.up as near to upwards as
        /// it can (left-handed: right = upwards x forward). Identity for a zero forward.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            double fx = forward.x, fy = forward.y, fz = forward.z;
            double fLen = Math.Sqrt(fx * fx + fy * fy + fz * fz);
            if (fLen < 1e-12)
            {
                return identity;
            }
            fx /= fLen;
            fy /= fLen;
            fz /= fLen;

            // right = upwards x forward
            double rx = upwards.y * fz - upwards.z * fy;
            double ry = upwards.z * fx - upwards.x * fz;
            double rz = upwards.x * fy - upwards.y * fx;
            double rLen = Math.Sqrt(rx * rx + ry * ry + rz * rz);
            if (rLen < 1e-6)
            {
                // upwards is zero or along forward: take the shortest turn from Vector3.forward.
                return FromForwardShortest(fx, fy, fz);
            }
            rx /= rLen;
            ry /= rLen;
            rz /= rLen;

            // up = forward x right
            double ux = fy * rz - fz * ry;
            double uy = fz * rx - fx * rz;
            double uz = fx * ry - fy * rx;

            // Columns of the rotation matrix are right, up, forward.
            return FromMatrix(rx, ux, fx, ry, uy, fy, rz, uz, fz);
        }

        private static Quaternion FromForwardShortest(double fx, double fy, double fz)
        {
            // Half-way construction: axis = (0,0,1) x f, w = 1 + (0,0,1).f, then normalize.
            double w = 1.0 + fz;
            if (w < 1e-6)
            {
                return new Quaternion(0f, 1f, 0f, 0f);
            }
            double qx = -fy;
            double qy = fx;
            double len = Math.Sqrt(qx * qx + qy * qy + w * w);
            return new Quaternion((float)(qx / len), (float)(qy / len), 0f, (float)(w / len));
        }

        /// <summary>Unit quaternion of a rotation matrix given by rows (mRC = row R, column C).</summary>
        private static Quaternion FromMatrix(
            double m00, double m01, double m02,
            double m10, double m11, double m12,
            double m20, double m21, double m22)
        {
            double trace = m00 + m11 + m22;
            double qx, qy, qz, qw;
            if (trace > 0.0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                qw = 0.25 * s;
                qx = (m21 - m12) / s;
                qy = (m02 - m20) / s;
                qz = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
                qw = (m21 - m12) / s;
                qx = 0.25 * s;
                qy = (m01 + m10) / s;
                qz = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
                qw = (m02 - m20) / s;
                qx = (m01 + m10) / s;
                qy = 0.25 * s;
                qz = (m12 + m21) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
                qw = (m10 - m01) / s;
                qx = (m02 + m20) / s;
                qy = (m12 + m21) / s;
                qz = 0.25 * s;
            }
            double len = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
            return new Quaternion((float)(qx / len), (float)(qy / len), (float)(qz / len), (float)(qw / len));
        }
    }
}
