/*
 * Wraps a nullable float loaded from XML. The implicit conversion gives null for a null wrapper,
 * ToString gives null when the value is unset and en-US text otherwise, and Equals and GetHashCode
 * both go through Value.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml.LoadUtils {
[System.Diagnostics.DebuggerDisplay( "{Value}" )]
public class ImplicitFloat {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private float? fValue;
public static implicit operator float?( ImplicitFloat s ) => s?.Value;
public float? Value { get => fValue; set => fValue = value; }
public ImplicitFloat ()
{
}
public override string ToString()
{
if( !Value.HasValue )
return null;
return Value.Value.ToString( FentaNex.Sys.Globalization.Culture.enUS );
}
public override bool Equals ( object obj )
{
var converted = obj as ImplicitFloat;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
