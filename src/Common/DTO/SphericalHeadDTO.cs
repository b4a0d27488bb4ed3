namespace CyneVo.Common.Data.DTO.ModelDTO
{
    public class SphericalHeadDTO : IDTO
    {
        public double StraightLength { get; set; }
        public double InDiameter { get; set; }
        public double Thickness { get; set; }
        public FlipOrientationEnum FlipOrientation { get; set; }
    }
}
