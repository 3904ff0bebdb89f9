/*
 * Generic wrappers over System.Enum for getting names, parsing text and listing the values of an
 * enum type T.
 */
using System;
using System.Collections.Generic;

namespace FentaNex.Sys
{
    public static class EnumExt
    {
        public static String GetEnumValueName<T>(this T value)
            => Enum.GetName(typeof(T), value);

        /// <summary>
        /// Enum.Parse throws ArgumentException for text that matches no member.
        /// </summary>
        public static T GetEnum<T>(this String strVal)
            => (T)Enum.Parse(typeof(T), strVal);

        public static T? GetEnumOrNull<T>(this String strVal) where T : struct
        {
            T enumVal;
            // Enum.TryParse is case-sensitive and also accepts numeric text, so '5' succeeds even
            // if no member has value 5.
            if (!Enum.TryParse(strVal, out enumVal))
                return null;
            return enumVal;
        }

        public static T[] GetFields<T>() where T : struct, IConvertible
        {
            List<T> lst_fields = new List<T>();
            foreach (T f in Enum.GetValues(typeof(T)))
                lst_fields.Add(f);
            return lst_fields.ToArray();
        }

        public static T[] GetValues<T>() where T : Enum
            => (T[])Enum.GetValues(typeof(T));
    }
}
