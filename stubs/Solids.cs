// Stand-in for the CAD host's .NET API (Teigha.DatabaseServices): regions and solids. It is no
// solid modeller: a solid keeps sample points of its boundary, enough to give its box.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public enum BooleanOperationType
    {
        BoolUnite,
        BoolSubtract
    }

    public class DBObjectCollection : Collection<DBObject>
    {
    }

    public class RevolveOptions
    {
    }

    public class SweepOptions
    {
    }

    public class Region : Entity
    {
        private Curve[] _curves;

        private Region(Curve[] curves)
        {
            _curves = curves;
        }

        /// <summary>A region for each closed loop that the curves make end to end; none where they don't close.</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            List<Curve> left = curveSegments.Cast<Curve>().ToList();
            DBObjectCollection regions = new DBObjectCollection();
            while (left.Count > 0)
            {
                List<Curve> loop = new List<Curve> { left[0] };
                left.RemoveAt(0);
                Point3d end = loop[0].EndPoint;
                while (!Same(end, loop[0].StartPoint))
                {
                    Curve next = left.FirstOrDefault(c => Same(c.StartPoint, end) || Same(c.EndPoint, end));
                    if (next == null)
                    {
                        break;
                    }
                    end = Same(next.StartPoint, end) ? next.EndPoint : next.StartPoint;
                    loop.Add(next);
                    left.Remove(next);
                }
                if (Same(end, loop[0].StartPoint))
                {
                    regions.Add(new Region(loop.ToArray()));
                }
            }
            return regions;
        }

        private static bool Same(Point3d a, Point3d b) => a.DistanceTo(b) < 1e-6;

        internal override Point3d[] Samples() => _curves.SelectMany(c => c.Samples()).ToArray();

        public override void TransformBy(Matrix3d transform)
        {
            _curves = _curves.Select(c => (Curve)c.GetTransformedCopy(transform)).ToArray();
        }
    }

    public class Solid3d : Entity
    {
        private const double Step = Math.PI / 180;
        private Point3d[] _points = new Point3d[0];

        internal override Point3d[] Samples() => _points;

        public override void TransformBy(Matrix3d transform)
        {
            _points = _points.Select(p => p.TransformBy(transform)).ToArray();
        }

        /// <summary>The profile turned to startAngle, then swept through revAngle about the axis.</summary>
        public void CreateRevolvedSolid(Entity revolvedEntity, Point3d axisPoint, Vector3d axisDir, double revAngle, double startAngle, RevolveOptions revolveOptions)
        {
            Point3d[] profile = revolvedEntity.Samples();
            int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(revAngle) / Step));
            _points = Enumerable.Range(0, n + 1)
                .Select(i => Matrix3d.Rotation(startAngle + revAngle * i / n, axisDir, axisPoint))
                .SelectMany(m => profile.Select(p => p.TransformBy(m))).ToArray();
        }

        public void CreateExtrudedSolid(Entity sweepEntity, Vector3d directionVector, SweepOptions sweepOptions)
        {
            Point3d[] profile = sweepEntity.Samples();
            _points = profile.Concat(profile.Select(p => p + directionVector)).ToArray();
        }

        /// <summary>Unite joins the other body's points; subtract keeps this body's own. The other is used up.</summary>
        public void BooleanOperation(BooleanOperationType operation, Solid3d solid)
        {
            if (operation == BooleanOperationType.BoolUnite)
            {
                _points = _points.Concat(solid._points).ToArray();
            }
            solid._points = new Point3d[0];
        }
    }
}
