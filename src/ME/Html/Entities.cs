/*
 * Maps HTML entity names to characters and back, using two static tables that the static
 * constructor fills once from a fixed list of name and code pairs. GetCharFromName looks the whole
 * name up in the forward table and, when that gives '\0', falls back to reading a decimal
 * reference such as "&#85;". GetNameFromChar reads only the reverse table. MakeSecureHTML7Text
 * does not touch the tables: it turns every UTF-16 unit above 127 into a decimal reference, so its
 * result holds only 7-bit characters.
 */
using System.Diagnostics;
using System.Text;

namespace ME.Html
{
    /// <summary>
    /// Static lookup between HTML entity names and characters. Tables are filled once and never change.
    /// </summary>
    public class Entities
    {
        /// <summary>
        /// Forward table, keyed by the full entity text including '&amp;' and ';', e.g. "&amp;lt;"
        /// to '&lt;'. It is filled only in GenerateAll and read only by GetCharFromName.
        /// </summary>
        static FentaNex.Collections.Generic.SafeDictionary<string, char> ArrNameToChar;
        /// <summary>
        /// Reverse table, from character to entity text, read only by GetNameFromChar.
        /// </summary>
        static FentaNex.Collections.Generic.SafeDictionary<char, string> ArrCharToName;

        /// <summary>
        /// The runtime runs this once, before the first use of any static member, so both tables
        /// exist before any lookup reaches them.
        /// </summary>
        static Entities()
        {
            GenerateAll();
        }

        /// <summary>
        /// Private, so no instance can be made; every member used from outside is static.
        /// </summary>
        private Entities()
        {
        }

        /// <summary>
        /// Gets name from character.
        /// Big overhead for single char -  dictionary with all entities is initialized.
        /// Expected usage is for all chars.
        /// </summary>
        public static string GetNameFromChar(char c)
        {
            // The character must equal a code from the list, e.g. (char)60 gives "&lt;" and
            // (char)169 gives "&copy;". Plain ASCII letters and digits have no row in the list.
            return ArrCharToName[c];
        }

        /// <summary>
        /// Converts text to HTML. Numeric html entities are used for all chars above 127.
        /// </summary>
        public static string MakeSecureHTML7Text(string strText)
        {
            // Null in gives null out. An empty string gives an empty string, because the loop body
            // never runs.
            if (strText == null)
                return null;
            // Initial capacity is the input length. The builder grows when references make the
            // output longer, e.g. one 'é' becomes six characters.
            StringBuilder sb = new StringBuilder(strText.Length);
            int nLen = strText.Length;
            for (int i = 0; i < nLen; i++)
            {
                char ch = strText[i];
                // Each UTF-16 unit above 127 becomes its decimal entity, e.g. 'é' (233) gives
                // "&#233;". A surrogate pair gives two separate entities. Characters up to 127 are
                // copied as they are.
                if (ch > (char)127)
                {
                    sb.Append("&#");
                    sb.Append((int)ch);
                    sb.Append(";");
                }
                else
                    sb.Append(ch);
            }
            // The 7-bit conversion is finished before the replacement below, which adds only ASCII
            // characters.
            string strRev = sb.ToString();
            // A line that starts with '.' gets a space before the dot, e.g. "a\n.b" becomes "a\n
            // .b". A dot at the very start of the text has no '\n' in front of it and is left as
            // it is.
            strRev = strRev.Replace("\n.", "\n .");
            return strRev;
        }

        /// <summary>
        /// Gets character for name or code. Name may be eg. &amp;amp; or &amp;#85;.
        /// </summary>
        /// <param name="strName">Name of syimbol or code.</param>
        /// <returns>The symbol.</returns>
        public static char GetCharFromName(string strName)
        {
            // The lookup uses the whole string, so "&amp;" matches a row but "amp" does not. The
            // result is boxed into object and unboxed back to char on the lines below.
            object objChar = ArrNameToChar[strName];
            // A '\0' result is treated as "not in the table" and sends control to the numeric
            // branch.
            if ((char)objChar != '\0')
            {
                return (char)objChar;
            }
            else
            {
                //numeric chars
                if (strName.Length >= 4 && strName[1] == '#')
                {
                    // Input must look like "&#85;". The first two characters and the last one are
                    // dropped, so "&#85;" gives "85" and then 'U'. A length of at least 4 leaves
                    // at least one digit.
                    string strNum = strName.Substring(2, strName.Length - 3);
                    if (ME.Ut.Text.IsPureNumber(strNum))
                    {
                        // The digits are read as decimal and cast to char, e.g. "&#8364;" gives
                        // 8364, the same character as the "&euro;" row.
                        return (char)int.Parse(strNum);
                    }
                }
                // '\0' is the failure value for both the table and the numeric form, so a caller
                // cannot tell it apart from a real NUL character.
                return '\0';
            }
        }

