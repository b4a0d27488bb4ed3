namespace CyneVo.Common.Data.DTO.ModelDTO
{
    /// <summary>A part's data, as handed to a builder that takes more than one kind of part.</summary>
    public interface IDTO
    {
    }
}
