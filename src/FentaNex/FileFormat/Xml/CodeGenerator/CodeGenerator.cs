/*
 * Generates C# source for a class that mirrors repeated XML records. Every element named strName
 * is read from the file, and each child that holds plain text adds its value under the child's
 * name. A name becomes a public int field when all its values parse as int, and a string field
 * otherwise. The emitted constructor walks an element's children and sets each field through a
 * switch on the child name.
 */
using FentaNex.Collections.Generic;
using FentaNex.Text;
using System.Collections.Generic;
using System.Xml;

namespace FentaNex.FileFormat.Xml.CodeGenerator {
public class CodeGenerator {
public string GenerateClass ( string strProductXmlFile, string strName, string strNamespace )
{
// Holds every sample value for each child name across all matching elements, so the type chosen
// for a field reflects the whole file.
MultiDictionary<string, string> multiData = new MultiDictionary<string, string>();
LoadMultiData( multiData, strProductXmlFile, strName );

List<string> declarations = new List<string>();
List<string> loadFromXmlElement = new List<string>();

foreach( var kvp in multiData.ValuesToArrays() )
{
string strDeclaration, strLoadFromXmlElement;
Analyze( kvp.Key, kvp.Value, out strDeclaration, out strLoadFromXmlElement );
declarations.Add( strDeclaration );
loadFromXmlElement.Add( strLoadFromXmlElement );
}

TextBuilder txb = new TextBuilder();

txb.AppendLine( "using FentaNex.FileFormat.Xml;" );
txb.AppendLine( "using FentaNex.Sys;" );
txb.AppendLine( "using FentaNex.Sys.Globalization;" );
txb.AppendLine( "using System.Xml;" );
txb.AppendLine();
txb.AppendLine( "namespace " + strNamespace ); txb.AppendLine( "{" );

txb.AppendLine();
txb.AppendLine();

txb.AppendLine( "\tpublic class " + strName );
txb.AppendLine( "\t{" );
foreach( var decl in declarations )
{
txb.Append( "\t\t" );
txb.AppendLine( decl );
}

txb.AppendLine();
txb.AppendLine();

txb.AppendLine( "\t\tpublic " + strName + " ( XmlElement elem )" );
txb.AppendLine( "\t\t{" );
// The emitted constructor calls Kids() and ToInt(); it has no default case, so children without a
// matching case are ignored.
txb.AppendLine( "\t\t\tforeach( XmlElement kid in elem.Kids() )" );
txb.AppendLine( "\t\t\t{" );
txb.AppendLine( "\t\t\t\tstring strName = kid.Name;" );
txb.AppendLine( "\t\t\t\tstring strValue = kid.InnerText;" );
txb.AppendLine( "\t\t\t\tswitch ( strName )" );
txb.AppendLine( "\t\t\t\t{" );
foreach( var load in loadFromXmlElement )
txb.Append( "\t\t\t\t\t" ).AppendLine( load );
txb.AppendLine( "\t\t\t\t}" );
txb.AppendLine( "\t\t\t}" );
txb.AppendLine( "\t\t}" );

txb.AppendLine( "\t}" );
txb.AppendLine( "}" ); // namespace
return txb.ToString();
}

private void Analyze ( string strName, string[] arrValues, out string strDeclaration, out string strLoadFromXmlElement )
{
// One non-numeric sample forces string: {"12","-3"} gives an int field, but {"12","1.5"} gives a
// string field.
if( AreAllInt( arrValues ) )
{
strDeclaration = "public int " + strName + ";";
strLoadFromXmlElement = "case \"" + strName + "\": " + strName + " = strValue.ToInt(); break;";
}
else
{
strDeclaration = "public string " + strName + ";";
strLoadFromXmlElement = "case \"" + strName + "\": " + strName + " = strValue; break;";
}
}

private bool AreAllInt ( string[] arrValues )
{
// An empty array returns false, so a name with no values gets a string field.
bool bAtLeastOne = false;
foreach( string strValue in arrValues )
{
if( !int.TryParse( strValue, out int nValue ) )
return false;
bAtLeastOne = true;
}
return bAtLeastOne;
}

private void LoadMultiData ( MultiDictionary<string, string> multiData, string strProductXmlFile, string strName )
{
foreach( XmlElement elem in ReadElements( strProductXmlFile, strName ) )
{
foreach( XmlElement kid in elem.Kids() )
{
int IsText = 0;
int IsNotText = 0;
XmlText txt = null;
foreach( XmlNode grandKidNode in kid.ChildNodes )
{
switch( grandKidNode.NodeType )
{
case XmlNodeType.Text:
txt = grandKidNode as XmlText;
IsText++;
continue;
default:
IsNotText++;
continue;
}
}
// A child is kept only if its sole child node is one text node. An empty element, a comment, a
// nested element or mixed content skips it, so that name gets no field unless another record
// supplies plain text.
if( 1 != IsText )
continue;
if( 0 != IsNotText )
continue;
multiData.Add( kid.Name, txt.Value );
}
}
}

private IEnumerable<XmlElement> ReadElements ( string strProductXmlFile, string strName )
{
// Elements are yielded lazily while the reader is open, and the reader is disposed when the
// caller's enumeration ends.
using( XmlReader rd = XmlReader.Create( strProductXmlFile ) )
foreach( XmlElement elem in rd.ParseXmlElements( strName ) )
yield return elem;
}
}
}
