namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>Which diameter is given: the bore, or the outside.</summary>
    public enum DiameterDatumEnum
    {
        InDiameter,
        OutDiameter
    }

    public enum ElementTypeEnum
    {
        EllipticalHead,
        SphericalHead
    }

    /// <summary>The part's facing: unflipped (the default) or flipped; each value has both its names.</summary>
    public enum FlipOrientationEnum
    {
        Forward,
        Positive = Forward,
        FlipPlane,
        Reverse = FlipPlane
    }
}
