namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>A cylinder shell or pipe; lengths in mm.</summary>
    public class CylinderModelDTO
    {
        public double Length { get; set; }
        public DiameterDatumEnum DiameterDatum { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        public FlipOrientationEnum FlipOrientation { get; set; }
    }
}
