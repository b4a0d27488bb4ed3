using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CyneVo.Common.Base.Common.BricsCadHelper
{
    public static class CurveHelper
    {
        /// <summary>
        /// Where the two curves meet on both; of several points, the one nearest the start of
        /// curve1. When they don't meet, point is left as it was.
        /// </summary>
        public static bool IsIntersect(Curve curve1, Curve curve2, ref Point3d point)
        {
            Point3dCollection points = new Point3dCollection();
            curve1.IntersectWith(curve2, Intersect.OnBothOperands, points, IntPtr.Zero, IntPtr.Zero);
            if (points.Count == 0)
            {
                return false;
            }
            point = points[0];
            foreach (Point3d p in points)
            {
                if (p.DistanceTo(curve1.StartPoint) < point.DistanceTo(curve1.StartPoint))
                {
                    point = p;
                }
            }
            return true;
        }

        /// <summary>
        /// As the ref form, but a point that isn't found is the default point.
        /// </summary>
        public static bool IsIntersect(Line line, Curve curve, out Point3d point)
        {
            point = default(Point3d);
            return IsIntersect(line, curve, ref point);
        }

        /// <summary>
        /// The part of the arc between two points on it, from the smaller parameter to the larger.
        /// </summary>
        public static Arc InterceptArc(this Arc arc, Point3d point1, Point3d point2)
        {
            double param1 = arc.GetParameterAtPoint(point1);
            double param2 = arc.GetParameterAtPoint(point2);
            return new Arc(arc.Center, arc.Normal, arc.Radius, Math.Min(param1, param2), Math.Max(param1, param2));
        }
    }
}
