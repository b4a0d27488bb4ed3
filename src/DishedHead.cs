using Teigha.Geometry;
using Teigha.DatabaseServices;

using CyneVo.Common.Base.Common.BricsCadHelper;
using CyneVo.Common.Base.Common.DotNetHelper;
using CyneVo.Common.Data.DTO.ModelDTO;

namespace CyneVo.ModelManagement.Base.PartCreate
{
    /// <summary>
    /// Holds the dished head dimensions taken from the DTO, but no geometry is built from them yet.
    /// </summary>
    public class DishedHead
    {
        private readonly double _dStraightLength;
        private readonly double _dInDiameter;
        private readonly double _dThickness;
        private readonly FlipOrientationEnum _nFlipOrientation;
        private readonly double _dSphericalRadius;
        private readonly double _dTransitionRadius;

        public DishedHead(DishedHeadDTO dto)
        {
        _dStraightLength = dto.StraightLength;
        _dInDiameter = dto.InDiameter;
        _dThickness = dto.Thickness;
        _nFlipOrientation = dto.FlipOrientation;
        _dSphericalRadius = dto.SphericalRadius;
        _dTransitionRadius = dto.TransitionRadius;
        }

        /// <summary>
        /// Always returns a new, empty Solid3d, whatever dimensions were passed in.
        /// </summary>
        public Solid3d Create()
        {
             Solid3d solid = new Solid3d();
             return solid;
        }


    }
}
