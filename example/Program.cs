// The library's example: it plays the CAD host's part, builds each part from a filled DTO and
// prints the box of each result.
using System;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using CyneVo.Common.Data.DTO.ModelDTO;
using CyneVo.ModelManagement.Base.PartCreate;

namespace CyneVo.Example
{
    public static class Program
    {
        public static void Main()
        {
            CylinderModel shell = new CylinderModel(new CylinderModelDTO { Diameter = 1000, Thickness = 10, Length = 2000 });
            Print("shell", shell.Create());
            Console.WriteLine($"shell inner diameter: {shell.GetInDiameter()}");
            Print("shell along +X", shell.Create(Vector3d.XAxis));

            EllipticalHeadDTO elliptical = new EllipticalHeadDTO { Diameter = 1000, Thickness = 10, HeadRatio = 2, Length = 25 };
            Print("elliptical head", new EllipticalHead(elliptical).Create());
            SphericalHeadDTO spherical = new SphericalHeadDTO { InDiameter = 1000, Thickness = 10, StraightLength = 50 };
            Print("spherical head", new SphericalHead(spherical).Create(Vector3d.ZAxis));
            Print("dished head", new DishedHead(new DishedHeadDTO
            {
                InDiameter = 1000, Thickness = 10, StraightLength = 25, SphericalRadius = 1000, TransitionRadius = 100
            }).Create());
            Print("saddle", new SaddleSupport(new SaddleSupportDTO
            {
                SaddleSupportHeight = 250, BaseSlabLength = 760, BaseSlabWidth = 170, BaseSlabThickness = 10,
                AbdomenSlabThickness = 8, RibCount = 2, RibThickness = 8, RibWidth = 150, RibSpacing = 150,
                SaddleSupportWrapAngle = 120 * Math.PI / 180, BackingWidth = 220, BackingThickness = 8,
                BackingDistanceToAbdomen = -25, BackingWrapAngle = 132 * Math.PI / 180,
                BoltSpacing = 600, BoltHole = 24, BoltHoleLength = 40
            }).Create(500));

            ConnectingPipeDTO nozzle = new ConnectingPipeDTO
            {
                Diameter = 100, Thickness = 5, InsideProjection = 20, OutsideProjection = 150, Distance = 1000
            };
            Print("nozzle on shell", new ConnectingPipe(nozzle).Create(shell));
            Console.WriteLine($"model space entities: {ModelSpaceCount()}");
            Print("nozzle on host wall", new ConnectingPipe(nozzle).Create(1000, 10));
            nozzle.ExtraDistance.CenterToFaceDistance = 300;
            Print("nozzle on shell, 300 off centre", new ConnectingPipe(nozzle).Create(shell));
            nozzle.ExtraDistance.CenterToFaceDistance = 0;
            nozzle.Distance = 100;
            Print("nozzle on elliptical head", new ConnectingPipe(nozzle).Create(elliptical, ElementTypeEnum.EllipticalHead, 100, Vector3d.XAxis));
            Print("nozzle on spherical head", new ConnectingPipe(nozzle).Create(spherical, ElementTypeEnum.SphericalHead, 100, Vector3d.XAxis));
        }

        private static void Print(string name, Solid3d solid)
        {
            Extents3d box = solid.GeometricExtents;
            Console.WriteLine($"{name}: x {box.MinPoint.X:0.0}..{box.MaxPoint.X:0.0}, y {box.MinPoint.Y:0.0}..{box.MaxPoint.Y:0.0}, z {box.MinPoint.Z:0.0}..{box.MaxPoint.Z:0.0}");
        }

        private static int ModelSpaceCount()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                return ((BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)).Count();
            }
        }
    }
}
