/*
 * Adds an extension on Type that accepts exactly the eleven numeric TypeCodes. Null and enums are
 * rejected before the switch.
 */
using System;

namespace BelsaZa.Unity.Extentions
{
    public static class TypeExtentions
    {
        /// <summary>
        /// True for the integral, floating and decimal types (not char, bool or enums).
        /// </summary>
        public static bool IsNumericType(this Type type)
        {
            // Enums are rejected first because GetTypeCode gives an enum its underlying code, so
            // an int-backed enum would otherwise read as Int32.
            if (type == null || type.IsEnum)
            {
                return false;
            }
            // A nullable type such as int? has TypeCode Object, so it returns false.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
