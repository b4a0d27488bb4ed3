using Teigha.Geometry;

namespace CyneVo.Common.Base.Common.BricsCadHelper
{
    public static class PlaneHelper
    {
        public static Plane CreatePlane(this Vector3d normal, Point3d point)
        {
            return new Plane(point, normal);
        }
    }
}
