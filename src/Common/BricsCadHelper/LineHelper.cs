using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CyneVo.Common.Base.Common.BricsCadHelper
{
    public static class LineHelper
    {
        /// <summary>
        /// A copy of the line moved by distance along the unit of dir.
        /// </summary>
        public static Line OffsetLine(this Line line, Vector3d dir, double distance)
        {
            return (Line)line.GetTransformedCopy(Matrix3d.Displacement(dir.GetNormal() * distance));
        }

        /// <summary>
        /// A copy of the line mirrored in the plane.
        /// </summary>
        public static Line GetSymmetricLine(this Line line, Plane plane)
        {
            return (Line)line.GetTransformedCopy(Matrix3d.Mirroring(plane));
        }
    }
}
