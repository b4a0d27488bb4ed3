/*
 * Builds a hollow tube solid by drawing an annular rectangle in the X–Z plane, from the bore
 * radius outward by the wall thickness and Length along ±Z, then revolving it a full turn about Z.
 * The directed overload builds the same tube and then turns it about Y. GetInDiameter and Dto let
 * ConnectingPipe size nozzles from the host's bore and wall.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    public class CylinderModel
    {
        /// <summary>
        /// Kept alongside the copied fields; the geometry uses the fields, so replacing Dto later
        /// does not change what Create builds.
        /// </summary>
        public CylinderModelDTO Dto { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        private readonly double _dLength;
        /// <summary>
        /// 基准直径
        /// </summary>
        private readonly DiameterDatumEnum _nDiameterDatum;
        /// <summary>
        /// 基准直径
        /// </summary>
        private readonly double _dDiameter;
        /// <summary>
        /// 壁厚
        /// </summary>
        private readonly double _dThickness;
        /// <summary>
        /// 朝向
        /// </summary>
        private readonly FlipOrientationEnum _nFlipOrientation;

        public CylinderModel(CylinderModelDTO dto)
        {

            _dLength = dto.Length;
            _nDiameterDatum = dto.DiameterDatum;
            _dDiameter = dto.Diameter;
            _dThickness = dto.Thickness;
            _nFlipOrientation = dto.FlipOrientation;
            Dto = dto;
        }

        /// <summary>
        /// 生成
        /// </summary>
        public Solid3d Create()
        {
            // With the InDiameter datum, a diameter of 1000 and a wall of 10 put the profile
            // between x = 500 and x = 510.
            Point3d origin = Point3d.Origin;
            double inDia = 0, outDia = 0;
            // With the InDiameter datum the given diameter is the bore and the wall is added
            // outside; with OutDiameter it is the outside diameter.
            if (_nDiameterDatum == DiameterDatumEnum.InDiameter)
            {
                inDia = _dDiameter;
                outDia = inDia + 2 * _dThickness;
            }
            else
            {
                outDia = _dDiameter;
                inDia = outDia - 2 * _dThickness;
            }

            Vector3d dir;
            if (_nFlipOrientation == FlipOrientationEnum.Forward)
            {
                dir = Vector3d.ZAxis;
            }
            else
            {
                dir = Vector3d.ZAxis.Negate();
            }

            // The four lines are the bottom edge, the inner wall, the top edge (the bottom offset
            // by Length) and the outer wall, forming a closed rectangle for the region.
            Point3d origin2 = origin.OffsetPoint3d(Vector3d.XAxis, inDia / 2);
            Line line1 = origin2.PointNewLine(Vector3d.XAxis, _dThickness, false);
            Line line2 = line1.OffsetLine(dir, _dLength);
            Line line3 = origin2.PointNewLine(dir, _dLength, false);
            Line line4 = line3.OffsetLine(Vector3d.XAxis, _dThickness);
            DBObjectCollection lines = new DBObjectCollection();
            lines.Add(line1);
            lines.Add(line3);
            lines.Add(line2);
            lines.Add(line4);
            // Only the first region is used; the four lines enclose a single rectangle.
            var objects = Region.CreateFromCurves(lines);
            Region region = (Region)objects[0];
            Solid3d solid3d = new Solid3d();
            solid3d.CreateRevolvedSolid(region, origin, Vector3d.ZAxis, 2 * Math.PI, 0, new RevolveOptions());
            // The lines and region are temporary objects that are not added to a database, so they
            // are disposed once the revolve has used them.
            foreach (DBObject line in lines)
            {
                line.Dispose();
            }
            region.Dispose();
            // Colour index 1 is red in the AutoCAD colour index.
            solid3d.ColorIndex = 1;
            return solid3d;
           
        }
        /// <summary>
        /// 带方向指定的生成
        /// </summary>
        public Solid3d Create(Vector3d face,bool isLeft = true)
        {
            Point3d origin = Point3d.Origin;
            double inDia = 0, outDia = 0;
            if (_nDiameterDatum == DiameterDatumEnum.InDiameter)
            {
                inDia = _dDiameter;
                outDia = inDia + 2 * _dThickness;
            }
            else
            {
                outDia = _dDiameter;
                inDia = outDia - 2 * _dThickness;
            }

            Vector3d dir;
            if (_nFlipOrientation == FlipOrientationEnum.Forward)
            {
                dir = Vector3d.ZAxis;
            }
            else
            {
                dir = Vector3d.ZAxis.Negate();
            }
            Point3d origin2 = origin.OffsetPoint3d(Vector3d.XAxis, inDia / 2);
            Line line1 = origin2.PointNewLine(Vector3d.XAxis, _dThickness, false);
            Line line2 = line1.OffsetLine(dir, _dLength);
            Line line3 = origin2.PointNewLine(dir, _dLength, false);

            Line line4 = line3.OffsetLine(Vector3d.XAxis, _dThickness);
            DBObjectCollection lines = new DBObjectCollection();
            lines.Add(line1);
            lines.Add(line3);
            lines.Add(line2);
            lines.Add(line4);
            var objects = Region.CreateFromCurves(lines);
            Region region = (Region)objects[0];
            Solid3d solid3d = new Solid3d();
            solid3d.CreateRevolvedSolid(region, origin, Vector3d.ZAxis, 2 * Math.PI, 0, new RevolveOptions());
            foreach (DBObject line in lines)
            {
                line.Dispose();
            }
            region.Dispose();
            solid3d.ColorIndex = 1;


            // Rotating only about Y keeps the tube axis in the X–Z plane, so any Y component of
            // face does not reach the result.
            Matrix3d displacement = Matrix3d.Rotation(face.GetAngleTo(Vector3d.ZAxis, Vector3d.YAxis.Negate()), Vector3d.YAxis, Point3d.Origin);
            solid3d.TransformBy(displacement);

            return solid3d;

        }

        /// <summary>
        /// Returns the bore diameter.
        /// </summary>
        public double GetInDiameter()
        {
            double inDia = 0, outDia = 0;
            // For the OutDiameter datum the bore is the outside diameter minus two walls, e.g.
            // 1020 − 2 × 10 = 1000.
            if (_nDiameterDatum == DiameterDatumEnum.InDiameter)
            {
                inDia = _dDiameter;
            }
            else
            {
                outDia = _dDiameter;
                inDia = outDia - 2 * _dThickness;
            }
            return inDia;
        }
    }
}
