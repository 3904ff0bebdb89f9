/*
 * Parses one selector into a chain of compound descriptors and tests MSHTML elements against it.
 * Initialize splits off the rightmost compound and reads its tag, class or id. It then recursively
 * builds PrevDescriptor from the text to the left, along with the combinator that links them.
 * FitsToSelector tests this compound, then checks the parent for '>' or any ancestor for a space
 * against PrevDescriptor. ComputeWeight derives a CssRuleWeight only from this compound's id,
 * class and tag.
 */
using System;
using System.Diagnostics;

using mshtml;

using FentaNex.Sys;

namespace FentaNex.FileFormat.Html
{
	public class CssTypeDescriptor
	{
		private string? ClassName { get; set; }
		private string? ID { get; set; }
		private string? SpecialA { get; set; }

		private CssTypeDescriptor? PrevDescriptor{ get; set; }
		private EPrevType PrevType { get; set; }

		public string? TagName { get; set; }

		public CssTypeDescriptor()
		{
			PrevDescriptor = null;
			PrevType = EPrevType.None;
		}

		private enum EPrevType
		{
			None = 0,
			Parent = 1,
			Ancestor = 2,
			PreviousSyblink = 3
		}

		public void Initialize( string? strSelector )
		{
			PrevType = SplitSelector( strSelector, out string? strParentSel, out string? strThisSel );
			AnalyzeSelector( strThisSel );

			if( strParentSel.IsNotEmpty() )
			{
				PrevDescriptor = new CssTypeDescriptor();
				PrevDescriptor.Initialize( strParentSel );
			}
			else
			{
				PrevDescriptor = null;
			}
		}

		/// <summary>
		/// Case-insensitive whole-word search in a space-separated list: "item" matches in "big
		/// item" but not in "items", because the match must be bounded by a space or the end of the
		/// string.
		/// </summary>
		public bool IsWordInSentenceNoCase( string? strWord, string? strSentence )
		{
			if( strSentence.IsEmpty() ) return false;

			int nStart = 0;

			while( nStart < strSentence.Length )
			{
				nStart = strSentence.IndexOfNoCase( strWord, nStart );
				if( nStart < 0 ) return false;

				if( nStart == 0 || strSentence[ nStart - 1 ] == ' ' )
				{
					if( nStart + strWord.Length >= strSentence.Length || strSentence[ nStart + strWord.Length ] == ' ' ) return true;
				}

				nStart++;
			}

			return false;
		}

		public bool FitsToSelector( mshtml.IHTMLElement elem )
		{
			// A rule for an a pseudo-class (SpecialA set) never matches any element.
			if( SpecialA != null ) return false;

			if( TagName != null )
			{
				if( TagName != "*" ) if( elem.tagName.EqualsNoCase( TagName ) == false ) return false;
			}
			if( ClassName != null ) if( IsWordInSentenceNoCase( ClassName, elem.className ) == false ) return false;
			if( ID != null ) if( elem.id.EqualsNoCase( ID ) == false ) return false;

			if( PrevDescriptor != null )
			{
				switch( PrevType )
				{
					case EPrevType.Parent:
						// The root element has no parent, so it cannot match a parent combinator.
						if( elem.parentElement == null ) return false;
						return PrevDescriptor.FitsToSelector( elem.parentElement );

					// A descendant combinator succeeds if any ancestor, starting with the parent,
					// matches the previous compound, so "div a" matches an a nested at any depth
					// under a div.
					case EPrevType.Ancestor:
						elem = elem.parentElement;
						for( ; elem != null; elem = elem.parentElement )
						{
							if( PrevDescriptor.FitsToSelector( elem ) ) return true;
						}
						return false;

					case EPrevType.PreviousSyblink:
						Debug.Assert( false, "Not implemented yet" );
						break;
				}
			}

			return true;
		}

		// Procedura vrací váhu pravidla.
		// Ta se používá při kolizi několika pravidel pro jeden tag. V takovém případě
		// se prosazuje pravidlo s vyšší váhou. Pokud jsou váhy stejné pak se
		// nastavová hodnota z prvního pravidla
		//
		// Váha pravidla se neskládá z váhy selektoru.
		// 
		// #header { ... } <-- nižší priorita
		// div#header { ... } <-- vyšší priorita
		// .header { ... } <-- nižší priorita
		// div.header { ... } <-- vyšší priorita

		public CssRuleWeight ComputeWeight()
		{
			// Index 0 stays 0, and indices 1 to 3 flag id, class and tag. So "div#header" gives
			// [0,1,0,1] and outranks "#header" at [0,1,0,0], and any id outranks a class or tag
			// alone.
			CssRuleWeight weight = new CssRuleWeight();

			weight.ArrWeight[ 0 ] = 0;
			if( ID != null ) weight.ArrWeight[ 1 ] = 1;
			else weight.ArrWeight[ 1 ] = 0;

			if( ClassName != null ) weight.ArrWeight[ 2 ] = 1;
			else weight.ArrWeight[ 2 ] = 0;

			if( TagName == null || TagName == "*" ) weight.ArrWeight[ 3 ] = 0;
			else weight.ArrWeight[ 3 ] = 1;

			return weight;
		}

