namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>A saddle support; lengths in mm, wrap angles in radians.</summary>
    public class SaddleSupportDTO
    {
        public double SaddleSupportHeight { get; set; }
        public double BaseSlabLength { get; set; }
        public double BaseSlabWidth { get; set; }
        public double BaseSlabThickness { get; set; }
        public double AbdomenSlabThickness { get; set; }
        public int RibCount { get; set; }
        public double RibThickness { get; set; }
        public double RibWidth { get; set; }
        public double RibSpacing { get; set; }
        public double BackingWrapAngle { get; set; }
        public double BackingWidth { get; set; }
        public double BackingThickness { get; set; }
        public double BackingDistanceToAbdomen { get; set; }
        public double BoltSpacing { get; set; }
        public double BoltHole { get; set; }
        public string BoltThread { get; set; }
        public double BoltHoleLength { get; set; }
        public double SaddleSupportWrapAngle { get; set; }
    }
}
