using System;

namespace CyneVo.Common.Base.Common.DotNetHelper
{
    public static class DoubleHelper
    {
        /// <summary>
        /// Zero within 1e-6.
        /// </summary>
        public static bool IsEqualZero(this double value)
        {
            return Math.Abs(value) < 1e-6;
        }
    }
}
