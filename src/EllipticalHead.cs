/*
 * Builds an elliptical vessel head as a solid of revolution. Create derives inner and outer radii
 * and crown heights from the diameter, thickness and head ratio. It then draws a half-section from
 * two concentric quarter ellipses, a straight flange and closing lines, turns that into a region
 * and revolves it a full turn about the Z axis. The head opens at z=0, with its crown below for
 * Positive orientation and above it otherwise.
 */
using System;
using Teigha.Geometry;
using Teigha.DatabaseServices;

using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Data.DTO.ModelDTO;
using CyneVo.Common.Base.Common.DotNetHelper;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    public class EllipticalHead
    {
        private readonly double _dLength;
        private readonly DiameterDatumEnum _nDiameterDatum;
        private readonly double _dDiameter;
        private readonly double _dThickness;
        private readonly FlipOrientationEnum _nFlipOrientation;
        private readonly double _dHeadRatio;

        public EllipticalHead(EllipticalHeadDTO dto)
        {
            _dLength = dto.Length;
            _nDiameterDatum = dto.DiameterDatum;
            _dDiameter = dto.Diameter;
            _dThickness = dto.Thickness;
            _nFlipOrientation = dto.FlipOrientation;
            _dHeadRatio = dto.HeadRatio;
        }

        public Solid3d Create()
        {
            Point3d pt3dInHeadAxisIntersectPoint = Point3d.Origin;

            double dInDiameter= 0;
            double dOutDiameter = 0;

            double dInRadius = 0;
            double dInHeightRadius = 0;

            double dOutRadius = 0;
            double dOutHeightRadius = 0;

            double dHeadRatioInOut = _dHeadRatio;
            double dOutHeadRatio = 0;
            // The head ratio always applies to the inner surface, and the outer radius and crown
            // height each add one thickness, so the wall is one thickness at the flange and at the
            // apex. Example: inner diameter 1000, thickness 10 and ratio 2 give 500 by 250 inside,
            // 510 by 260 outside and an outer ratio of about 1.96.
            if (_nDiameterDatum == DiameterDatumEnum.InDiameter)
            {
                dInDiameter = _dDiameter;
                dHeadRatioInOut = _dHeadRatio;

                dOutDiameter = (dInDiameter + 2 * _dThickness);

                dInRadius= _dDiameter / 2;
                dInHeightRadius= (dInRadius / dHeadRatioInOut);

                dOutRadius = (dInRadius + _dThickness);
                dOutHeightRadius = (dInHeightRadius + _dThickness);

                dOutHeadRatio = (dOutRadius / dOutHeightRadius);
            }
            else
            {
                // When the outer diameter is given, the inner one is two thicknesses less: 1020
                // with thickness 10 gives 1000.
                dOutDiameter = _dDiameter;
                 dInDiameter =(dOutDiameter-2 * _dThickness);

                dInRadius = (dInDiameter / 2);
                dInHeightRadius = (dInRadius / dHeadRatioInOut);

                dOutRadius = (dInRadius+_dThickness);
                dOutHeightRadius = (dInHeightRadius + _dThickness);

                dOutHeadRatio =  (dOutRadius / dOutHeightRadius);
            }

            Vector3d normal;
            double dStartAngle;
            double dEndAngle;
            // Each case picks the quarter of the ellipse that bulges toward -normal, the side
            // where the cap line is drawn; any value other than Positive takes the second case.
            if (_nFlipOrientation == FlipOrientationEnum.Positive) {
                normal = Vector3d.ZAxis;
                dStartAngle = 0;
                dEndAngle = Math.PI / 2;
            }else{
                normal = Vector3d.ZAxis.Negate();
                dStartAngle = -Math.PI / 2;
                dEndAngle = 0;
            }

            // The ellipse centre sits on the axis one straight length behind the opening, at
            // z=-Length for Positive and z=+Length otherwise; the revolve below uses it as its
            // base point.
            pt3dInHeadAxisIntersectPoint = pt3dInHeadAxisIntersectPoint.OffsetPoint3d(normal.Negate(), _dLength);

            Vector3d outMajorAxis= new Vector3d(dOutRadius, 0, 0);
            Ellipse OutHeadOutEllipse = new Ellipse(pt3dInHeadAxisIntersectPoint, Vector3d.YAxis, outMajorAxis, 1 / dOutHeadRatio, dStartAngle, dEndAngle);

            Vector3d inMajorAxis = new Vector3d(dInRadius, 0, 0);
            Ellipse OutHeadInEllipse = new Ellipse(pt3dInHeadAxisIntersectPoint, Vector3d.YAxis, inMajorAxis, 1 / dHeadRatioInOut, dStartAngle, dEndAngle);
            Point3d HorizontalPt3dIntersect = pt3dInHeadAxisIntersectPoint.OffsetPoint3d(
              Vector3d.XAxis, dInDiameter / 2);
            // Closes the flange with a thickness-wide segment at the centre's level, moved one
            // straight length along normal to the opening.
            Line topLine = HorizontalPt3dIntersect.PointNewLine(Vector3d.XAxis, _dThickness);
            topLine = topLine.OffsetLine(normal, _dLength);

            Line innerSideLine = HorizontalPt3dIntersect.PointNewLine(normal, _dLength);
            Line outerSideLine = innerSideLine.OffsetLine(Vector3d.XAxis, _dThickness);

            // Inner apex, one inner crown height beyond the centre; the cap line spans the wall
            // from here to the outer apex.
            Point3d VerticalPt3dIntersect = pt3dInHeadAxisIntersectPoint.OffsetPoint3d(
             normal.Negate(), dInHeightRadius);
            Line capLine = VerticalPt3dIntersect.PointNewLine(normal.Negate(), _dThickness);

            DBObjectCollection objs2 = new DBObjectCollection();
            objs2.Add(OutHeadInEllipse);
            objs2.Add(capLine);
            objs2.Add(topLine);
            objs2.Add(OutHeadOutEllipse);
            objs2.Add(innerSideLine);
            objs2.Add(outerSideLine);
            // The six curves must join end to end into one closed loop for a region to form; the
            // first region is used.
            DBObjectCollection OutHeadDBObjectCollectionRegions = Region.CreateFromCurves(objs2);
            Region OutHeadRegionProfile = (Region)OutHeadDBObjectCollectionRegions[0];

            Solid3d solid = new Solid3d();
            solid.CreateRevolvedSolid(OutHeadRegionProfile, pt3dInHeadAxisIntersectPoint, Vector3d.ZAxis, 2 * Math.PI, 0,new RevolveOptions());

            return solid;
        }
    }
}
