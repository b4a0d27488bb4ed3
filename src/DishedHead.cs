using System;
using Teigha.Geometry;
using Teigha.DatabaseServices;

using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    /// <summary>
    /// Builds a dished (torispherical) head as a solid of revolution: a straight flange, a knuckle
    /// of the transition radius and a crown of the spherical radius.
    /// </summary>
    public class DishedHead
    {
        private readonly double _dStraightLength;
        private readonly double _dInDiameter;
        private readonly double _dThickness;
        private readonly FlipOrientationEnum _nFlipOrientation;
        private readonly double _dSphericalRadius;
        private readonly double _dTransitionRadius;

        public DishedHead(DishedHeadDTO dto)
        {
        _dStraightLength = dto.StraightLength;
        _dInDiameter = dto.InDiameter;
        _dThickness = dto.Thickness;
        _nFlipOrientation = dto.FlipOrientation;
        _dSphericalRadius = dto.SphericalRadius;
        _dTransitionRadius = dto.TransitionRadius;
        }

        /// <summary>
        /// The head opens at z=0 and hangs below it, or above it with FlipPlane. Example: inner
        /// diameter 1000, thickness 10, straight length 25, spherical radius 1000 and transition
        /// radius 100 put the crown centre at z=-25+sqrt(900²-400²)≈781.2 and the outer apex at
        /// z≈-228.8.
        /// </summary>
        public Solid3d Create()
        {
            Solid3d oSolid = new Solid3d();

            double dRadius = _dInDiameter / 2;

            // Profile lies in the XZ plane; the flange runs from z=0 down to z=-StraightLength,
            // where the knuckle centre sits one transition radius inside the wall.
            Point3d knuckleCenter = new Point3d(dRadius - _dTransitionRadius, 0, -_dStraightLength);
            double dCrownHeight = Math.Sqrt((_dSphericalRadius - _dTransitionRadius) * (_dSphericalRadius - _dTransitionRadius)
                - knuckleCenter.X * knuckleCenter.X);
            Point3d crownCenter = new Point3d(0, 0, -_dStraightLength + dCrownHeight);
            Line oLine1 = new Line(new Point3d(dRadius, 0, 0), new Point3d(dRadius, 0, -_dStraightLength));
            Line oLine2 = LineHelper.OffsetLine(oLine1, Vector3d.XAxis, _dThickness);

            // Arcs with normal +Y: PI points along +X and 3PI/2 along -Z. Knuckle and crown meet on
            // the line from the crown centre through the knuckle centre, at the angle below.
            double dJoinAngle = Math.PI + Math.Atan2(dCrownHeight, knuckleCenter.X);
            Arc oArc1 = new Arc(knuckleCenter, Vector3d.YAxis, _dTransitionRadius, Math.PI, dJoinAngle);
            Arc oArc2 = new Arc(knuckleCenter, Vector3d.YAxis, _dTransitionRadius + _dThickness, Math.PI, dJoinAngle);
            Arc oArc3 = new Arc(crownCenter, Vector3d.YAxis, _dSphericalRadius, dJoinAngle, 3 * Math.PI / 2);
            Arc oArc4 = new Arc(crownCenter, Vector3d.YAxis, _dSphericalRadius + _dThickness, dJoinAngle, 3 * Math.PI / 2);
            Line oLine3 = new Line(new Point3d(dRadius, 0, 0), new Point3d(dRadius + _dThickness, 0, 0));
            Line oLine4 = new Line(crownCenter.OffsetPoint3d(Vector3d.ZAxis.Negate(), _dSphericalRadius),
                crownCenter.OffsetPoint3d(Vector3d.ZAxis.Negate(), _dSphericalRadius + _dThickness));

            DBObjectCollection oDesObjs = new DBObjectCollection();
            oDesObjs.Add(oLine1);
            oDesObjs.Add(oLine2);
            oDesObjs.Add(oArc1);
            oDesObjs.Add(oArc2);
            oDesObjs.Add(oArc3);
            oDesObjs.Add(oArc4);
            oDesObjs.Add(oLine3);
            oDesObjs.Add(oLine4);
            // The eight curves must close into one loop or no region is formed.
            DBObjectCollection oRegiones = Region.CreateFromCurves(oDesObjs);
            Region oRegion = (Region)oRegiones[0];
            oSolid.CreateRevolvedSolid(oRegion, Point3d.Origin, Vector3d.ZAxis, 2 * Math.PI, 0, new RevolveOptions());

            if (_nFlipOrientation == FlipOrientationEnum.FlipPlane)
            {
                // Mirroring in the XY plane makes the head open the other way.
                oSolid.TransformBy(Matrix3d.Mirroring(PlaneHelper.CreatePlane(Vector3d.ZAxis, Point3d.Origin)));
            }

            return oSolid;
        }


    }
}
