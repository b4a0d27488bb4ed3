/*
 * Builds a saddle support for a horizontal vessel as one solid. Its parts are a base slab with two
 * mirrored bolt holes, a curved wear plate around the vessel, a web plate whose top follows the
 * vessel, and vertical and slanted ribs mirrored about the slab's mid-plane x=L/2. The vessel axis
 * runs along Y at x=L/2, at height SaddleSupportHeight plus the radius. Each part starts as a
 * closed planar region that is extruded or revolved, and all parts end up united into the base
 * slab.
 */
using System;
using Teigha.Geometry;
using Teigha.DatabaseServices;

using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    public class SaddleSupport
    {
        /// <summary>
        /// Fixed offsets: _dHorAbdomen insets the web plate from both X edges of the slab and
        /// _dVerAbdomen from its far Y edge; _dHorRib is added before the first rib; _addRibDis
        /// lowers the outer slanted rib's cut below the saddle arc.
        /// </summary>
        private double _dHorAbdomen = 10;
        private double _dVerAbdomen = 10;
        private double _dHorRib = 15;
        private double _addRibDis = 50;

        private double _dSaddleSupportHeight;
        private double _dBaseSlabLength;
        private double _dBaseSlabWidth;
        private double _dBaseSlabThickness;
        private double _dAbdomenSlabThickness;
        private int _nRibCount;
        private double _dRibThickness;
        private double _dRibWidth;
        private double _dRibSpacing;
        private double _dBackingWrapAngle;
        private double _dBackingWidth;
        private double _dBackingThickness;
        private double _dBackingDistanceToAbdomen;
        private double _dBoltSpacing;
        private double _dBoltHole;
        private string _sBoltThread;
        private double _dBoltHoleLength;
        private double _dSaddleSupportWrapAngle;

        private double _dRadius;


        public SaddleSupport(SaddleSupportDTO dto)
        {
            _dSaddleSupportHeight= dto.SaddleSupportHeight;
            _dBaseSlabLength= dto.BaseSlabLength;
            _dBaseSlabWidth= dto.BaseSlabWidth;
            _dBaseSlabThickness= dto.BaseSlabThickness;
            _dAbdomenSlabThickness= dto.AbdomenSlabThickness;
            _nRibCount= dto.RibCount;
            _dRibThickness= dto.RibThickness;
            _dRibWidth= dto.RibWidth;
            _dRibSpacing= dto.RibSpacing;
            _dBackingWrapAngle= dto.BackingWrapAngle;
            _dBackingWidth= dto.BackingWidth;
            _dBackingThickness= dto.BackingThickness;
            _dBackingDistanceToAbdomen= dto.BackingDistanceToAbdomen;
            _dBoltSpacing= dto.BoltSpacing;
            _dBoltHole= dto.BoltHole;
            _sBoltThread= dto.BoltThread;
            _dBoltHoleLength= dto.BoltHoleLength;
            _dSaddleSupportWrapAngle= dto.SaddleSupportWrapAngle;
        }

        /// <summary>
        /// The radius, 200 unless given, is stored in _dRadius, and every curve tied to the vessel
        /// is measured from it; wrap angles are mixed with Math.PI, so they are in radians.
        /// </summary>
        public Solid3d Create(double radius=200)
        {
            Point3d pt1 = Point3d.Origin;
            _dRadius = radius;

            // The base slab is an L by W rectangle at the origin, extruded up by its thickness, so
            // its top face is at z=BaseSlabThickness.
            Line l1 = pt1.PointNewLine(Vector3d.YAxis, _dBaseSlabWidth);
            Line l2 = l1.OffsetLine(Vector3d.XAxis, _dBaseSlabLength);
            Line l3 = pt1.PointNewLine(Vector3d.XAxis, _dBaseSlabLength);
            Line l4 = l3.OffsetLine(Vector3d.YAxis, _dBaseSlabWidth);
            DBObjectCollection objs = new DBObjectCollection();
            objs.Add(l1);
            objs.Add(l4);
            objs.Add(l2);
            objs.Add(l3);
            DBObjectCollection DBObjectCollectionRegions = Region.CreateFromCurves(objs);
            Region p1 = (Region)DBObjectCollectionRegions[0];

            Solid3d s1 = new Solid3d();
            s1.CreateExtrudedSolid(p1, Vector3d.ZAxis * _dBaseSlabThickness,new SweepOptions());


            double B1 = _dBackingWidth + _dBackingDistanceToAbdomen;
            double A1 = B1 - _dBackingWidth;
            // pt2 is the top corner of the wear plate's cross-section on x=L/2; its Y is
            // BackingDistanceToAbdomen, because A1 reduces to it.
            Point3d pt2 = new Point3d(_dBaseSlabLength / 2, A1, _dSaddleSupportHeight);

            Line l5 = pt2.PointNewLine(Vector3d.ZAxis.Negate(), _dBackingThickness);
            Line l6 = l5.OffsetLine(Vector3d.YAxis, _dBackingWidth);

            Line l7 = pt2.PointNewLine(Vector3d.YAxis, _dBackingWidth);
            Line l8 = l7.OffsetLine(Vector3d.ZAxis.Negate(), _dBackingThickness);

            DBObjectCollection objs2 = new DBObjectCollection();
            objs2.Add(l5);
            objs2.Add(l7);
            objs2.Add(l6);
            objs2.Add(l8);
            DBObjectCollection objs2Regions = Region.CreateFromCurves(objs2);
            Region p2 = (Region)objs2Regions[0];

            // pt3 lies on the vessel axis, so revolving the rectangle about Y through it gives a
            // shell from radius R to R+BackingThickness, swept from -wrap/2 to +wrap/2.
            Point3d pt3 = pt2.OffsetPoint3d(Vector3d.ZAxis, _dRadius);
            Solid3d s2 = new Solid3d();
            s2.CreateRevolvedSolid(p2, pt3, Vector3d.YAxis, _dBackingWrapAngle, -_dBackingWrapAngle / 2, new RevolveOptions());

            Vector3d v1, v2;

            // A2 is the X of the first loop rib and C2 is the slab top. B2 is the web plate's
            // inner face, where every rib starts before being extruded toward -Y by RibWidth.
            // Example: rib thickness 10 and spacing 100 put the loop ribs at x=135 and x=245.
            double A2 = _dHorAbdomen + _dHorRib+ _dRibThickness + _dRibSpacing;
            double B2 = _dBaseSlabWidth - _dVerAbdomen - _dAbdomenSlabThickness;
            double C2 = _dBaseSlabThickness;
            Point3d pt4 = pt3.NewY(B2);
            // The saddle arc is the wear plate's underside, centred straight below the axis at
            // 3π/2, so the wrap angle is split evenly on each side.
            Arc ca = new Arc(pt4, Vector3d.YAxis, _dRadius + _dBackingThickness,
                Math.PI * 3 / 2 - _dSaddleSupportWrapAngle / 2, Math.PI * 3 / 2 + _dSaddleSupportWrapAngle / 2);

            DBObjectCollection objs3 = new DBObjectCollection();
            Solid3d s3 = new Solid3d();

            Point3d pt5 = new Point3d(_dBaseSlabLength / 2, B2, C2);
            Plane plane2 = Vector3d.XAxis.CreatePlane(pt5);

            Point3d pt6 = default(Point3d), pt7 = default(Point3d);
            // Runs RibCount-1 times, and not at all when RibCount is below 2; each pass adds one
            // vertical plate, and the mirror step later copies every one of them about x=L/2.
            for (int i = 1; i < _nRibCount; i++)
            {
                Point3d pt5_1 = new Point3d(A2, B2, C2);
                Point3d pt5_2 = pt5_1.OffsetPoint3d(Vector3d.XAxis, _dRibThickness);

                // Vertical lines from the slab top meet the saddle arc at pt6 and pt7, so the
                // rib's top follows the arc; the rib must lie within the arc's horizontal span for
                // these points to exist.
                CurveHelper.IsIntersect(pt5_1.PointNewLine(Vector3d.ZAxis, _dRadius + _dSaddleSupportHeight), ca, ref pt6);
                CurveHelper.IsIntersect(pt5_2.PointNewLine(Vector3d.ZAxis, _dRadius + _dSaddleSupportHeight), ca, ref pt7);

                Line l9 = new Line(pt5_1, pt6);
                Line l10 = new Line(pt5_2, pt7);
                Line l11 = new Line(pt5_1, pt5_2);
                Arc ca2 = ca.InterceptArc(pt6, pt7);
                objs3.Add(l9);
                objs3.Add(l11);
                objs3.Add(l10);
                objs3.Add(ca2);

                DBObjectCollection objs2Regions2 = Region.CreateFromCurves(objs3);
                Region p3 = (Region)objs2Regions2[0];

                Solid3d s4 = new Solid3d();
                s4.CreateExtrudedSolid(p3, Vector3d.YAxis.Negate() * _dRibWidth,new SweepOptions());


                s3.BooleanOperation(BooleanOperationType.BoolUnite, s4);
                A2 = A2 + _dRibThickness + _dRibSpacing;

                // objs3 is cleared so each pass and the end rib below start with only their own
                // curves.
                foreach (DBObject obj in objs3)
                {
                    obj.Dispose();
                }
                p3.Dispose();
                s4.Dispose();
                objs3.Clear();
            }

            // End rib: a plate RibThickness wide in X, slanting from the slab top at
            // x=_dHorAbdomen+_dHorRib up to the arc end with the smaller X.
            Point3d pt8 = new Point3d(_dHorAbdomen + _dHorRib + _dRibThickness, B2, C2);
            Point3d pt9 = pt8.OffsetPoint3d(Vector3d.XAxis.Negate(), _dRibThickness);

            Point3d startPoint;
            if (ca.StartPoint.X < ca.EndPoint.X )
            {
                startPoint = ca.StartPoint;
            }
            else
            {
                startPoint = ca.EndPoint;
            }
            Point3d startPointOffset = startPoint.OffsetPoint3d(Vector3d.XAxis.Negate(), _dRibThickness);

            Line l12 = new Line(pt9, startPointOffset);
            Line l13 = new Line(pt9, pt8);
            Line l14 = new Line(pt8, startPoint);
            Line l15 = new Line(startPointOffset, startPoint);
            // v1 is the end rib's slant and v2 its mirror image about x=L/2; the web plate reuses
            // both so its sides run parallel to the end ribs.
            v1 = (l12.EndPoint - l12.StartPoint).GetNormal();
            v2 = (l12.GetSymmetricLine(plane2).EndPoint - l12.GetSymmetricLine(plane2).StartPoint).GetNormal();
            objs3.Add(l12);
            objs3.Add(l13);
            objs3.Add(l14);
            objs3.Add(l15);
            DBObjectCollection objs2Regions3 = Region.CreateFromCurves(objs3);
            Region p4 = (Region)objs2Regions3[0];

            Solid3d s5 = new Solid3d();
            s5.CreateExtrudedSolid(p4, Vector3d.YAxis.Negate() * _dRibWidth,new SweepOptions());
            s3.BooleanOperation(BooleanOperationType.BoolUnite, s5);

            // A second slanted plate, shifted one more RibThickness toward -X, lies against the
            // outer face of the end rib.
            pt8 = pt9;
            pt9 = pt8.OffsetPoint3d(Vector3d.XAxis.Negate(), _dRibThickness);
            // Its top is cut along a 45° downward line through a point _addRibDis below the arc
            // end. That line meets the end rib's outer edge, and the same edge shifted -X by
            // RibThickness, at the plate's two top corners.
            Point3d pt9_1 = new Point3d(startPoint.X, startPoint.Y, startPoint.Z - _addRibDis);
            Vector3d v4 = new Vector3d(-1, 0, -1).GetNormal();
            Line l16 = pt9_1.PointNewLine(v4, (_dRadius + _dSaddleSupportHeight) * 3, true);
            CurveHelper.IsIntersect(l16, l12, ref startPoint);
            CurveHelper.IsIntersect(l16, l12.OffsetLine(Vector3d.XAxis.Negate(), _dRibThickness), ref startPointOffset);
            l12 = new Line(pt9, startPointOffset);
            l13 = new Line(pt9, pt8);
            l14 = new Line(pt8, startPoint);
            l15 = new Line(startPointOffset, startPoint);
            objs3.Clear();
            objs3.Add(l12);
            objs3.Add(l13);
            objs3.Add(l14);
            objs3.Add(l15);
            DBObjectCollection objs2Regions4 = Region.CreateFromCurves(objs3);
            Region p5 = (Region)objs2Regions4[0];

            Solid3d s6 = new Solid3d();
            s6.CreateExtrudedSolid(p5, Vector3d.YAxis.Negate() * _dRibWidth,new SweepOptions());
            s3.BooleanOperation(BooleanOperationType.BoolUnite, s6);
            // Mirroring everything in s3 about x=L/2 and uniting it adds the ribs on the far side.
            s3.BooleanOperation(BooleanOperationType.BoolUnite, s3.GetSymmetricSolid(plane2));


            // Web plate: its base runs from x=_dHorAbdomen to L-_dHorAbdomen at y=W-_dVerAbdomen
            // on the slab top, and its sides follow v1 and v2 up to the lower half circle of
            // radius R+BackingThickness. Extruding it toward -Y by its thickness makes it end at
            // y=B2.
            Point3d pt10_1 = Point3d.Origin.OffsetPoint3d(Vector3d.YAxis, _dBaseSlabWidth - _dVerAbdomen).OffsetPoint3d(Vector3d.XAxis, _dHorAbdomen).OffsetPoint3d(
                Vector3d.ZAxis,
                _dBaseSlabThickness);
            Point3d pt10_2 = pt10_1.OffsetPoint3d(Vector3d.XAxis, _dBaseSlabLength -
                       _dHorAbdomen * 2
                );
            Point3d pt11 = pt3.NewY(pt10_1.Y);
            Arc ca2_1 = new Arc(pt11, Vector3d.YAxis, _dRadius + _dBackingThickness, Math.PI, Math.PI * 2);
            Point3d pt13 = default(Point3d), pt14 = default(Point3d);
            CurveHelper.IsIntersect(pt10_1.PointNewLine(v1.GetNormal(), (_dRadius + _dSaddleSupportHeight) * 2), ca2_1, ref pt13);
            CurveHelper.IsIntersect(pt10_2.PointNewLine(v2.GetNormal(), (_dRadius + _dSaddleSupportHeight) * 2), ca2_1, ref pt14);
            Arc ca3 = ca2_1.InterceptArc(pt13, pt14);

            Line l17 = new Line(pt10_1, pt13);
            Line l18 = new Line(pt10_2, pt14);
            Line l19 = new Line(pt10_1, pt10_2);

            DBObjectCollection objs2_1 = new DBObjectCollection();
            objs2_1.Add(l17);
            objs2_1.Add(l19);
            objs2_1.Add(l18);
            objs2_1.Add(ca3);

            DBObjectCollection objs2Regions2_1 = Region.CreateFromCurves(objs2_1);
            Region p6 = (Region)objs2Regions2_1[0];

            Solid3d s7 = new Solid3d();
            s7.CreateExtrudedSolid(p6, Vector3d.YAxis.Negate() * _dAbdomenSlabThickness,new SweepOptions());


            // The bolt hole is centred at x=L/2-BoltSpacing/2 on the slab's mid-width, and its
            // mirror gives the second hole; L=500 with spacing 300 puts the holes at x=100 and
            // x=400.
            double A3 = _dBaseSlabLength / 2 - _dBoltSpacing / 2;
            double B3 = _dBaseSlabWidth / 2;
            double C3 = _dBaseSlabThickness;
            Point3d pt15 = new Point3d(A3, B3, C3);
            Point3d pt15_1 = pt15.OffsetPoint3d(Vector3d.YAxis, _dBoltHoleLength / 2);
            Point3d pt15_2 = pt15.OffsetPoint3d(Vector3d.YAxis.Negate(), _dBoltHoleLength / 2);

            // Two half circles offset by half the hole length in ±Y; with zero length they share a
            // centre and form a full circle, otherwise the side lines below join them into a slot.
            Arc ca4 = new Arc(pt15_1, Vector3d.ZAxis, _dBoltHole / 2, 0, Math.PI);
            Arc ca5 = new Arc(pt15_2, Vector3d.ZAxis, _dBoltHole / 2, Math.PI, Math.PI * 2);
            DBObjectCollection objs3_2 = new DBObjectCollection();
            objs3_2.Add(ca4);
            objs3_2.Add(ca5);

            if (!_dBoltHoleLength.IsEqualZero())
            {
                Line l20 = pt15.OffsetPoint3d(Vector3d.XAxis.Negate(), _dBoltHole / 2).PointNewLine(Vector3d.YAxis, _dBoltHoleLength,true);
                Line l21 = pt15.OffsetPoint3d(Vector3d.XAxis, _dBoltHole / 2).PointNewLine(Vector3d.YAxis, _dBoltHoleLength, true);
                objs3_2.Add(l20);
                objs3_2.Add(l21);
            }
           
            DBObjectCollection objs3_2Regions = Region.CreateFromCurves(objs3_2);
            Region p7 = (Region)objs3_2Regions[0];

            Solid3d s8 = new Solid3d();
            // Extruded down from the slab top by the full slab thickness, so subtracting it cuts
            // through the whole slab.
            s8.CreateExtrudedSolid(p7, Vector3d.ZAxis.Negate() * _dBaseSlabThickness,new SweepOptions());

            Solid3d s9 = s8.GetSymmetricSolid(plane2);
            s1.BooleanOperation(BooleanOperationType.BoolSubtract, s8);
            s1.BooleanOperation(BooleanOperationType.BoolSubtract, s9);


            s1.BooleanOperation(BooleanOperationType.BoolUnite, s7);
            s1.BooleanOperation(BooleanOperationType.BoolUnite, s2);
            s1.BooleanOperation(BooleanOperationType.BoolUnite, s3);

            return s1;
        }

    }

}
