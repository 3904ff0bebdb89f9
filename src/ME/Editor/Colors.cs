/*
 * Provides a table of named colours and conversions between packed RGB integers,
 * System.Drawing.Color and HTML/CSS colour text. ColorDef holds one name with three components.
 * Colors keeps a fixed source table of ColorDef entries, and its position in that table is the
 * index that GetColorDef, GetColor and GetCountOfColors use. On first use, GenerateColorList also
 * builds a lookup from each entry's packed 0xRRGGBB value to its name, which GetColorName reads.
 * The HTML helpers are independent of the table: they report unreadable or empty input as null or
 * Color.Empty instead of throwing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using ME.Ut;

namespace ME.Editor
{
	/// <summary>
	/// Definice pojmenované barvy.
	/// </summary>
  public class ColorDef
	{
    /// <summary>
    /// Name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Red part.
    /// </summary>
    public int Red { get; }

    /// <summary>
    /// Green part.
    /// </summary>    
    public int Green { get; }

    /// <summary>
    /// Blue part.
    /// </summary>
    public int Blue { get; }

    /// <summary>
    /// Create the default.
    /// </summary>
    public ColorDef() {
			// The default is an empty name with all three components zero.
			this.Name = "";
			this.Red = 0;
			this.Green = 0;
			this.Blue = 0;
		}//konstruktor

    // For importing
    /// <summary>
    /// Create based on name and color components.
    /// </summary>
    /// <param name="strName">Name.</param>
    /// <param name="nRed">Red part.</param>
    /// <param name="nGreen">Green part.</param>
    /// <param name="nBlue">Blue part.</param>
    public ColorDef(string strName, int nRed, int nGreen, int nBlue) {
			// Components are stored as given with no range check, so values outside 0–255 are kept
			// until GetColor passes them to Color.FromArgb, which throws ArgumentException for
			// them.
			this.Name = strName;
			this.Red = nRed;
			this.Green = nGreen;
			this.Blue = nBlue;
		}//konstruktor

    /// <summary>
    /// Create based on name and (int) color.
    /// </summary>
    /// <param name="strName">Name</param>
    /// <param name="nRGB">(int) color.</param>
    public ColorDef(string strName, int nRGB) {
			// Unpacks a 0xRRGGBB integer; because >> binds tighter than &, each line shifts first
			// and then keeps the low eight bits, so anything above bit 23 is ignored.
			this.Name = strName;
			// Example: nRGB = 0x123456 gives Red = 0x12 (18), Green = 0x34 (52) and Blue = 0x56
			// (86).
			this.Red = nRGB>>16 & 255;
			this.Green = nRGB>>8 & 255;
			this.Blue = nRGB & 255;
		}//konstruktor

    /// <summary>
    /// Convert to the system color.
    /// </summary>
    /// <returns>System color.</returns>
    public System.Drawing.Color GetColor()
    {
      // Alpha is always 255 here, so a definition cannot describe a transparent colour.
      return System.Drawing.Color.FromArgb(Red, Green, Blue);
    }//GetColor

    /// <summary>
    /// Get a gray component.
    /// </summary>
    public int Gray {
      // Weighted sum of the components with weights 0.30, 0.59 and 0.11, which add up to 1, so the
      // result stays within 0–255 when the components do.
      get {
				// The cast truncates rather than rounds: Red = 255 with Green and Blue zero gives
				// 76.5, which becomes 76.
				return (int)(0.30*Red + 0.59*Green + 0.11*Blue);
			}//get
		}//Gray
	}//class ColorDef

  /// <summary>
  /// Holding methods for converting names to system colors.
  /// </summary>
	public class Colors {
    /// <summary>
    /// Convert system color to the name.
    /// </summary>
    /// <param name="color">The system color.</param>
    /// <returns>Name of the color.</returns>
    public static string GetColorName(System.Drawing.Color color)
    {
      // Packs R, G and B the same way GenerateColorList packs the table keys, so a colour equal to
      // a table entry finds its name; the alpha channel is dropped.
      int nColor = (color.R << 16) + (color.G << 8) + color.B;

      // Delegates to the integer overload, which performs the table lookup and the fallback
      // naming.
      return Colors.GetColorName(nColor);
    }//GetColorName

    //returns: Název barvy odpovídající barvě nRGB
    /// <summary>
    /// Get the name for (int) color.
    /// </summary>
    /// <param name="nRGB">(int) color.</param>
    /// <returns>Name of the color.</returns>
		public static string GetColorName(int nRGB) {
      // Ensures the name lookup is filled before it is read.
      GenerateColorList();
      // The non-generic SortedList indexer returns null for a missing key, and the as cast turns
      // the stored object back into a string.
      string strColorName = Colors.ArrColorNames[nRGB] as string;
      // Colours that are not in the table get a generated name made from their hex components.
      if (strColorName == null) {
        // barva, kterou nemame ve jmenech
        int nR = (byte)(nRGB>>16);
        // The byte casts keep only the low eight bits of each shift, so bits above 23 in nRGB do
        // not affect the name.
        int nG = (byte)(nRGB>>8);
        // Example: nRGB = 0x123456 gives nR = 0x12, nG = 0x34 and nB = 0x56.
        int nB = (byte)(nRGB);
        // The three bytes are formatted by DataConversion.ToHexByte and joined after the fixed
        // prefix, in red, green, blue order.
        strColorName = "* Barva #"+ DataConversion.ToHexByte(nR) + DataConversion.ToHexByte(nG) + DataConversion.ToHexByte(nB);
      }//if
      // Returns either the table name or the generated one; this method never returns null.
      return strColorName;
    }//GetColorName

    /// <summary>
    /// Lazy one-time setup shared by every public lookup in this class; a non-null arrColorList
    /// marks it as done.
    /// </summary>
    private static void GenerateColorList()
    {
      // Later calls return here, so the name lookup is filled only once and SortedList.Add is not
      // called again for keys that already exist.
      if (arrColorList!=null)
        return;

      // Assigns the same array reference, not a copy, so GetColorDef hands out the table's own
      // ColorDef objects, and their Name setter changes the shared entry.
      Colors.arrColorList = Colors.ArrColorListSource;
      
      // Walks the table in source order; SortedList sorts the keys itself, so the order of the
      // entries does not affect lookups.
      for (int i = 0; i < Colors.ArrColorListSource.Length; i++)
      {
        ColorDef color = Colors.ArrColorListSource[i];
        // Same packing as GetColorName(Color): (R << 16) + (G << 8) + B, so Red 0x12, Green 0x34
        // and Blue 0x56 give the key 0x123456.
        int nColor = (color.Red << 16) + (color.Green << 8) + color.Blue;
        // SortedList.Add throws ArgumentException on a duplicate key, so every table entry must
        // pack to a distinct RGB value.
        ArrColorNames.Add(nColor, color.Name);
      }
    }//GenerateColorList

    /// <summary>
    /// Get number of the standard colors.
    /// </summary>
    /// <returns>Number of the colors.</returns>
		public static int GetCountOfColors() {
      // Loads the table before reading its length, because arrColorList is null until then.
      GenerateColorList();
      // The count is the length of the source table, so valid indices for GetColorDef are 0 to
      // this value minus one.
      return arrColorList.Length;
		}//GetCountOfColors

    /// <summary>
    /// Get description of the standard color.
    /// </summary>
    /// <param name="nIdx">Index of the col.</param>
    /// <returns>Color definition.</returns>
    public static ColorDef GetColorDef(int nIdx) {
      // Loads the table on first access so the index is checked against a non-null array.
      if (arrColorList == null)
        GenerateColorList();

      // Debug.Assert is checked only in debug builds; in other builds an index outside the range
      // fails at the array access below with IndexOutOfRangeException.
      Debug.Assert(0 <= nIdx && nIdx < arrColorList.Length);
      // Returns the shared table entry for that position in source order.
      return Colors.arrColorList[nIdx];
    }//GetColorDef

    /// <summary>
    /// Get the system color for the index.
    /// </summary>
    /// <param name="nIdx">Index of the color.</param>
    /// <returns>The system color.</returns>
		public static System.Drawing.Color GetColor(int nIdx) {
      // Range checking and the lazy load both happen inside GetColorDef.
      ColorDef ColDef = Colors.GetColorDef(nIdx);
			// Same conversion as ColorDef.GetColor, with alpha fixed at 255.
			return System.Drawing.Color.FromArgb(ColDef.Red, ColDef.Green, ColDef.Blue);
		}//GetColor

    /// <summary>
    /// The private constructor prevents instances; every member of Colors is static.
    /// </summary>
    private Colors() { }//Colors

    /// <summary>
    /// Maps the packed 0xRRGGBB value (an int key) to the colour name (a string value); it is
    /// filled once by GenerateColorList and read by GetColorName.
    /// </summary>
    private static SortedList ArrColorNames { get; } = new SortedList();

    /// <summary>
    /// The order of entries here defines the index of each colour for GetColorDef and GetColor; a
    /// get-only property with an initializer returns the same array on every access.
    /// </summary>
    private static ColorDef[] ArrColorListSource { get; } = new ColorDef[]{
			new ColorDef("Akvamarínová 1", 8388564),
			new ColorDef("Akvamarínová 2", 6737322),
			new ColorDef("Akvamarínová 3", 3442561),
			new ColorDef("Azurová", 15794175),
			new ColorDef("Béžová světlá 1",16775920),
			new ColorDef("Béžová světlá 2",16643558),
			new ColorDef("Béžová světlá 3",16445670),
			new ColorDef("Béžová 1",16775388),
			new ColorDef("Béžová 2",16773077),
			new ColorDef("Béžová tmavá",14596231),
			new ColorDef("Bílá",16777215),
			new ColorDef("Bílá kouřová 1", 16316671),
			new ColorDef("Bílá kouřová 2",16119285),
			new ColorDef("Bílá antická", 16444375),
			new ColorDef("Blankytná světlá",10538988),
			new ColorDef("Blankytná",8571647),
			new ColorDef("Blankytná hlubinná 1",3914239),
			new ColorDef("Blankytná hlubinná 2",3714284),
			new ColorDef("Blankytná sytá světlá",6723839),
			new ColorDef("Blankytná sytá",6697983),
			new ColorDef("Blankytná tmavá 1",5664126),
			new ColorDef("Blankytná tmavá 2",4285054),
			new ColorDef("Blankytná tmavá 3",2447486),
			new ColorDef("Bodláková světlá 1", 16572415),
			new ColorDef("Bodláková světlá 2", 15323116),
			new ColorDef("Bodláková 1", 13810131),
			new ColorDef("Bodláková 2", 13020871),
			new ColorDef("Bodláková tmavá", 8416638),
			new ColorDef("Broskvová", 16750950),
			new ColorDef("Broskvový nádech", 16767673),
			new ColorDef("Cihlová 1",16132119),
			new ColorDef("Cihlová 2",14950935),
			new ColorDef("Cihlová 3",12655383),
			new ColorDef("Cihlová 4",11674146),
			new ColorDef("Cihlová 5",8389911),
			new ColorDef("Černá", 0),
			new ColorDef("Červeň indiánská 1", 16211289),
			new ColorDef("Červeň indiánská 2", 15029329),
			new ColorDef("Červeň indiánská 3", 12731969),
			new ColorDef("Červeň indiánská tmavá", 8266263),
			new ColorDef("Červeň královská", 13382502),
			new ColorDef("Červeň neonová", 16711782),
			new ColorDef("Červeň rajčatová", 16737095),
			new ColorDef("Červeň rubínová", 10027008),
			new ColorDef("Červeň tmavá", 9109504),
			new ColorDef("Červená", 16711680),
			new ColorDef("Červenofialová světlá 1", 16218273),
			new ColorDef("Červenofialová světlá 2", 13723015),
			new ColorDef("Červenofialová světlá 3", 12737148),
			new ColorDef("Červenofialová 1", 16135562),
			new ColorDef("Červenofialová 2",13247083),
			new ColorDef("Červenofialová tmavá",8271181),
			new ColorDef("Červenohnědá",10824234),
			new ColorDef("Čokoládová", 13789470),
			new ColorDef("Fialová světlá 1", 16751103),
			new ColorDef("Fialová světlá 2", 15631086),
			new ColorDef("Fialová světlá 3", 14315734),
			new ColorDef("Fialová 1", 16004095),
			new ColorDef("Fialová 2", 14825708),
			new ColorDef("Fialová tmavá 1", 12595655),
			new ColorDef("Fialová tmavá 2", 10027161),
			new ColorDef("Fialová tmavá 3", 9109643),
			new ColorDef("Hněď písková 1", 16032864),
			new ColorDef("Hněď písková 2", 15637069),
			new ColorDef("Hnědá světlá 1", 16282673),
			new ColorDef("Hnědá světlá 2", 15100972),
			new ColorDef("Hnědá světlá 3", 12802071),
			new ColorDef("Hnědá 1", 10506797),
			new ColorDef("Hnědá 2", 9060631),
			new ColorDef("Hnědá 3", 8271127),
			new ColorDef("Indigová",4915330),
			new ColorDef("Karmínová 1", 14423100),
			new ColorDef("Karmínová 2", 10040166),
			new ColorDef("Kaštanová světlá 1", 16070058),
			new ColorDef("Kaštanová světlá 2", 14889373),
			new ColorDef("Kaštanová světlá 3", 12657283),
			new ColorDef("Kaštanová 1", 8455489),
			new ColorDef("Kaštanová 2",8388608),
			new ColorDef("Khaki světlá 1", 16774016),
			new ColorDef("Khaki světlá 2", 15590005),
			new ColorDef("Khaki 1", 13221474),
			new ColorDef("Khaki 2", 12433259),
			new ColorDef("Khaki 3", 11381102),
			new ColorDef("Khaki 4", 10066278),
			new ColorDef("Khaki tmavá", 8550457),
			new ColorDef("Korálová světlá 1", 15761536),
			new ColorDef("Korálová světlá 2", 15168625),
			new ColorDef("Korálová 1", 16744272),
			new ColorDef("Korálová 2", 16213313),
			new ColorDef("Korálová 3", 15031100),
			new ColorDef("Korálová 4", 12798508),
			new ColorDef("Krémová mátová", 16121850),
			new ColorDef("Křídová",16777113),
			new ColorDef("Levandulová světlá 1", 16773365),
			new ColorDef("Levandulová světlá 2", 15457762),
			new ColorDef("Levandulová", 13155262),
			new ColorDef("Levandulová tmavá", 8484473),
			new ColorDef("Lososová světlá 1", 16752762),
			new ColorDef("Lososová světlá 2", 16356971),
			new ColorDef("Lososová světlá 3", 15174241),
			new ColorDef("Lososová 1", 16416882),
			new ColorDef("Lososová 2", 15103057),
			new ColorDef("Lososová tmavá 1", 12804673),
			new ColorDef("Lososová tmavá 2", 8341036),
			new ColorDef("Mandle bělostná", 16772045),
			new ColorDef("Medová", 15794160),
			new ColorDef("Modrá světlá 1", 2003199),
			new ColorDef("Modrá světlá 2", 1408492),
			new ColorDef("Modrá", 255),
			new ColorDef("Modrofialová světlá", 10053375),
			new ColorDef("Modrofialová 1", 10027263),
			new ColorDef("Modrofialová 2", 9699539),
			new ColorDef("Modrofialová tmavá", 6697881),
			new ColorDef("Modrozelená světlá 1", 14745599),
			new ColorDef("Modrozelená světlá 2", 13626604),
			new ColorDef("Modrozelená světlá 3", 11519943),
			new ColorDef("Modrozelená 1", 5766911),
			new ColorDef("Modrozelená 2", 4638663),
			new ColorDef("Modrozelená tmavá 2", 35723),
			new ColorDef("Modrozelená tmavá 3", 3177854),
			new ColorDef("Modř bouřková", 3342489),
			new ColorDef("Modř břidlicová 1", 7564031),
			new ColorDef("Modř břidlicová 2", 6906092),
			new ColorDef("Modř břidlicová tmavá 1", 4734347),
			new ColorDef("Modř břidlicová tmavá 2", 3419518),
			new ColorDef("Modř chrpová", 6591981),
			new ColorDef("Modř chrpová tmavá", 1383309),
			new ColorDef("Modř Kadet", 5011582),
			new ColorDef("Modř ledová", 10092543),
			new ColorDef("Modř námořnická 1", 13209),
			new ColorDef("Modř námořnická 2", 128),
			new ColorDef("Modř námořnická tmavá", 102),
			new ColorDef("Modř noční 1", 1644912),
			new ColorDef("Modř noční 2", 1383252),
			new ColorDef("Modř ocelová světlá 1", 13033215),
			new ColorDef("Modř ocelová světlá 2", 12046060),
			new ColorDef("Modř ocelová světlá 3", 11584734),
			new ColorDef("Modř ocelová 1", 6075391),
			new ColorDef("Modř ocelová 2", 5678572),
			new ColorDef("Modř ocelová 3", 4754119),
			new ColorDef("Modř ocelová 4", 4620980),
			new ColorDef("Modř ocelová tmavá 1", 4744096),
			new ColorDef("Modř ocelová tmavá 2", 2839678),
			new ColorDef("Modř pastelová", 10066431),
			new ColorDef("Modř pruská 1", 3174143),
			new ColorDef("Modř pruská 2", 2842846),
			new ColorDef("Modř pruská tmavá", 1388926),
			new ColorDef("Modř šmolková", 13421823),
			new ColorDef("Modř světlá 1", 12447231),
			new ColorDef("Modř světlá 2", 11393254),
			new ColorDef("Modř šerá", 6710988),
			new ColorDef("Modř sytá 1", 3342540),
			new ColorDef("Modř sytá 2", 205),
			new ColorDef("Modř tmavá 1", 160),
			new ColorDef("Modř tmavá 2", 139),
			new ColorDef("Mokasínová",16770229),
			new ColorDef("Nachová velikonoční", 13408767),
			new ColorDef("Nachová světlá", 13395711),
			new ColorDef("Nachová neonová", 13382655),
			new ColorDef("Nachová", 10027212),
			new ColorDef("Nachová vznešená", 10040268),
			new ColorDef("Nachová sytá", 3342438),
			new ColorDef("Okrová", 16768685),
			new ColorDef("Okrová tmavá", 13468991),
			new ColorDef("Olivově zelená světlá 1", 13433693),
			new ColorDef("Olivově zelená světlá 2", 12380500),
			new ColorDef("Olivově zelená 1", 10536260),
			new ColorDef("Olivově zelená 2", 7048739),
			new ColorDef("Olivově zelená tmavá", 5597999),
			new ColorDef("Olivová 1", 10066227),
			new ColorDef("Olivová 2",8421376),
			new ColorDef("Oranžová světlá 1", 16753920),
			new ColorDef("Oranžová světlá 2", 16747520),
			new ColorDef("Oranžová světlá 3", 16285719),
			new ColorDef("Oranžová", 16737792),
			new ColorDef("Oranžová podzimní", 16737843),
			new ColorDef("Oranžová tmavá 3", 8270103),
			new ColorDef("Oranžovočervená", 16729344),
			new ColorDef("Orchidejová 1", 13918975),
			new ColorDef("Orchidejová 2", 12868332),
			new ColorDef("Orchidejová 3", 10963655),
			new ColorDef("Orchidejová tmavá 1", 11551231),
			new ColorDef("Orchidejová tmavá 2", 10632172),
			new ColorDef("Orchidejová tmavá 3", 9122247),
			new ColorDef("Orchidejová sytá 1", 5708670),
			new ColorDef("Orchidejová sytá 2", 6957182),
			new ColorDef("Ořechová", 6697728),
			new ColorDef("Písková", 16764057),
			new ColorDef("Porcelánová", 16770244),
			new ColorDef("Pšeničná", 16113331),
			new ColorDef("Purpurová světlá 1", 10386431),
			new ColorDef("Purpurová světlá 2", 9532140),
			new ColorDef("Purpurová světlá 3", 8019399),
			new ColorDef("Purpurová 1", 8993791),
			new ColorDef("Purpurová 2", 8337644),
			new ColorDef("Purpurová 3", 7089607),
			new ColorDef("Purpurová tmavá 1", 5126270),
			new ColorDef("Purpurová tmavá 2", 4594558),
			new ColorDef("Růžová matná", 13395609),
			new ColorDef("Růžová měkká", 16751001),
			new ColorDef("Růžová ostrá 1", 16724889),
			new ColorDef("Růžová ostrá 2", 16711808),
			new ColorDef("Růžová ostrá 3", 14952572),
			new ColorDef("Růžová světlá 1", 16764108),
			new ColorDef("Růžová světlá 2", 16758465),
			new ColorDef("Růžová světlá 3", 16361392),
			new ColorDef("Růžová světlá 4", 15178147),
			new ColorDef("Růžová tmavá 1", 12879763),
			new ColorDef("Růžová tmavá 2", 8343122),
			new ColorDef("Růžová tropická", 16737894),
			new ColorDef("Růžová sytá", 16737945),
			new ColorDef("Růžová výrazná 1", 16738740),
			new ColorDef("Růžová výrazná 2", 14966429),
			new ColorDef("Růžová výrazná 3", 12735107),
			new ColorDef("Růžová výrazná sytá", 8200786),
			new ColorDef("Růžovohnědá světlá 1", 16497593),
			new ColorDef("Růžovohnědá světlá 2", 15248810),
			new ColorDef("Růžovohnědá 1", 12357519),
			new ColorDef("Růžovohnědá 2", 11764865),
			new ColorDef("Růžovohnědá tmavá", 8346200),
			new ColorDef("Růžový opar",16770273),
			new ColorDef("Slonovinová",16777200),
			new ColorDef("Sněhobílá", 16775930),
			new ColorDef("Stříbrná", 12632256),
			new ColorDef("Šeď břidlicová 1", 10006471),
			new ColorDef("Šeď břidlicová 2", 7833753),
			new ColorDef("Šeď břidlicová 3", 6648707),
			new ColorDef("Šeď světlá 1", 14474460),
			new ColorDef("Šeď světlá 2", 13882323),
			new ColorDef("Šeď světlá 3", 11119017),
			new ColorDef("Šeď",8421504),
			new ColorDef("Šeď tmavá", 6908265),
			new ColorDef("Šedozelená", 6710835),
			new ColorDef("Švestková světlá 1", 16365567),
			new ColorDef("Švestková světlá 2", 14524637),
			new ColorDef("Švestková světlá 3", 12816071),
			new ColorDef("Švestková matná 1", 10053273),
			new ColorDef("Švestková matná 2", 8280190),
			new ColorDef("Švestková 1", 12139407),
			new ColorDef("Švestková 2",6684774),
			new ColorDef("Teal",32896),
			new ColorDef("Tyrkysová světlá", 11529966),
			new ColorDef("Tyrkysová 1", 5436415),
			new ColorDef("Tyrkysová 2", 5169900),
			new ColorDef("Tyrkysová 3", 3584707),
			new ColorDef("Tyrkysová tmavá", 3906716),
			new ColorDef("Ústřicová", 16774638),
			new ColorDef("Zelená 1", 5892119),
			new ColorDef("Zelená 2",5030935),
			new ColorDef("Zelená 3",32768),
			new ColorDef("Zeleň avokádová", 6723891),
			new ColorDef("Zeleň citronová", 4301591),
			new ColorDef("Zeleň jarní 1", 6224750),
			new ColorDef("Zeleň jarní 2", 5761380),
			new ColorDef("Zeleň jarní 3", 5031250),
			new ColorDef("Zeleň jarní tmavá 1", 4890668),
			new ColorDef("Zeleň jarní tmavá 2", 3440663),
			new ColorDef("Zeleň Kentucky", 3381606),
			new ColorDef("Zeleň lesní 1", 5149272),
			new ColorDef("Zeleň lesní 2", 3437109),
			new ColorDef("Zeleň lesní 3", 26163),
			new ColorDef("Zeleň matná", 10079334),
			new ColorDef("Zeleň mátová",10092441),
			new ColorDef("Zeleň mechová", 3368550),
			new ColorDef("Zeleň měsíční", 13434726),
			new ColorDef("Zeleň mořská 1", 7011218),
			new ColorDef("Zeleň mořská 2", 6613382),
			new ColorDef("Zeleň mořská 3", 5555569),
			new ColorDef("Zeleň mořská 4", 3978097),
			new ColorDef("Zeleň mořská sytá 1", 3701828),
			new ColorDef("Zeleň mořská sytá 2", 3172180),
			new ColorDef("Zeleň mořská tmavá 1", 12844472),
			new ColorDef("Zeleň mořská tmavá 2", 11922090),
			new ColorDef("Zeleň mořská tmavá 3", 10077838),
			new ColorDef("Zeleň mořská tmavá 4", 9419919),
			new ColorDef("Zeleň mořská tmavá 5", 9155457),
			new ColorDef("Zeleň stínová", 13434828),
			new ColorDef("Zeleň světlá 1", 9498256),
			new ColorDef("Zeleň světlá 2", 3394662),
			new ColorDef("Zeleň světlá 3", 8382487),
			new ColorDef("Zeleň světlá 4", 7128087),
			new ColorDef("Zeleň tmavá 1", 4422679),
			new ColorDef("Zeleň tmavá 2",25600),
			new ColorDef("Zeleň tmavá 3", 2441495),
			new ColorDef("Zeleň šartréská", 10092288),
			new ColorDef("Zeleň trávní", 8190976),
			new ColorDef("Zeleň vojenská", 6723942),
			new ColorDef("Zlatá 1", 16766720),
			new ColorDef("Zlatá 2", 15384855),
			new ColorDef("Zlatá 3", 13934615),
			new ColorDef("Zlatohnědá", 11303424),
			new ColorDef("Zlatá tmavá 1", 12092939),
			new ColorDef("Zlatá tmavá 2", 8414487),
			new ColorDef("Zlatý prut světlý 1", 16448210),
			new ColorDef("Zlatý prut světlý 2", 16771196),
			new ColorDef("Zlatý prut světlý 3", 15587956),
			new ColorDef("Zlatý prut 1", 14329120),
			new ColorDef("Zlatý prut 2", 13012503),
			new ColorDef("Zlatý prut tmavý",8344087),
			new ColorDef("Žluť citronová 1",16775366),
			new ColorDef("Žluť citronová 2",15525302),
			new ColorDef("Žluť citronová 3",13222553),
			new ColorDef("Žluť citronová 4",8551264),
			new ColorDef("Žlutá banánová",13421619),
			new ColorDef("Žlutá světlá 1",16777184),
			new ColorDef("Žlutá světlá 2",16777164),
			new ColorDef("Žlutá světlá 3",16777062),
			new ColorDef("Žlutá",16776960),
			new ColorDef("Žlutá sytá",16763904),
			new ColorDef("Žlutozelená světlá",11664151),
			new ColorDef("Žlutozelená 1",65280),
			new ColorDef("Žlutozelená 2",10145074),
			new ColorDef("Žlutozelená 3",5427223),
		};

    /// <summary>
    /// Stays null until GenerateColorList runs; the null test is how the other methods tell whether
    /// the table has been loaded.
    /// </summary>
    private static ColorDef[] arrColorList = null;

    /// <summary>
    /// HTML/CSS colour text ("#rrggbb", a colour name, "transparent") to a system colour; empty or
    /// unreadable text gives null.
    /// </summary>
    public static System.Drawing.Color? ColorHTMLToNETX(string strColor) {
      // Null, empty and whitespace-only text are rejected before parsing.
      if (string.IsNullOrWhiteSpace(strColor)) return null;
      try {
        // Trim removes surrounding whitespace, so text such as " #ff0000 " parses the same as
        // "#ff0000".
        return System.Drawing.ColorTranslator.FromHtml(strColor.Trim());
      }
      catch (Exception) {
        // Any parsing exception is turned into null, so callers only have to check the result
        // rather than catch exceptions.
        return null;
      }
    }

    /// <summary>
    /// Empty or unreadable text gives Color.Empty and bFailed = true.
    /// </summary>
    public static System.Drawing.Color ColorHTMLToNET(string strColor, out bool bFailed) {
      // All parsing and error handling happen in ColorHTMLToNETX; this overload only adapts its
      // nullable result.
      System.Drawing.Color? color = ColorHTMLToNETX(strColor);
      // bFailed is true exactly when parsing produced no colour, which lets callers tell a failure
      // apart from a parsed colour.
      bFailed = color == null;
      // On failure, Color.Empty is returned in place of null.
      return color ?? System.Drawing.Color.Empty;
    }

    /// <summary>
    /// Discards the failure flag, so a caller of this overload sees only Color.Empty for unreadable
    /// text.
    /// </summary>
    public static System.Drawing.Color ColorHTMLToNET(string strColor) => ColorHTMLToNET(strColor, out bool bFailed);

    /// <summary>
    /// null gives null, a transparent colour "transparent", otherwise "#rrggbb".
    /// </summary>
    public static string ColorNETToHTML(System.Drawing.Color? color) {
      // A null colour gives null text, mirroring ColorHTMLToNETX, which returns null for empty
      // input.
      if (color == null) return null;
      // Any colour with alpha 0 becomes "transparent" whatever its RGB values, so
      // Color.FromArgb(0, 255, 0, 0) also gives "transparent".
      if (color.Value.A == 0) return "transparent";
      // Formatting of all other colours is left to CssUtils.ColorToCssFormat.
      return FentaNex.FileFormat.Css.CssUtils.ColorToCssFormat(color.Value);
    }

    /// <summary>
    /// Equal in R, G and B; two nulls are equal.
    /// </summary>
    public static bool EqualsRGB(System.Drawing.Color? color1, System.Drawing.Color? color2) {
      // If either side is null, the two count as equal only when both are null; one null and one
      // value are never equal.
      if (color1 == null || color2 == null) return color1 == null && color2 == null;
      // Alpha is ignored, so Color.FromArgb(0, 10, 20, 30) and Color.FromArgb(255, 10, 20, 30)
      // compare as equal.
      return color1.Value.R == color2.Value.R && color1.Value.G == color2.Value.G && color1.Value.B == color2.Value.B;
    }
	} //class Colors
}//namespace
