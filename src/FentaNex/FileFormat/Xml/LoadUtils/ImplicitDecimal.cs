/*
 * Wraps a nullable decimal loaded from XML. It converts implicitly to decimal?, giving null for a
 * null wrapper, and equality and hashing follow Value, so two wrappers holding the same number
 * match.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml.LoadUtils {
[System.Diagnostics.DebuggerDisplay( "{Value}" )]
public class ImplicitDecimal {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private decimal? fValue;
public static implicit operator decimal?( ImplicitDecimal s ) => s?.Value;
public decimal? Value { get => fValue; set => fValue = value; }
public ImplicitDecimal ()
{
}
public override string ToString()
{
if( !Value.HasValue )
return null;
// The en-US culture fixes the format, so 1.5 prints as "1.5" whatever the current culture is.
return Value.Value.ToString( FentaNex.Sys.Globalization.Culture.enUS );
}
public override bool Equals ( object obj )
{
var converted = obj as ImplicitDecimal;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
