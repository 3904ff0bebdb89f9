/*
 * Collects the rules that target one tag name and resolves a property for an element across them.
 * GetAttribute asks each rule in insertion order and keeps the value of the heaviest matching
 * rule. A later rule replaces the value only if it is strictly heavier, so the first of several
 * equal-weight rules wins. For the shorthand border types, a matching rule that lacks the
 * shorthand but sets any of its side-specific forms stops the search, returning null with
 * bNullEnforced set.
 */
using System.Diagnostics;
using System.Collections.Generic;

using FentaNex.Sys;

namespace FentaNex.FileFormat.Html
{
	[DebuggerDisplay( "{DebugText}" )]
	public class CssTagRuleGroup
	{
		private string? TagName { get; }

		public List<CssRule> ListRules { get; } = new List<CssRule>();

		public CssTagRuleGroup( string? strTagName )
		{
			TagName = strTagName;
		}

		private string? DebugText
		{
			get
			{
				if( TagName.IsNotEmptyTrim() ) return TagName;
				return GetType().FullName;
			}
		}

		public void AddRule( CssRule? rule )
		{
			ListRules.Add( rule );
		}

		public string? GetAttribute( mshtml.IHTMLElement? elem, ECssPropertyType type, out CssRuleWeight? ruleWeightBest, out bool bNullEnforced )
		{
			string? value = null;
			ruleWeightBest = null;
			bNullEnforced = false;

			foreach( CssRule rule in ListRules )
			{
				string? strValueForCurrentRule = rule.GetAttribute( elem, type );

				// Example: querying BorderWidth where a matching rule sets only BorderLeftWidth
				// returns null with bNullEnforced true, even if an earlier rule had already
				// supplied BorderWidth.
				if( strValueForCurrentRule == null && IsGroupedType( type ) )
				{
					ECssPropertyType[] groupedTypes = GetGroupTypes( type );

					foreach( ECssPropertyType typeGrouped in groupedTypes )
					{
						strValueForCurrentRule = rule.GetAttribute( elem, typeGrouped );

						if( strValueForCurrentRule != null )
						{
							bNullEnforced = true;
							return null;
						}
					}
				}

				if( strValueForCurrentRule != null )
				{
					CssRuleWeight? cssRuleWeight = rule.RuleWeight;

					if( value != null )
					{
						if( cssRuleWeight.IsGreaterThan( ruleWeightBest ) )
						{
							value = strValueForCurrentRule;
							ruleWeightBest = cssRuleWeight;
						}
					}
					else
					{
						value = strValueForCurrentRule;
						ruleWeightBest = cssRuleWeight;
					}
				}
			}

			return value;
		}

		/// <summary>
		/// These four cases must agree with GetGroupTypes, which has side lists for exactly these
		/// types.
		/// </summary>
		public static bool IsGroupedType( ECssPropertyType type )
		{
			switch( type )
			{
				case ECssPropertyType.Border:
				case ECssPropertyType.BorderWidth:
				case ECssPropertyType.BorderColor:
				case ECssPropertyType.BorderStyle:
					return true;
			}
			return false;
		}

		public static ECssPropertyType[] GetGroupTypes( ECssPropertyType type )
		{
			switch( type )
			{
				case ECssPropertyType.Border:
					return new ECssPropertyType[] {
						ECssPropertyType.BorderBottom,
						ECssPropertyType.BorderLeft,
						ECssPropertyType.BorderRight,
						ECssPropertyType.BorderTop
					};

				case ECssPropertyType.BorderWidth:
					return new ECssPropertyType[] {
						ECssPropertyType.BorderBottomWidth,
						ECssPropertyType.BorderLeftWidth,
						ECssPropertyType.BorderRightWidth,
						ECssPropertyType.BorderTopWidth
					};

				case ECssPropertyType.BorderColor:
					return new ECssPropertyType[] {
						ECssPropertyType.BorderBottomColor,
						ECssPropertyType.BorderLeftColor,
						ECssPropertyType.BorderRightColor,
						ECssPropertyType.BorderTopColor
					};

				case ECssPropertyType.BorderStyle:
					return new ECssPropertyType[] {
						ECssPropertyType.BorderBottomStyle,
						ECssPropertyType.BorderLeftStyle,
						ECssPropertyType.BorderRightStyle,
						ECssPropertyType.BorderTopStyle
					};
			}
			// Any other type gets an empty array, so a loop over the result does nothing.
			return new ECssPropertyType[ 0 ];
		}
	}
}