        /// <summary>
        /// One row of the entity list: the full entity text and its character.
        /// </summary>
        class Code
        {
            public string strName;
            public char CodeChar;
            public Code(string strName, int nCode)
            {
                this.strName = strName;
                // Casting the int to char keeps every code in the list unchanged, since all of
                // them are below 65536.
                this.CodeChar = (char)nCode;
            }
        }

        /// <summary>
        /// Builds both tables from arrCodes in one pass. It is called only from the static
        /// constructor.
        /// </summary>
        private static int GenerateAll()
        {
            // Expects the tables to be unset on entry, as they are on that single call.
            Debug.Assert(ArrNameToChar == null && ArrNameToChar == null);
            ArrNameToChar = new FentaNex.Collections.Generic.SafeDictionary<string, char>();
            ArrCharToName = new FentaNex.Collections.Generic.SafeDictionary<char, string>();

            // Names are stored with the leading '&' and the trailing ';', so lookups must use that
            // full form. Two names, "&helip;" and "&hellip;", share 8230.
            Code[] arrCodes =
{
    new Code( "&#27;", 27),
    new Code( "&quot;", 34 ),
    new Code( "&amp;" , 38 ),
    new Code( "&lt;" , 60 ),
    new Code( "&gt;" , 62 ),
    new Code( "&nbsp;" , 160 ),
    new Code( "&iexcl;" , 161 ),
    new Code( "&cent;" , 162 ),
    new Code( "&pound;" , 163 ),
    new Code( "&curren;" , 164 ),
    new Code( "&yen;" , 165 ),
    new Code( "&brvbar;" , 166 ),
    new Code( "&sect;" , 167 ),
    new Code( "&uml;" , 168 ),
    new Code( "&copy;" , 169 ),
    new Code( "&ordf;" , 170 ),
    new Code( "&laquo;" , 171 ),
    new Code( "&not;" , 172 ),
    new Code( "&shy;" , 173 ),
    new Code( "&reg;" , 174 ),
    new Code( "&macr;" , 175 ),
    new Code( "&deg;" , 176 ),
    new Code( "&plusmn;" , 177 ),
    new Code( "&sup2;" , 178 ),
    new Code( "&sup3;" , 179 ),
    new Code( "&acute;" , 180 ),
    new Code( "&micro;" , 181 ),
    new Code( "&para;" , 182 ),
    new Code( "&middot;" , 183 ),
    new Code( "&cedil;" , 184 ),
    new Code( "&sup1;" , 185 ),
    new Code( "&ordm;" , 186 ),
    new Code( "&raquo;" , 187 ),
    new Code( "&frac14;" , 188 ),
    new Code( "&frac12;" , 189 ),
    new Code( "&frac34;" , 190 ),
    new Code( "&iquest;" , 191 ),
    new Code( "&Agrave;" , 192 ),
    new Code( "&Aacute;" , 193 ),
    new Code( "&Acirc;" , 194 ),
    new Code( "&Atilde;" , 195 ),
    new Code( "&Auml;" , 196 ),
    new Code( "&Aring;" , 197 ),
    new Code( "&AElig;" , 198 ),
    new Code( "&Ccedil;" , 199 ),
    new Code( "&Egrave;" , 200 ),
    new Code( "&Eacute;" , 201 ),
    new Code( "&Ecirc;" , 202 ),
    new Code( "&Euml;" , 203 ),
    new Code( "&Igrave;" , 204 ),
    new Code( "&Iacute;" , 205 ),
    new Code( "&Icirc;" , 206 ),
    new Code( "&Iuml;" , 207 ),
    new Code( "&ETH;" , 208 ),
    new Code( "&Ntilde;" , 209 ),
    new Code( "&Ograve;" , 210 ),
    new Code( "&Oacute;" , 211 ),
    new Code( "&Ocirc;" , 212 ),
    new Code( "&Otilde;" , 213 ),
    new Code( "&Ouml;" , 214 ),
    new Code( "&times;" , 215 ),
    new Code( "&Oslash;" , 216 ),
    new Code( "&Ugrave;" , 217 ),
    new Code( "&Uacute;" , 218 ),
    new Code( "&Ucirc;" , 219 ),
    new Code( "&Uuml;" , 220 ),
    new Code( "&Yacute;" , 221 ),
    new Code( "&THORN;" , 222 ),
    new Code( "&szlig;" , 223 ),
    new Code( "&agrave;" , 224 ),
    new Code( "&aacute;" , 225 ),
    new Code( "&acirc;" , 226 ),
    new Code( "&atilde;" , 227 ),
    new Code( "&auml;" , 228 ),
    new Code( "&aring;" , 229 ),
    new Code( "&aelig;" , 230 ),
    new Code( "&ccedil;" , 231 ),
    new Code( "&egrave;" , 232 ),
    new Code( "&eacute;" , 233 ),
    new Code( "&ecirc;" , 234 ),
    new Code( "&euml;" , 235 ),
    new Code( "&igrave;" , 236 ),
    new Code( "&iacute;" , 237 ),
    new Code( "&icirc;" , 238 ),
    new Code( "&iuml;" , 239 ),
    new Code( "&eth;" , 240 ),
    new Code( "&ntilde;" , 241 ),
    new Code( "&ograve;" , 242 ),
    new Code( "&oacute;" , 243 ),
    new Code( "&ocirc;" , 244 ),
    new Code( "&otilde;" , 245 ),
    new Code( "&ouml;" , 246 ),
    new Code( "&divide;" , 247 ),
    new Code( "&oslash;" , 248 ),
    new Code( "&ugrave;" , 249 ),
    new Code( "&uacute;" , 250 ),
    new Code( "&ucirc;" , 251 ),
    new Code( "&uuml;" , 252 ),
    new Code( "&yacute;" , 253 ),
    new Code( "&thorn;" , 254 ),
    new Code( "&yuml;" , 255 ),
    new Code( "&OElig;" , 338 ),
    new Code( "&oelig;" , 339 ),
    new Code( "&Scaron;" , 352 ),
    new Code( "&scaron;" , 353 ),
    new Code( "&Yuml;" , 376 ),
    new Code( "&fnof;" , 402 ),
    new Code( "&circ;" , 710 ),
    new Code( "&tilde;" , 732 ),
    new Code( "&Alpha;" , 913 ),
    new Code( "&Beta;" , 914 ),
    new Code( "&Gamma;" , 915 ),
    new Code( "&Delta;" , 916 ),
    new Code( "&Epsilon;" , 917 ),
    new Code( "&Zeta;" , 918 ),
    new Code( "&Eta;" , 919 ),
    new Code( "&Theta;" , 920 ),
    new Code( "&Iota;" , 921 ),
    new Code( "&Kappa;" , 922 ),
    new Code( "&Lambda;" , 923 ),
    new Code( "&Mu;" , 924 ),
    new Code( "&Nu;" , 925 ),
    new Code( "&Xi;" , 926 ),
    new Code( "&Omicron;" , 927 ),
    new Code( "&Pi;" , 928 ),
    new Code( "&Rho;" , 929 ),
    new Code( "&Sigma;" , 931 ),
    new Code( "&Tau;" , 932 ),
    new Code( "&Upsilon;" , 933 ),
    new Code( "&Phi;" , 934 ),
    new Code( "&Chi;" , 935 ),
    new Code( "&Psi;" , 936 ),
    new Code( "&Omega;" , 937 ),
    new Code( "&alpha;" , 945 ),
    new Code( "&beta;" , 946 ),
    new Code( "&gamma;" , 947 ),
    new Code( "&delta;" , 948 ),
    new Code( "&epsilon;" , 949 ),
    new Code( "&zeta;" , 950 ),
    new Code( "&eta;" , 951 ),
    new Code( "&theta;" , 952 ),
    new Code( "&iota;" , 953 ),
    new Code( "&kappa;" , 954 ),
    new Code( "&lambda;" , 955 ),
    new Code( "&mu;" , 956 ),
    new Code( "&nu;" , 957 ),
    new Code( "&xi;" , 958 ),
    new Code( "&omicron;" , 959 ),
    new Code( "&pi;" , 960 ),
    new Code( "&rho;" , 961 ),
    new Code( "&sigmaf;" , 962 ),
    new Code( "&sigma;" , 963 ),
    new Code( "&tau;" , 964 ),
    new Code( "&upsilon;" , 965 ),
    new Code( "&phi;" , 966 ),
    new Code( "&chi;" , 967 ),
    new Code( "&psi;" , 968 ),
    new Code( "&omega;" , 969 ),
    new Code( "&thetasym;" , 977 ),
    new Code( "&upsih;" , 978 ),
    new Code( "&piv;" , 982 ),
    new Code( "&ensp;" , 8194 ),
    new Code( "&emsp;" , 8195 ),
    new Code( "&thinsp;" , 8201 ),
    new Code( "&zwnj;" , 8204 ),
    new Code( "&zwj;" , 8205 ),
    new Code( "&lrm;" , 8206 ),
    new Code( "&rlm;" , 8207 ),
    new Code( "&ndash;" , 8211 ),
    new Code( "&mdash;" , 8212 ),
    new Code( "&lsquo;" , 8216 ),
    new Code( "&rsquo;" , 8217 ),
    new Code( "&sbquo;" , 8218 ),
    new Code( "&ldquo;" , 8220 ),
    new Code( "&rdquo;" , 8221 ),
    new Code( "&bdquo;" , 8222 ),
    new Code( "&dagger;" , 8224 ),
    new Code( "&Dagger;" , 8225 ),
    new Code( "&bull;" , 8226 ),
    new Code( "&helip;" , 8230 ),
    new Code( "&hellip;" , 8230 ),
    new Code( "&permil;" , 8240 ),
    new Code( "&prime;" , 8242 ),
    new Code( "&Prime;" , 8243 ),
    new Code( "&lsaquo;" , 8249 ),
    new Code( "&rsaquo;" , 8250 ),
    new Code( "&oline;" , 8254 ),
    new Code( "&frasl;" , 8260 ),
    new Code( "&euro;" , 8364 ),
    new Code( "&image;" , 8465 ),
    new Code( "&weierp;" , 8472 ),
    new Code( "&real;" , 8476 ),
    new Code( "&trade;" , 8482 ),
    new Code( "&alefsym;" , 8501 ),
    new Code( "&larr;" , 8592 ),
    new Code( "&uarr;" , 8593 ),
    new Code( "&rarr;" , 8594 ),
    new Code( "&darr;" , 8595 ),
    new Code( "&harr;" , 8596 ),
    new Code( "&crarr;" , 8629 ),
    new Code( "&lArr;" , 8656 ),
    new Code( "&uArr;" , 8657 ),
    new Code( "&rArr;" , 8658 ),
    new Code( "&dArr;" , 8659 ),
    new Code( "&hArr;" , 8660 ),
    new Code( "&forall;" , 8704 ),
    new Code( "&part;" , 8706 ),
    new Code( "&exist;" , 8707 ),
    new Code( "&empty;" , 8709 ),
    new Code( "&nabla;" , 8711 ),
    new Code( "&isin;" , 8712 ),
    new Code( "&notin;" , 8713 ),
    new Code( "&ni;" , 8715 ),
    new Code( "&prod;" , 8719 ),
    new Code( "&sum;" , 8721 ),
    new Code( "&minus;" , 8722 ),
    new Code( "&lowast;" , 8727 ),
    new Code( "&radic;" , 8730 ),
    new Code( "&prop;" , 8733 ),
    new Code( "&infin;" , 8734 ),
    new Code( "&ang;" , 8736 ),
    new Code( "&and;" , 8743 ),
    new Code( "&or;" , 8744 ),
    new Code( "&cap;" , 8745 ),
    new Code( "&cup;" , 8746 ),
    new Code( "&int;" , 8747 ),
    new Code( "&there4;" , 8756 ),
    new Code( "&sim;" , 8764 ),
    new Code( "&cong;" , 8773 ),
    new Code( "&asymp;" , 8776 ),
    new Code( "&ne;" , 8800 ),
    new Code( "&equiv;" , 8801 ),
    new Code( "&le;" , 8804 ),
    new Code( "&ge;" , 8805 ),
    new Code( "&sub;" , 8834 ),
    new Code( "&sup;" , 8835 ),
    new Code( "&nsub;" , 8836 ),
    new Code( "&sube;" , 8838 ),
    new Code( "&supe;" , 8839 ),
    new Code( "&oplus;" , 8853 ),
    new Code( "&otimes;" , 8855 ),
    new Code( "&perp;" , 8869 ),
    new Code( "&sdot;" , 8901 ),
    new Code( "&lceil;" , 8968 ),
    new Code( "&rceil;" , 8969 ),
    new Code( "&lfloor;" , 8970 ),
    new Code( "&rfloor;" , 8971 ),
    new Code( "&lang;" , 9001 ),
    new Code( "&rang;" , 9002 ),
    new Code( "&loz;" , 9674 ),
    new Code( "&spades;" , 9824 ),
    new Code( "&clubs;" , 9827 ),
    new Code( "&hearts;" , 9829 ),
    new Code( "&diams;" , 9830 )
};
            // Rows are processed in table order, so for the shared character 8230 the
            // reverse-table assignment of "&hellip;" comes after that of "&helip;".
            foreach (Code code in arrCodes)
            {
                // Each name occurs once in the list, so each row adds a new key. Both spellings
                // for 8230 become separate keys, so both decode to the same character.
                ArrNameToChar.Add(code.strName, code.CodeChar);
                // The indexer is used here rather than Add, because one character can have more
                // than one name in the list.
                ArrCharToName[code.CodeChar] = code.strName;
            }
            return 1;
        }
    }
}
