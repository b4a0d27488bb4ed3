using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CyneVo.Common.Base.Common.BricsCadHelper
{
    public static class Point3dHelper
    {
        /// <summary>
        /// The point moved by distance along the unit of dir.
        /// </summary>
        public static Point3d OffsetPoint3d(this Point3d point, Vector3d dir, double distance)
        {
            return point + dir.GetNormal() * distance;
        }

        public static Point3d NewY(this Point3d point, double y)
        {
            return new Point3d(point.X, y, point.Z);
        }

        /// <summary>
        /// A line from the point along dir, or with isCenter a line centred on the point, half the
        /// length each way.
        /// </summary>
        public static Line PointNewLine(this Point3d point, Vector3d dir, double length, bool isCenter = false)
        {
            Vector3d vector = dir.GetNormal() * length;
            if (isCenter)
            {
                return new Line(point - vector * 0.5, point + vector * 0.5);
            }
            return new Line(point, point + vector);
        }
    }
}
