/*
 * Splits an XML qualified name by how many colons it has. With none, XmlNamePrefix gives null and
 * XmlNameLocal gives the whole name. With one, each method passes ":" to a parse helper for its
 * own side. With two or more, both methods throw.
 */
using System;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml
{
    public static class String_Extensions
    {
        public static string XmlNamePrefix(this string strName)
        {
            switch (strName.CountChars(':')) {
                case 0: return null;
                case 1: return strName.ParseFromStartTo(":");
                default: throw new Exception("Xml name nesmí obsahovat více než jednu dvojtečku");
            }
        }

        public static string XmlNameLocal(this string strName)
        {
            switch (strName.CountChars(':')) {
                case 0: return strName;
                case 1: return strName.ParseToEndFromLast(":");
                default: throw new Exception("Xml name nesmí obsahovat více než jednu dvojtečku");
            }
        }
    }
}
