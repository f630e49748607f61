/*
 * Describes where and when an instrument setup stood (a technical point, a time and an antenna
 * height) and decides whether two such descriptions count as the same setup. Two references match
 * when their positions and heights lie within 0.002 of each other, their times are under 24 hours
 * apart, and their point ids are equal or either id starts with "RTCM-Ref". Because the match uses
 * a tolerance, it is not transitive, which is why the hash code is a constant.
 */
using System;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;

namespace Converters
{
    internal sealed class SetupReference : IEquatable<SetupReference>
    {
        private ITechnicalPoint point;

        private DateTime time;

        /// <summary>
        /// A NaN height passed to the constructor is stored as 0.0, since a NaN here would make
        /// every distance comparison false.
        /// </summary>
        private double height;

        public DateTime Time
        {
            get
            {
                return this.time;
            }
        }

        public SetupReference(ITechnicalPoint tp, DateTime dt, double h)
        {
            this.point = tp;
            this.time = dt;
            var num = h;
            double d;
            if (!double.IsNaN(num))
            {
                d = num;
            }
            else
            {
                d = 0.0;
            }
            this.height = d;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool AreEquivalent(SetupReference left, SetupReference right)
        {
            // The same instance is always equivalent to itself, even when its position would make
            // the checks below throw.
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }
            if (left != null && right != null)
            {
                var firstPoint = left.point;
                var positionA = firstPoint.Position;
                double X;
                double Y;
                double Z;
                // A shared point object gives zero offset without reading coordinates. Different
                // point objects must both have WGS84 positions, or InvalidOperationException is
                // thrown.
                if (object.ReferenceEquals(firstPoint, right.point))
                {
                    X = 0.0;
                    Y = 0.0;
                    Z = 0.0;
                }
                else
                {
                    var firstIsWgs84 = positionA != null && positionA.IsWGS84();
                    if (firstIsWgs84 == true)
                    {
                        var secondPosition = right.point.Position;
                        var flag2 = secondPosition != null && secondPosition.IsWGS84();
                        if (flag2 == true)
                        {
                            IPosition position = firstPoint.Position;
                            var flag3 = position.IsEllipsoidal();
                            if (flag3 == true)
                            {
                                // Ellipsoidal positions are converted to Cartesian on a new
                                // Position built from the point's position, so the X, Y and Z
                                // subtraction below compares like coordinates.
                                position = new Position(position);
                                position.ConvertWGS84EllipsoidalToCartesian();
                            }
                            IPosition position2 = right.point.Position;
                            var flag4 = position2.IsEllipsoidal();
                            if (flag4 == true)
                            {
                                position2 = new Position(position2);
                                position2.ConvertWGS84EllipsoidalToCartesian();
                            }
                            X = position.X - position2.X;
                            Y = position.Y - position2.Y;
                            Z = position.Z - position2.Z;
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
                var num = left.height - right.height;
                // The height difference joins the 3D offset as a fourth term. For example, dX =
                // 0.001 and dH = 0.001 give about 0.00141, which is under the 0.002 limit.
                var value = Math.Sqrt(X * X + Y * Y + Z * Z + num * num);
                var flag5 = value < 0.002;
                if (flag5 == true)
                {
                    var timeSpan = TimeSpan.FromHours(24.0);
                    var timeSpan2 = left.time - right.time;
                    // The absolute time difference must be strictly under 24 hours, whichever
                    // reference is later.
                    var timeSpan3 = TimeSpan.FromTicks(Math.Abs(timeSpan2.Ticks));
                    var flag6 = timeSpan3 < timeSpan;
                    if (flag6 == true)
                    {
                        var str = firstPoint.PointId();
                        var str2 = right.point.PointId();
                        // An id beginning with "RTCM-Ref" on either side matches any id. Otherwise
                        // the two ids must be equal.
                        var flag7 = str.StartsWith("RTCM-Ref") || str2.StartsWith("RTCM-Ref") || string.Equals(str, str2);
                        return flag7;
                    }
                }
                return false;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override sealed bool Equals(object obj)
        {
            // Anything that is not a SetupReference becomes null and compares as not equivalent.
            var flag = AreEquivalent(this, obj as SetupReference);
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(SetupReference obj)
        {
            var flag = AreEquivalent(this, obj);
            return flag;
        }

        public override sealed int GetHashCode()
        {
            // The same value for every instance keeps equivalent references hashing alike, which
            // no hash over the fields could do under a tolerance match. Hashed collections then
            // place all instances in one bucket.
            return 17;
        }
    }
}
