namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>An elliptical head; Length is its straight length, HeadRatio the radius over the height.</summary>
    public class EllipticalHeadDTO : IDTO
    {
        public double Length { get; set; }
        public DiameterDatumEnum DiameterDatum { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        public FlipOrientationEnum FlipOrientation { get; set; }
        public double HeadRatio { get; set; }
    }
}
