namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>A dished head: a crown of SphericalRadius joined to the flange by a knuckle of TransitionRadius.</summary>
    public class DishedHeadDTO : IDTO
    {
        public double StraightLength { get; set; }
        public double InDiameter { get; set; }
        public double Thickness { get; set; }
        public FlipOrientationEnum FlipOrientation { get; set; }
        public double SphericalRadius { get; set; }
        public double TransitionRadius { get; set; }
    }
}
