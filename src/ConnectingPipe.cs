/*
 * Builds a nozzle (pipe) solid placed on a host vessel part: a cylindrical shell, an elliptical
 * head or a spherical head. Each path builds a CylinderModel tube whose length is inside
 * projection plus host wall plus outside projection. It moves the tube so its base sits inside the
 * host bore and its end sticks out past the outer surface. It then applies, in order, the
 * layout-angle turn about the X axis (not in the spherical path), the lateral tilt about the base
 * and the center-to-face shift. Each tube build rewrites _dLength, and the head paths read it back
 * afterwards.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;
using Teigha.Runtime;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    public class ConnectingPipe
    {

        /// <summary>
        /// Starts as dto.Length, but each tube build overwrites it with inside projection + host
        /// wall + outside projection; only the CreateExt methods read it back.
        /// </summary>
        private double _dLength;                                // 高度
        private readonly DiameterDatumEnum _nDiameterDatum;     // 直径基准
        private readonly double _dDiameter;                     // 直径
        private readonly double _dThickness;                    // 厚度
        private readonly FlipOrientationEnum _nFlipOrientation; // 朝向

        /// <summary>
        /// Axial position used by the shell overloads and by the elliptical non-tangent case; the
        /// head paths otherwise use the distance argument.
        /// </summary>
        private readonly double _dDistance;         // 任一距离
        private readonly double _dLateralAngleB;    // 侧向角度
        private readonly double _dOffsetDistance;   // 偏离距离
        /// <summary>
        /// Sideways shift of the nozzle off the radial line; zero skips the shift and its sagitta
        /// correction entirely.
        /// </summary>
        private readonly double _dCenterToFaceDistance; // 中心面偏心
        private readonly double _dOutsideProjection;    // 外伸长度
        private readonly double _dInsideProjection;     // 内伸长度
        /// <summary>
        /// Passed straight to Matrix3d.Rotation, so it is in radians, turning about the X axis.
        /// </summary>
        private readonly double _dLayoutAngle;          // 布局角度

        public ConnectingPipe(ConnectingPipeDTO dto)
        {
            _dLength = dto.Length;
            _nDiameterDatum = dto.DiameterDatum;
            _dDiameter = dto.Diameter;
            _dThickness = dto.Thickness;
            _nFlipOrientation = dto.FlipOrientation;

            _dDistance = dto.Distance;
            // dto.ExtraDistance is dereferenced here, so a null ExtraDistance throws
            // NullReferenceException.
            _dLateralAngleB = dto.ExtraDistance.LateralAngle;
            _dOffsetDistance = dto.ExtraDistance.OffsetDistance;
            _dCenterToFaceDistance = dto.ExtraDistance.CenterToFaceDistance;
            _dOutsideProjection = dto.OutsideProjection;
            _dInsideProjection = dto.InsideProjection;
            _dLayoutAngle = dto.LayoutAngle;
        }


        /// <summary>
        /// 接管生成
        /// </summary>
        public Solid3d Create(CylinderModel model)
        {
            Solid3d solid3D = model.Create();

            // The host tube is built along ±Z; a quarter turn about Y maps Z onto X, so the host
            // axis lies on X and nozzles are placed along it at x = distance.
            Matrix3d rotate = Matrix3d.Rotation(Math.PI / 2, Vector3d.YAxis, Point3d.Origin);
            solid3D.TransformBy(rotate);

            CylinderModelDTO dto = new CylinderModelDTO();
            // Example: inside 20, outside 150, host wall 12 gives a tube length of 182.
            dto.Length = _dInsideProjection + _dOutsideProjection + model.Dto.Thickness;
            _dLength = dto.Length;
            dto.Thickness = _dThickness;
            dto.Diameter = _dDiameter;
            dto.DiameterDatum = _nDiameterDatum;
            dto.FlipOrientation = _nFlipOrientation;
            CylinderModel model1 = new CylinderModel(dto);
            Solid3d solid3d2 = model1.Create();

            // The base sits inside projection below the bore surface, so a Forward tube passes
            // through the wall. Example: bore 1000, inside 20 gives z = 480, and the tube reaches
            // 480 + 182 = 662 = 500 + 12 + 150.
            double dRadius = model.GetInDiameter() / 2 - _dInsideProjection;
            double dX = _dDistance;
            Point3d pnt = new Point3d(dX, 0, dRadius);
            // pnt2 is a copy of the base point that is carried through the layout turn, so it can
            // serve as pivot and radial reference later.
            Point3d pnt2 = new Point3d(dX, 0, dRadius);

            solid3d2 = solid3d2.OffsetSolid3d(pnt);
            Matrix3d displacement = Matrix3d.Rotation(_dLayoutAngle, Vector3d.XAxis, Point3d.Origin);
            solid3d2.TransformBy(displacement);
            pnt2 = pnt2.TransformBy(displacement);
            // pnt3 is the foot of pnt2 on the host axis, so pnt2 − pnt3 is the radial direction of
            // the nozzle after the layout turn.
            Point3d pnt3 = new Point3d(pnt2.X, 0, 0);

            if (!_dLateralAngleB.IsEqualZero())
            {

                // Tilts the nozzle about a line parallel to X through its rotated base point, so
                // the base stays on the host while the axis leans along the host.
                Matrix3d matrix3d = Matrix3d.Rotation(_dLateralAngleB, Vector3d.XAxis, pnt2);
                solid3d2.TransformBy(matrix3d);
            }

            if (!_dCenterToFaceDistance.IsEqualZero())
            {
                Vector3d cuttingDir = pnt2 - pnt3;
                cuttingDir = cuttingDir.GetNormal();

                // offest points from the base toward the host axis; turning it a quarter turn
                // about X gives the tangential direction used for the sideways shift.
                Vector3d offest = cuttingDir.Negate();

                cuttingDir = offest.RotateBy(Math.PI / 2, Vector3d.XAxis);
                Vector3d offset2 = cuttingDir.Negate();
                // Sliding sideways along a circle lowers the surface by the sagitta. Example:
                // outer radius 500, offset 300 gives 500 − 400 = 100, so the nozzle is pushed
                // inward by 100 to keep the same depth in the wall.
                solid3d2 = solid3d2.OffsetSolid3d(offest, GetOffsetHeight(_dCenterToFaceDistance, model.GetInDiameter() / 2 + model.Dto.Thickness));
                solid3d2 = solid3d2.OffsetSolid3d(offset2, _dCenterToFaceDistance);
            }

            // The host shell is passed to ToModelSpace here, while only the nozzle solid is
            // returned.
            solid3D.ToModelSpace();
            return solid3d2;
        }

        /// <summary>
        /// 接管生成，用于接管组件生成
        /// </summary>
        public Solid3d Create(double inDiameter,double hostThickness)
        {
            // Same placement as the shell overload, but the host bore and wall come in as numbers
            // and no host solid is built or turned.
            CylinderModelDTO dto = new CylinderModelDTO();
            dto.Length = _dInsideProjection + _dOutsideProjection + hostThickness;
            _dLength = dto.Length;
            dto.Thickness = _dThickness;
            dto.Diameter = _dDiameter;
            dto.DiameterDatum = _nDiameterDatum;
            dto.FlipOrientation = _nFlipOrientation;
            CylinderModel model1 = new CylinderModel(dto);
            Solid3d solid3d2 = model1.Create();

            double dRadius = inDiameter / 2 - _dInsideProjection;
            double dX = _dDistance;
            Point3d pnt = new Point3d(dX, 0, dRadius);
            Point3d pnt2 = new Point3d(dX, 0, dRadius);


            solid3d2 = solid3d2.OffsetSolid3d(pnt);
            Matrix3d displacement = Matrix3d.Rotation(_dLayoutAngle, Vector3d.XAxis, Point3d.Origin);
            solid3d2.TransformBy(displacement);
            pnt2 = pnt2.TransformBy(displacement);
            Point3d pnt3 = new Point3d(pnt2.X, 0, 0);

            if (!_dLateralAngleB.IsEqualZero())
            {

                Matrix3d matrix3d = Matrix3d.Rotation(_dLateralAngleB, Vector3d.XAxis, pnt2);
                solid3d2.TransformBy(matrix3d);
            }

            if (!_dCenterToFaceDistance.IsEqualZero())
            {
                Vector3d cuttingDir = pnt2 - pnt3;
                cuttingDir = cuttingDir.GetNormal();

                Vector3d offest = cuttingDir.Negate();

                cuttingDir = offest.RotateBy(Math.PI / 2, Vector3d.XAxis);
                Vector3d offset2 = cuttingDir.Negate();
                // The sagitta uses the host's outer radius (bore/2 + wall), as the shell overload
                // does.
                solid3d2 = solid3d2.OffsetSolid3d(offest, GetOffsetHeight(_dCenterToFaceDistance, inDiameter / 2 + hostThickness));
                solid3d2 = solid3d2.OffsetSolid3d(offset2, _dCenterToFaceDistance);
            }

            return solid3d2;
        }

        #region 生成椭球小管

        /// <summary>
        /// 椭球小管生成
        /// </summary>
        public Solid3d Create(IDTO iDto, ElementTypeEnum elementType, double distance, Vector3d faceDir)
        {
            Solid3d solid3d = new Solid3d();
            // Any element type other than the two heads returns the empty new Solid3d; a DTO of
            // the wrong runtime type makes the cast throw InvalidCastException.
            switch (elementType)
            {
                case ElementTypeEnum.EllipticalHead:
                    solid3d = CreateExt((EllipticalHeadDTO)iDto, distance, faceDir);
                    break;
                case ElementTypeEnum.SphericalHead:
                    solid3d = CreateExt((SphericalHeadDTO)iDto, distance, faceDir);
                    break;

            }

            return solid3d;
        }

        /// <summary>
        /// 椭球小管组建生成
        /// </summary>
        private Solid3d CreateExt(EllipticalHeadDTO dto, double distance, Vector3d faceDir)
        {
            Point3d pnt = Point3d.Origin;
            double dInDiameter, dInRadius, dInMinorAxis, dOutDiameter, dOutRadius, dOutMinorAxis, dHeadRatio;
            dInDiameter = 0;
            dInRadius = 0;
            dInMinorAxis = 0;
            dOutDiameter = 0;
            dOutRadius = 0;
            dOutMinorAxis = 0;
            dHeadRatio = dto.HeadRatio;
            double dOutHeadRatio = 0;
            // HeadRatio is bore radius over inner depth. Example: bore 1000, wall 10, ratio 2
            // gives inner radius 500 and depth 250, outer radius 510 and depth 260, so the outer
            // ratio is about 1.96.
            if (dto.DiameterDatum == DiameterDatumEnum.InDiameter)
            {
                dInDiameter = dto.Diameter;
                dHeadRatio = dto.HeadRatio;
                dOutDiameter = dInDiameter + 2 * dto.Thickness;
                dInRadius = dto.Diameter / 2;
                dInMinorAxis = dInRadius / dHeadRatio;
                dOutRadius = dInRadius + dto.Thickness;
                dOutMinorAxis = dInMinorAxis + dto.Thickness;
                dOutHeadRatio = dOutRadius / dOutMinorAxis;
            }
            else
            {
                dOutDiameter = dto.Diameter;
                dInDiameter = dOutDiameter - 2 * dto.Thickness;
                dInRadius = dInDiameter / 2;
                dInMinorAxis = dInRadius / dHeadRatio;
                dOutRadius = dInRadius + dto.Thickness;
                dOutMinorAxis = dInMinorAxis + dto.Thickness;
                dOutHeadRatio = dOutRadius / dOutMinorAxis;
            }


            Vector3d dir;
            double startAngle;
            double endAngle;
            bool calTangent = false;
            double flipOrientationOffset = 0;

            bool isForward = true;

            // In the Forward case, the tangent calculation applies while distance is within the
            // outer head depth dOutMinorAxis; flipOrientationOffset = −(Length + dOutMinorAxis)
            // shifts the probe line by that amount along faceDir.
            if (dto.FlipOrientation == FlipOrientationEnum.Forward)
            {
                dir = faceDir;

                startAngle = 3 * Math.PI / 2;
                endAngle = 2 * Math.PI;

                calTangent = dOutMinorAxis >= distance;
                flipOrientationOffset = -dto.Length - dOutMinorAxis;
            }
            else
            {
                // In the Reverse case, the probe line starts at the origin and the tangent
                // calculation applies only once distance exceeds dto.Length.
                dir = faceDir.Negate();
                startAngle = -Math.PI / 2;
                endAngle = 0;

                calTangent = distance > dto.Length;
                flipOrientationOffset = 0;
                isForward = false;
            }

            Vector3d zAxisOrthogonalDir = dir.RotateBy(Math.PI / 2, Vector3d.ZAxis);


            // The ellipse center sits dto.Length back along dir from the origin.
            pnt = pnt.OffsetPoint3d(dir.Negate(), dto.Length);

            Vector3d majorAxis = new Vector3d(0, 0, dOutRadius);
            Ellipse ellipse = new Ellipse(pnt, zAxisOrthogonalDir, majorAxis, 1 / dOutHeadRatio, startAngle, endAngle);

            Vector3d tangentDir = Vector3d.XAxis;
            Point3d tangentPnt = new Point3d();
            if (calTangent)
            {
                // A vertical line at flipOrientationOffset + distance along faceDir is intersected
                // with the outer ellipse to find the point on the head surface; its tangent then
                // sets the nozzle axis.
                Line line = Point3d.Origin.OffsetPoint3d(faceDir, flipOrientationOffset + distance).PointNewLine(Vector3d.ZAxis, 1000, true);
                CurveHelper.IsIntersect(line, ellipse, out tangentPnt);
                tangentDir = GetTangentDir(ellipse, tangentPnt, dOutRadius, dOutMinorAxis, faceDir);
            }
            else
            {
                tangentPnt = new Point3d(dOutDiameter / 2, 0, dOutRadius);
            }


            // Turning the tangent a quarter turn about Y gives the surface normal in the X–Z
            // plane. With the default tangentDir X it gives −Z.
            Vector3d cyDir = tangentDir.RotateBy(Math.PI / 2, Vector3d.YAxis);

            Vector3d pipeDir = cyDir.GetNormal();

            CylinderModelDTO cyDto = new CylinderModelDTO();
            cyDto.Length = _dInsideProjection + _dOutsideProjection + dto.Thickness;
            _dLength = cyDto.Length;
            cyDto.Thickness = _dThickness;
            cyDto.Diameter = _dDiameter;
            cyDto.DiameterDatum = _nDiameterDatum;
            cyDto.FlipOrientation = _nFlipOrientation;
            CylinderModel cyModel = new CylinderModel(cyDto);
            // isForward, false for Reverse, changes which length is measured from the tangent point.
            Solid3d solid3D = cyModel.Create(pipeDir, isForward);

            Vector3d translation;

            if (calTangent)
            {
                double backLength = _dOutsideProjection;
                if (!isForward)
                {
                    // For a Reverse tube the base is measured from the other end, so the back-off
                    // is the tube length minus the outside projection.
                    backLength = _dLength - _dOutsideProjection;
                }
                // Subtracting the point (flipOrientationOffset, 0, 0) removes the shift applied to
                // the probe line. The result is the base point, backed off from the surface point
                // along the nozzle axis.
                translation = tangentPnt.OffsetPoint3d(pipeDir.Negate(), backLength) - new Point3d(flipOrientationOffset, 0, 0);
            }
            else
            {
                // Off the knuckle the tube axis is −Z. Its top sits at the outer radius plus
                // outside projection, e.g. 510 + 150, and the tube runs down 182 through the wall.
                translation = new Vector3d(_dDistance, 0, _dOutsideProjection + dOutRadius);
            }

            Matrix3d displacement = Matrix3d.Displacement(translation);
            solid3D.TransformBy(displacement);

            // The pivot (translation.X, 0, 0) lies on the X axis, so this turns the nozzle about
            // the head's axis by the layout angle.
            Matrix3d rotate = Matrix3d.Rotation(_dLayoutAngle, Vector3d.XAxis, new Point3d(translation.X, 0, 0));
            solid3D.TransformBy(rotate);

            // pnt1 is the translated base before the layout turn and pnt2 its foot at z = 0; both
            // the lateral pivot and the radial direction below come from them.
            Point3d pnt1 = new Point3d(translation.X, translation.Y, translation.Z);
            Point3d pnt2 = new Point3d(translation.X, translation.Y, 0);

            if (!_dLateralAngleB.IsEqualZero())
            {
                Matrix3d matrix3d = Matrix3d.Rotation(_dLateralAngleB, Vector3d.XAxis, pnt1);
                solid3D.TransformBy(matrix3d);
            }

            if (!_dCenterToFaceDistance.IsEqualZero())
            {
                cyDir = pnt1 - pnt2;
                cyDir = cyDir.GetNormal();

                Vector3d offset1 = cyDir.Negate();


                cyDir = offset1.RotateBy(Math.PI / 2, Vector3d.XAxis);
                Vector3d offset2 = cyDir.Negate();

                // The sagitta uses the head's outer radius, bore/2 plus the head wall.
                solid3D = solid3D.OffsetSolid3d(offset1, GetOffsetHeight(_dCenterToFaceDistance, dInDiameter / 2 + dto.Thickness));
                solid3D = solid3D.OffsetSolid3d(offset2, _dCenterToFaceDistance);
            }


            return solid3D;
        }

        /// <summary>
        /// 球形接管生成
        /// </summary>
        private Solid3d CreateExt(SphericalHeadDTO dto, double distance, Vector3d faceDir)
        {
            double r = dto.InDiameter / 2;
            // r is the bore radius and R the outer radius. The band tests below compare distance
            // against R and the straight length.
            double R = r + dto.Thickness;

            Point3d pnt = new Point3d(0, 0, -dto.StraightLength);
            Arc arc = new Arc(pnt, Vector3d.YAxis, R, Math.PI, 3 * Math.PI / 2);

            if (!faceDir.IsEqualTo(Vector3d.ZAxis, new Tolerance(1e-6, 1e-6)))
            {
                // −Z has no cross product with Z: a half turn about X turns it.
                var normal = faceDir.IsEqualTo(Vector3d.ZAxis.Negate(), new Tolerance(1e-6, 1e-6)) ? Vector3d.XAxis : faceDir.CrossProduct(Vector3d.ZAxis).GetNormal();
                Matrix3d matrix3D = Matrix3d.Rotation(faceDir.GetAngleTo(Vector3d.ZAxis, normal), normal.Negate(), Point3d.Origin);
                arc.TransformBy(matrix3D);
            }



            Vector3d dir;
            Point3d dirPnt;

            if (dto.FlipOrientation == FlipOrientationEnum.Forward)
            {
                Plane planeX = PlaneHelper.CreatePlane(Vector3d.XAxis, Point3d.Origin);
                Matrix3d matrix3d = Matrix3d.Mirroring(planeX);
                arc.TransformBy(matrix3d);


                // Forward: the sphere center is at x = StraightLength. Example: R = 510, straight
                // 100, distance 406 gives dx 306, height 408 and dir (0.6, 0, 0.8).
                pnt = new Point3d(dto.StraightLength, 0, 0);

                if (distance < dto.StraightLength)
                {
                    dir = Vector3d.ZAxis;
                    dirPnt = new Point3d(distance, 0, R);
                }
                else if (distance < dto.StraightLength + R)
                {
                    double height = Math.Sqrt(R * R - (distance - dto.StraightLength) * (distance - dto.StraightLength));

                    dirPnt = new Point3d(distance, 0, height);
                    dir = (dirPnt - pnt).GetNormal();
                }
                else
                {
                    dirPnt = new Point3d(distance, 0, R);

                    dir = Vector3d.ZAxis;
                }

            }
            else
            {
                Matrix3d matrix3d = Matrix3d.Displacement(Vector3d.XAxis * (R + dto.StraightLength));
                arc.TransformBy(matrix3d);


                // Reverse: the sphere center is at x = R. Example: R = 510, distance 204 gives
                // height 408 and dir (−0.6, 0, 0.8).
                pnt = new Point3d(R, 0, 0);


                if (distance > R)
                {
                    dirPnt = new Point3d(distance, 0, R);
                    dir = Vector3d.ZAxis;
                }
                else if (distance < R && distance > 0)
                {
                    double height = Math.Sqrt(R * R - (R - distance) * (R - distance));

                    dirPnt = new Point3d(distance, 0, height);
                    dir = (dirPnt - pnt).GetNormal();
                }
                else
                {
                    // Distance ≤ 0 or exactly R lands here; at exactly R the radial and Z
                    // directions coincide anyway.
                    dirPnt = new Point3d(distance, 0, R);
                    dir = Vector3d.ZAxis;

                }
            }

            CylinderModelDTO cyDto = new CylinderModelDTO();
            cyDto.Length = _dInsideProjection + _dOutsideProjection + dto.Thickness;
            _dLength = cyDto.Length;
            cyDto.Thickness = _dThickness;
            cyDto.Diameter = _dDiameter;
            cyDto.DiameterDatum = _nDiameterDatum;
            cyDto.FlipOrientation = _nFlipOrientation;
            CylinderModel cyModel = new CylinderModel(cyDto);

            Solid3d solid3D = cyModel.Create(dir, true);

            Vector3d radialDir = pnt - dirPnt;

            // Moves the base back from the surface point toward pnt by length minus outside
            // projection. Example: 182 − 150 = 32, which is the inside projection 20 plus the wall
            // 12.
            Point3d pnt2 = dirPnt.OffsetPoint3d(radialDir.GetNormal(), _dLength - _dOutsideProjection);
            Matrix3d displacement = Matrix3d.Displacement(pnt2 - Point3d.Origin);
            solid3D.TransformBy(displacement);

            if (!_dLateralAngleB.IsEqualZero())
            {
                // This path has no layout-angle turn; the lateral tilt pivots about a line
                // parallel to X through the surface point.
                Matrix3d matrix3d = Matrix3d.Rotation(_dLateralAngleB, Vector3d.XAxis, dirPnt);
                solid3D.TransformBy(matrix3d);
            }

            if (!_dCenterToFaceDistance.IsEqualZero())
            {
                radialDir = dirPnt - new Point3d(dirPnt.X, dirPnt.Y, 0);
                radialDir = radialDir.GetNormal();

                Vector3d offset1 = radialDir.Negate();

                radialDir = offset1.RotateBy(Math.PI / 2, Vector3d.XAxis);
                Vector3d offset2 = radialDir.Negate();
                // The sagitta here uses the sphere's outer radius R.
                solid3D = solid3D.OffsetSolid3d(offset1, GetOffsetHeight(_dCenterToFaceDistance, R));
                solid3D = solid3D.OffsetSolid3d(offset2, _dCenterToFaceDistance);
            }

            return solid3D;
        }

        /// <summary>
        /// 获取端点的切线方向
        /// </summary>
        private Vector3d GetTangentDir(Ellipse ellipse, Point3d point3d, double majorAxis, double minorAxis, Vector3d dir)
        {
            EllipticalArc3d ea3d = ellipse.GetGeCurve() as EllipticalArc3d;

            if (ea3d == null)
            {
                // If the curve is not an EllipticalArc3d, Y is returned instead of a computed
                // tangent.
                return Vector3d.YAxis;
            }

            // With focal distance c = √(a² − b²), e.g. a 510 and b 260 gives about 438.7. The
            // directrix is the line z = a²/c, about 592.9. Equal axes make c zero, and the
            // directrix height becomes infinite.
            double focalDistance = Math.Sqrt(majorAxis * majorAxis - minorAxis * minorAxis);
            Point3d focus = ellipse.Center.OffsetPoint3d(Vector3d.ZAxis, focalDistance);

            Line directrixLine = new Point3d(ellipse.Center.X, ellipse.Center.Y, majorAxis * majorAxis / focalDistance).PointNewLine(Vector3d.XAxis, 100000, true);

            // This uses the focus–directrix property: the tangent at a point meets the directrix
            // where the line from the focus, perpendicular to focus-to-point, meets it. The
            // direction from the point to that meeting point is the tangent.
            Vector3d otherSideDir = (point3d - focus).GetNormal().RotateBy(Math.PI / 2, Vector3d.YAxis);

            Line dirLine = focus.PointNewLine(otherSideDir, 100000, true);
            Point3d dirPoint = Point3d.Origin;

            CurveHelper.IsIntersect(dirLine, directrixLine, out dirPoint);

            return (dirPoint - point3d).GetNormal();
        }

        /// <summary>
        /// 计算切削偏移高度
        /// </summary>
        public double GetOffsetHeight(double offsetL, double radius)
        {

            // Returns the sagitta R − √(R² − L²). Example: R 500, L 300 gives 500 − 400 = 100. An
            // offset larger than the radius makes the square root NaN.
            return radius - Math.Sqrt(radius * radius - offsetL * offsetL);
        }
        #endregion
    }
}
