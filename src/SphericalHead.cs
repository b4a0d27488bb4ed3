/*
 * Builds a hollow dish-shaped solid: a cylindrical wall of given length capped by a quarter-sphere
 * shell. It draws the closed wall profile in the XZ plane, turns it into a region and revolves it
 * a full turn about Z. It may then mirror the result, and finally rotates it so its Z axis points
 * along a requested normal.
 */
using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    public class SphericalHead
    {
        private readonly double _dStraightLength;

        private readonly double _dInDiameter;

        private readonly double _dThickness;

        private readonly FlipOrientationEnum _eFlipOrientation;

        public SphericalHead(SphericalHeadDTO dto)
        {
            _dStraightLength = dto.StraightLength;
            _dInDiameter = dto.InDiameter;
            _dThickness = dto.Thickness;
            _eFlipOrientation = dto.FlipOrientation;
        }

        public Solid3d Create(Vector3d normal)
        {
            Solid3d oSolid = new Solid3d();

            // Example: InDiameter 1000 and Thickness 10 give radii 500 and 510. With
            // StraightLength 50, the inner dome bottom sits at z = -550 and the outer at z = -560.
            double dRadius = _dInDiameter / 2;
            double dOutRadius = dRadius + _dThickness;

            // Both arcs share this centre, so the dome starts where the straight wall ends.
            Point3d center = new Point3d(0, 0, -_dStraightLength);
            Line oLine1 = new Line(new Point3d(dRadius, 0, 0), new Point3d(dRadius, 0, -_dStraightLength));
            // Expected to give the outer wall at x = r + t, so the profile closes.
            Line oLine2 = LineHelper.OffsetLine(oLine1, Vector3d.XAxis, _dThickness);

            Arc oArc1 = new Arc(center, Vector3d.YAxis, dRadius, Math.PI, 3 * Math.PI / 2);
            Arc oArc2 = new Arc(center, Vector3d.YAxis, dOutRadius, Math.PI, 3 * Math.PI / 2);
            // These two lines close the ring at the open rim and at the dome's pole on the Z axis.
            Line oLine3 = new Line(new Point3d(dRadius, 0, 0), new Point3d(dOutRadius, 0, 0));
            Line oLine4 = new Line(new Point3d(0, 0, -dRadius - _dStraightLength), new Point3d(0, 0, -dOutRadius - _dStraightLength));

            DBObjectCollection oDesObjs = new DBObjectCollection();
            oDesObjs.Add(oLine1);
            oDesObjs.Add(oLine2);
            oDesObjs.Add(oArc1);
            oDesObjs.Add(oArc2);
            oDesObjs.Add(oLine3);
            oDesObjs.Add(oLine4);
            DBObjectCollection oRegiones = Region.CreateFromCurves(oDesObjs);
            // Only the first region is used, so the six curves must form exactly one closed loop.
            Region oRegion = (Region)oRegiones[0];
            oSolid.CreateRevolvedSolid(oRegion, Point3d.Origin, Vector3d.ZAxis, 2 * Math.PI, 0, new RevolveOptions());
            // The curves and region only serve to build the solid; the returned solid belongs to
            // the caller.
            foreach (DBObject oDesObj in oDesObjs)
            {
                oDesObj.Dispose();
            }
            oRegion.Dispose();

            Matrix3d oTrans;
            if (_eFlipOrientation == FlipOrientationEnum.FlipPlane)
            {
                oTrans = Matrix3d.Mirroring(PlaneHelper.CreatePlane(Vector3d.ZAxis, Point3d.Origin));
                oSolid.TransformBy(oTrans);
            }

            // Skipping near-Z normals avoids a zero cross product, which has no rotation axis; a
            // −Z normal has none either, and takes a half turn about X.
            if (!normal.IsEqualTo(Vector3d.ZAxis, new Tolerance(1e-6, 1e-6)))
            {
                Vector3d dirAxes = normal.IsEqualTo(Vector3d.ZAxis.Negate(), new Tolerance(1e-6, 1e-6))
                    ? Vector3d.XAxis : normal.CrossProduct(Vector3d.ZAxis).GetNormal();
                // Rotates the solid's Z axis onto the normal.
                oTrans = Matrix3d.Rotation(normal.GetAngleTo(Vector3d.ZAxis, dirAxes), dirAxes.Negate(), Point3d.Origin);
                oSolid.TransformBy(oTrans);
            }

            return oSolid;
        }

        public Solid3d Create()
        {
            return Create(Vector3d.ZAxis);
        }
    }
}
