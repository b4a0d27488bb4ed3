namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>A nozzle; lengths in mm, angles in radians.</summary>
    public class ConnectingPipeDTO
    {
        public double Length { get; set; }
        public DiameterDatumEnum DiameterDatum { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        public FlipOrientationEnum FlipOrientation { get; set; }
        public double Distance { get; set; }
        public ExtraDistanceDTO ExtraDistance { get; set; } = new ExtraDistanceDTO();
        public double OutsideProjection { get; set; }
        public double InsideProjection { get; set; }
        public double LayoutAngle { get; set; }
    }

    /// <summary>How far a nozzle leans and stands off its centre line.</summary>
    public class ExtraDistanceDTO
    {
        public double LateralAngle { get; set; }
        public double OffsetDistance { get; set; }
        public double CenterToFaceDistance { get; set; }
    }
}
