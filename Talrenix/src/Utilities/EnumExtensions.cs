using System;

namespace Talrenix.Utilities
{
    public static class EnumExtensions
    {
        /// <summary>
        /// True when value is of the same enum type as flag and has every bit of flag set (a zero
        /// flag is contained in any value of its type).
        /// </summary>
        public static bool Contains(this Enum flag, Enum value)
        {
            return value != null && flag.GetType() == value.GetType() && value.HasFlag(flag);
        }
    }
}
