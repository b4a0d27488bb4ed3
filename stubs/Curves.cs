// Stand-in for the CAD host's .NET API (Teigha.DatabaseServices): entities and the curves that
// the part builders draw, with only the members that the project's code calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public enum Intersect
    {
        OnBothOperands
    }

    public abstract class DBObject : IDisposable
    {
        // The host frees an object's native part here; the stand-in has none to free.
        public void Dispose()
        {
        }
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; }
        public Point3d MaxPoint { get; }
    }

    public abstract class Entity : DBObject
    {
        public int ColorIndex { get; set; }

        /// <summary>The box of the entity's sample points; an entity with none has no extents.</summary>
        public Extents3d GeometricExtents
        {
            get
            {
                Point3d[] points = Samples();
                if (points.Length == 0)
                {
                    throw new Teigha.Runtime.Exception("eNullExtents");
                }
                return new Extents3d(new Point3d(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                    new Point3d(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));
            }
        }

        // Points on the entity's boundary that are enough to give its box, whatever it is moved by.
        internal abstract Point3d[] Samples();

        public abstract void TransformBy(Matrix3d transform);

        // TransformBy replaces an entity's data rather than changing it, so a shallow copy is safe.
        public Entity GetTransformedCopy(Matrix3d transform)
        {
            Entity copy = (Entity)MemberwiseClone();
            copy.TransformBy(transform);
            return copy;
        }

        /// <summary>Where a line meets a coplanar line, arc or ellipse, on both of them.</summary>
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            Line line = this as Line ?? entityPointer as Line;
            Entity other = ReferenceEquals(line, this) ? entityPointer : this;
            if (line == null)
            {
                throw new Teigha.Runtime.Exception("eNotImplemented");
            }
            IEnumerable<Point3d> found = other is Line otherLine ? line.Meet(otherLine) : ((Conic)other).Meet(line);
            foreach (Point3d point in found)
            {
                points.Add(point);
            }
        }

        internal static bool OnSegment(double t) => t >= -1e-9 && t <= 1 + 1e-9;
    }

    public abstract class Curve : Entity
    {
        public abstract Point3d StartPoint { get; }
        public abstract Point3d EndPoint { get; }
    }

    public class Line : Curve
    {
        private Point3d _start, _end;

        public Line(Point3d pointer1, Point3d pointer2)
        {
            _start = pointer1;
            _end = pointer2;
        }

        public override Point3d StartPoint => _start;
        public override Point3d EndPoint => _end;

        // A straight edge moved, turned or swept reaches its farthest at an end point.
        internal override Point3d[] Samples() => new[] { _start, _end };

        public override void TransformBy(Matrix3d transform)
        {
            _start = _start.TransformBy(transform);
            _end = _end.TransformBy(transform);
        }

        internal IEnumerable<Point3d> Meet(Line other)
        {
            Vector3d d1 = _end - _start, d2 = other._end - other._start, w = other._start - _start;
            Vector3d n = d1.CrossProduct(d2);
            double nn = n.DotProduct(n);
            if (nn <= 1e-20 * d1.DotProduct(d1) * d2.DotProduct(d2))
            {
                yield break;
            }
            double s = w.CrossProduct(d2).DotProduct(n) / nn, t = w.CrossProduct(d1).DotProduct(n) / nn;
            Point3d point = _start + d1 * s;
            if (OnSegment(s) && OnSegment(t) && point.DistanceTo(other._start + d2 * t) < 1e-6)
            {
                yield return point;
            }
        }
    }

    /// <summary>
    /// The stand-in's own base of Arc and Ellipse: the points Center + cos(t)·U + sin(t)·V for the
    /// parameter t from the start to the end, counterclockwise about U × V.
    /// </summary>
    public abstract class Conic : Curve
    {
        private const double Step = Math.PI / 180;
        private readonly double _start, _end;

        internal Conic(Point3d center, Vector3d u, Vector3d v, double start, double end)
        {
            Center = center;
            U = u;
            V = v;
            _start = start;
            _end = start + Turn(end - start);
            if (_end <= start)
            {
                _end += 2 * Math.PI;
            }
        }

        public Point3d Center { get; private set; }
        internal Vector3d U { get; private set; }
        internal Vector3d V { get; private set; }
        public override Point3d StartPoint => PointAt(_start);
        public override Point3d EndPoint => PointAt(_end);

        private Point3d PointAt(double t) => Center + U * Math.Cos(t) + V * Math.Sin(t);

        private static double Turn(double angle) => angle - 2 * Math.PI * Math.Floor(angle / (2 * Math.PI));

        /// <summary>The parameter of a point on the curve, from the start parameter on.</summary>
        public double GetParameterAtPoint(Point3d point)
        {
            Vector3d q = point - Center;
            double t = _start + Turn(Math.Atan2(q.DotProduct(V) / V.DotProduct(V), q.DotProduct(U) / U.DotProduct(U)) - _start);
            return t > _end + 1e-9 && t > _start + 2 * Math.PI - 1e-9 ? t - 2 * Math.PI : t;
        }

        internal override Point3d[] Samples()
        {
            int n = Math.Max(2, (int)Math.Ceiling((_end - _start) / Step));
            return Enumerable.Range(0, n + 1).Select(i => PointAt(_start + (_end - _start) * i / n)).ToArray();
        }

        public override void TransformBy(Matrix3d transform)
        {
            Center = Center.TransformBy(transform);
            U = transform.Apply(U);
            V = transform.Apply(V);
        }

        // In the conic's own coordinates the curve is the unit circle: solve the line against it.
        internal IEnumerable<Point3d> Meet(Line line)
        {
            Vector3d d = line.EndPoint - line.StartPoint, q = line.StartPoint - Center;
            double uu = U.DotProduct(U), vv = V.DotProduct(V);
            double u0 = q.DotProduct(U) / uu, u1 = d.DotProduct(U) / uu, v0 = q.DotProduct(V) / vv, v1 = d.DotProduct(V) / vv;
            double a = u1 * u1 + v1 * v1, b = u0 * u1 + v0 * v1, c = u0 * u0 + v0 * v0 - 1;
            double root = Math.Sqrt(b * b - a * c);
            if (a == 0 || double.IsNaN(root))
            {
                yield break;
            }
            Vector3d normal = U.CrossProduct(V).GetNormal();
            foreach (double t in new[] { (-b - root) / a, (-b + root) / a })
            {
                Point3d point = line.StartPoint + d * t;
                if (OnSegment(t) && Math.Abs((point - Center).DotProduct(normal)) < 1e-6 && GetParameterAtPoint(point) <= _end + 1e-9)
                {
                    yield return point;
                }
            }
        }
    }

    public class Arc : Conic
    {
        /// <summary>Angles run counterclockwise about the normal from the arbitrary-axis x-axis.</summary>
        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle)
            : base(center, XAxisOf(normal) * radius, normal.GetNormal().CrossProduct(XAxisOf(normal)) * radius, startAngle, endAngle)
        {
        }

        public Vector3d Normal => U.CrossProduct(V).GetNormal();
        public double Radius => U.Length;

        // The drawing format's arbitrary-axis rule: the x-axis that a plane with this normal gets.
        private static Vector3d XAxisOf(Vector3d normal)
        {
            Vector3d n = normal.GetNormal();
            Vector3d w = Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis : Vector3d.ZAxis;
            return w.CrossProduct(n).GetNormal();
        }
    }

    public class Ellipse : Conic
    {
        /// <summary>The minor axis lies along unitNormal × majorAxis, radiusRatio times as long.</summary>
        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
            : base(center, majorAxis, unitNormal.CrossProduct(majorAxis) * radiusRatio, startAngle, endAngle)
        {
        }

        public EllipticalArc3d GetGeCurve() => new EllipticalArc3d();
    }
}
