/*
 * Returns an enum value's DescriptionAttribute text. When no single member matches, as with
 * combined flags or undefined numbers, or the member has no attribute, it falls back to ToString.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Common.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum enumValue)
        {
            var field = enumValue
                .GetType()
                .GetMember(enumValue.ToString())
                .FirstOrDefault();

            var attribute = field?
                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                .FirstOrDefault();

            return (attribute as DescriptionAttribute)?.Description ?? enumValue.ToString();
        }
    }
}
