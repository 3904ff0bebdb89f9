/*
 * Builds, once per document, an index of the CSS rules in all stylesheets, grouped by the tag name
 * each rule's rightmost compound targets. Rules starting with #, . or * are grouped under "*".
 * Initialize first merges rules with identical selector text into one CssRule, then sorts them
 * into CssTagRuleGroup buckets. Uninitialize clears the index so that the next Initialize rebuilds
 * it. GetAttributeForElement queries the bucket for the element's tag and the "*" bucket, and
 * chooses between their answers by rule weight.
 */
using FentaNex.Sys;
using FentaNex.Collections.Generic;

using mshtml;

namespace FentaNex.FileFormat.Html
{
	public class CssSheetsHolder
	{
		private SafeDictionary<string, CssTagRuleGroup> DictCssRules { get; }

		private bool Initialized { get; set; }

		public CssSheetsHolder( )
		{
			DictCssRules = new SafeDictionary<string, CssTagRuleGroup>();
		}

		public void Uninitialize()
		{
			DictCssRules.Clear();
			Initialized = false;
		}

		public void Initialize( IHTMLDocument2 doc )
		{
			if( Initialized ) return;

			SafeDictionary<string, CssRule> dictCssRuleCollection = new SafeDictionary<string, CssRule>();
			foreach( IHTMLStyleSheet sSheet in doc.styleSheets )
			{
				for( int r = 0; r < sSheet.rules.length; r++ )
				{
					IHTMLStyleSheetRule sSheetRule = sSheet.rules.item( r );
					string? strSelector = sSheetRule.selectorText;

					if( strSelector.IsEmpty() )	continue;

					// Rules repeated with the same selector, even across sheets, accumulate in one
					// CssRule, so later declarations update the same CssRuleData.
					CssRule? cssRuleNew = dictCssRuleCollection[ strSelector ];
					if( cssRuleNew == null )
					{
						cssRuleNew = new CssRule();
						dictCssRuleCollection.Add( strSelector, cssRuleNew );
					}

					cssRuleNew.Update( strSelector, sSheetRule.style );
				}
			}

			DictCssRules.Clear();
			foreach( var kv in dictCssRuleCollection )
			{
				var cssRule = kv.Value;
				var strTagName = cssRule.TagName;

				if( strTagName.IsEmpty() )	continue;

				CssTagRuleGroup? cssTagRuleGroup = DictCssRules[ strTagName ];
				if( cssTagRuleGroup == null )
				{
					cssTagRuleGroup = new CssTagRuleGroup( strTagName );
					DictCssRules.Add( strTagName, cssTagRuleGroup );
				}

				cssTagRuleGroup.AddRule( cssRule );
			}

			Initialized = true;
		}

		public string? GetAttributeForElement( IHTMLElement elem, ECssPropertyType type, out bool bNullEnforced )
		{
			var strTag = elem.tagName;

			CssTagRuleGroup? cssTagRuleGroup = DictCssRules[ strTag ];
			string? strValueForTag = null;
			CssRuleWeight? cssRuleWeightForTag = null;
			bool bNullEnforce = false;

			bNullEnforced = false;

			if( cssTagRuleGroup != null )
			{
				strValueForTag = cssTagRuleGroup.GetAttribute( elem, type, out cssRuleWeightForTag, out bool bNullEnf );
			}

			cssTagRuleGroup = DictCssRules[ "*" ];
			string? strValueForGlobal = null;
			CssRuleWeight? cssRuleWeightForGlobal = null;

			if( cssTagRuleGroup != null )
			{
				strValueForGlobal = cssTagRuleGroup.GetAttribute( elem, type, out cssRuleWeightForGlobal, out bNullEnforce );
			}

			// Only the "*" group's enforcement flag is consulted here; when it is set, the lookup
			// returns null with bNullEnforced true, whatever the tag group found.
			if( bNullEnforce )
			{
				bNullEnforced = true;
				return null;
			}

			if( strValueForTag == null ) return strValueForGlobal;
			if( strValueForGlobal == null ) return strValueForTag;

			// With equal weights the "*" value is returned, because IsGreaterThan is false for
			// ties.
			if( cssRuleWeightForTag.IsGreaterThan( cssRuleWeightForGlobal ) )
			{
				return strValueForTag;
			}

			return strValueForGlobal;
		}
	}
}
