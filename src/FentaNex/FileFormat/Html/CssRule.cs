/*
 * Represents one CSS rule keyed by its selector text. The first Update parses the selector into a
 * CssTypeDescriptor and fixes the rule's weight. Every Update, including later ones for the same
 * selector, merges declarations into CssRuleData. GetAttribute answers a property query only when
 * the descriptor matches the element, and returns null otherwise. The static GetTagName helper
 * splits a selector list on spaces and reads the tag name of its last simple selector, giving "*"
 * when that selector starts with #, . or *.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using mshtml;

namespace FentaNex.FileFormat.Html
{
	public class CssRule
	{
		private CssRuleData? StyleData { get; set; }
		private string? Selector { get; set; }
		private CssTypeDescriptor? Descriptor { get; set; }

		public string? TagName
		{
			get => Descriptor?.TagName;
		}

		public CssRuleWeight? RuleWeight { get; set; }

		public CssRule()
		{
			StyleData = new CssRuleData();
			RuleWeight = new CssRuleWeight();
			Descriptor = new CssTypeDescriptor();
		}

		public void Update( string strSelector, IHTMLRuleStyle ruleStyle )
		{
			// Only the first call parses a selector; on later calls the stored descriptor and
			// weight stay as they are, and only the style data changes.
			if( Selector == null )
			{
				Selector = strSelector;

				Descriptor.Initialize( strSelector );

				RuleWeight = Descriptor.ComputeWeight();
			}

			StyleData.Update( ruleStyle );
		}

		public string? GetAttribute( mshtml.IHTMLElement elem, ECssPropertyType type )
		{
			if( FitsToSelector( elem ) ) return StyleData.GetAttribute( type );

			return null;
		}

		private bool FitsToSelector( IHTMLElement elem )
		{
			return Descriptor.FitsToSelector( elem );
		}

		private static void GetAllSelectors( string strSelectors, List<string> arrSelectors )
		{
			arrSelectors.Clear();
			int nStart = 0;
			int nLen = strSelectors.Length;

			while( nStart < nLen )
			{
				// Spaces separate simple selectors, and a '+' or '>' ends parsing with what was
				// found so far, so "ul li > a" yields ["ul","li"].
				switch( strSelectors[ nStart ] )
				{
					case ' ':
						nStart++;
						break;

					case '+':
					case '>':
						Debug.Assert( false, "Příliš složitý CSS" );
						return;

					default:
						int nEnd = nStart;
						while( nEnd < nLen )
						{
							char ch = strSelectors[ nEnd ];
							if( ch == ' ' || ch == '>' || ch == '+' ) break;

							nEnd++;
						}

						string strSelector = strSelectors.Substring( nStart, nEnd - nStart );
						arrSelectors.Add( strSelector );

						nStart = nEnd;
						break;
				}
			}
		}

		public static string? GetTagName( string strSelectors )
		{
			var strSel1 = strSelectors.TrimStart();
			var strSel2 = strSel1.TrimEnd();

			List<string> arrSelectors = new List<string>();
			GetAllSelectors( strSel2, arrSelectors );

			Debug.Assert( arrSelectors.Count > 0 );

			string strLastSelector = arrSelectors[ arrSelectors.Count - 1 ];

			return GetTagNameFromSingleSelector( strLastSelector );
		}

		private static string? GetTagNameFromSingleSelector( string strSelector )
		{
			int nStart = 0;
			int nLen = strSelector.Length;
			char ch = strSelector[ 0 ];

			if( ch == '#' || ch == '.' || ch == '*' ) return "*";

			Debug.Assert( char.IsLetter( ch ) );

			// Keeps the leading run of letters and digits, so "div.item" gives "div" and
			// "h1:hover" gives "h1".
			while( nStart < nLen )
			{
				ch = strSelector[ nStart ];
				if( char.IsLetterOrDigit( ch ) == false ) break;

				nStart++;
			}

			return strSelector.Substring( 0, nStart );
		}
	}
}
