/*
 * Parses a value's text as an int: "42" gives 42, while null, "abc", "1.5" or overflowing text
 * give 0.
 */
using System;

namespace EvreTix.Common
{
    public static class DataConverter
    {
        /// <summary>转换为整数，不是整数的文本（空、缺少、"abc"）为 0</summary>
        public static int CLng(object input)
        {
            int result;
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }
}
