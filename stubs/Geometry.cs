// Stand-in for the CAD host's .NET API (Teigha.Geometry): the host can't be had here, so this
// holds only the members that the project's code calls, with the real vector arithmetic.
using System;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);

        public double DistanceTo(Point3d point) => (point - this).Length;
        public Point3d TransformBy(Matrix3d transform) => Origin + transform.Apply(this - Origin) + transform.Translation;

        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => p + v.Negate();
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(DotProduct(this));

        public Vector3d GetNormal() => this * (1 / Length);
        public Vector3d Negate() => this * -1;
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        /// <summary>The angle to v, in [0, π].</summary>
        public double GetAngleTo(Vector3d v) => Math.Acos(Math.Max(-1, Math.Min(1, GetNormal().DotProduct(v.GetNormal()))));

        /// <summary>The angle to v in [0, 2π): 2π − a where (this × v)·reference &lt; 0.</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            double angle = GetAngleTo(v);
            return CrossProduct(v).DotProduct(reference) < 0 ? 2 * Math.PI - angle : angle;
        }

        public Vector3d RotateBy(double angle, Vector3d axis) => Matrix3d.Rotation(angle, axis, Point3d.Origin).Apply(this);
        public bool IsEqualTo(Vector3d v, Tolerance tolerance) => (this - v).Length <= tolerance.EqualVector;

        public static Vector3d operator *(Vector3d v, double d) => new Vector3d(v.X * d, v.Y * d, v.Z * d);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => a + b.Negate();
    }

    /// <summary>An affine map: three rows of a linear part, then a translation.</summary>
    public struct Matrix3d
    {
        private readonly Vector3d _row0, _row1, _row2;

        private Matrix3d(Vector3d row0, Vector3d row1, Vector3d row2, Vector3d translation)
        {
            _row0 = row0;
            _row1 = row1;
            _row2 = row2;
            Translation = translation;
        }

        internal Vector3d Translation { get; }

        internal Vector3d Apply(Vector3d v) => new Vector3d(_row0.DotProduct(v), _row1.DotProduct(v), _row2.DotProduct(v));

        public static Matrix3d Displacement(Vector3d vector) => new Matrix3d(Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, vector);

        /// <summary>Right-handed rotation about the axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            return Fixing(center,
                new Vector3d(t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y),
                new Vector3d(t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X),
                new Vector3d(t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c));
        }

        public static Matrix3d Mirroring(Plane plane)
        {
            Vector3d n = plane.Normal;
            return Fixing(plane.PointOnPlane, Vector3d.XAxis - n * (2 * n.X), Vector3d.YAxis - n * (2 * n.Y), Vector3d.ZAxis - n * (2 * n.Z));
        }

        // The linear map with these rows that leaves the point fixed where it is.
        private static Matrix3d Fixing(Point3d point, Vector3d row0, Vector3d row1, Vector3d row2)
        {
            Vector3d p = point - Point3d.Origin;
            return new Matrix3d(row0, row1, row2, p - new Matrix3d(row0, row1, row2, p).Apply(p));
        }
    }

    public class Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            PointOnPlane = origin;
            Normal = normal.GetNormal();
        }

        public Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }
    }

    public struct Tolerance
    {
        public Tolerance(double equalVector, double equalPoint)
        {
            EqualVector = equalVector;
        }

        public double EqualVector { get; }
    }

    public class Point3dCollection : Collection<Point3d>
    {
    }

    /// <summary>The geometry-library curve that Ellipse.GetGeCurve() returns.</summary>
    public class EllipticalArc3d
    {
    }
}