		private static EPrevType SplitSelector( string strSelector, out string? strParentSel, out string? strThisSel )
		{
			strSelector = strSelector.Trim();

			// The last combinator character marks off the rightmost compound. The loop then steps
			// back over further combinator characters, and '>' or '+' replaces a space-derived
			// Ancestor, so "ul > li" gives parent "ul", type Parent and this "li".
			int nIndex = strSelector.LastIndexOfAny( new char[] { ' ', '+', '>' } );

			if( nIndex < 0 )
			{
				strParentSel = null;
				strThisSel = strSelector;
				return EPrevType.None;    // Single selector, for instance b { }
			}

			strThisSel = strSelector.Substring( nIndex + 1 );
			EPrevType iPrevType = GetPrevType( strSelector[ nIndex ] );
			nIndex--;

			while( nIndex >= 0 )
			{
				EPrevType pType = GetPrevType( strSelector[ nIndex ] );
				if( pType == EPrevType.None )
				{
					break;
				}

				if( iPrevType == EPrevType.Ancestor ) iPrevType = pType;

				nIndex--;
			}

			// If only combinators precede the last compound, as in "> li", there is no parent and
			// the type falls back to None.
			if( nIndex >= 0 )
			{
				strParentSel = strSelector.Substring( 0, nIndex + 1 );
				return iPrevType;
			}
			else
			{
				strParentSel = null;
				return EPrevType.None;
			}
		}

		private bool IsSpecChar( char c )
		{
			switch( c )
			{
				case ' ':
				case '#':
				case '.':
				case ':':
				case '[':
				case ']':
					return true;
			}
			return false;
		}

		private void AnalyzeSelector( string strSelector )
		{
			int nStart;
			int nEnd;

			TagName = null;
			ClassName = null;
			ID = null;

			strSelector = strSelector.TrimSafe();
			if( FentaNex.Sys.String_Extensions.IsEmpty( strSelector ) ) return;

			// Test na jestli je selektor specifován jmenným identifikátorem tagu nebo jenom # nebo .
			// předpokládáme zde  "* { ... }" nebo "table { ... }" nebo "#header { ... }"  ".item { ... }"
			nStart = 0;
			// This "*" leaves weight index 3 at zero, and CssSheetsHolder files the rule under the
			// "*" group.
			if( IsSpecChar( strSelector[ 0 ] ) )
			{
				TagName = "*";
			}
			else
			{
				for( ; nStart < strSelector.Length; nStart++ )
				{
					if( IsSpecChar( strSelector[ nStart ] ) )
					{
						break;
					}
				}

				TagName = strSelector.Substring( 0, nStart );
			}

			// Jsme na konci - tzn je tu jen samotný selector - tzn někdo chce vystopovat všechny
			//                    elementy dané třídy
			if( nStart >= strSelector.Length ) return;

			// Only the first qualifier after the tag is read: "div.a#b" records class "a" and
			// ignores "#b", and brackets record nothing.
			switch( strSelector[ nStart ] )
			{
				case '.':
					nStart = nEnd = nStart + 1;
					for( ; nEnd < strSelector.Length; nEnd++ )
					{
						if( IsSpecChar( strSelector[ nEnd ] ) )
						{
							break;
						}
					}
					ClassName = strSelector.Substring( nStart, nEnd - nStart );
					break;

				case '#':
					nStart = nEnd = nStart + 1;
					for( ; nEnd < strSelector.Length; nEnd++ )
					{
						if( IsSpecChar( strSelector[ nEnd ] ) )
						{
							break;
						}
					}
					ID = strSelector.Substring( nStart, nEnd - nStart );
					break;

				case ':':
					if( TagName.EqualsNoCase( "A" ) )
					{
						string strSpec = strSelector.Substring( nStart + 1 );
						strSpec = strSpec.ToLowerSafe();
						switch( strSpec )
						{
							case "hover":
							case "active":
							case "focus":
							case "link":
							case "visited":
								// All five pseudo-classes store the same marker, because only its
								// being non-null matters to FitsToSelector.
								SpecialA = "hover";
								break;
						}
					}
					break;
			}
		}

		private static EPrevType GetPrevType( char c )
		{
			switch( c )
			{
				case ' ':
					return EPrevType.Ancestor;

				case '>':
					return EPrevType.Parent;

				case '+':
					return EPrevType.PreviousSyblink;
			}
			return EPrevType.None;
		}
	}
}
