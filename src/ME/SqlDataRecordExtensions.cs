/*
 * Copies named child values of an XElement into SqlDataRecord columns. Each method reads the child
 * through ChildInt, ChildString or ChildBool and writes it to the given ordinal.
 */
using Microsoft.SqlServer.Server;
using System.Xml.Linq;

namespace ME
{
	public static class SqlDataRecordExtensions
	{
		public static void SetInt32( this SqlDataRecord rec, int nOrdinal, XElement elem, string strName )
		{
			int nVal = elem.ChildInt( strName );
			// The record's own two-argument SetInt32 wins overload resolution over this extension,
			// so the call does not recurse.
			rec.SetInt32( nOrdinal, nVal );
		}

		public static void SetString( this SqlDataRecord rec, int nOrdinal, XElement elem, string strName )
		{
			string strVal = elem.ChildString( strName );
			rec.SetString( nOrdinal, strVal );
		}

		public static void SetBoolean( this SqlDataRecord rec, int nOrdinal, XElement elem, string strName )
		{
			bool bVal = elem.ChildBool( strName );
			rec.SetBoolean( nOrdinal, bVal );
		}
	}
}
