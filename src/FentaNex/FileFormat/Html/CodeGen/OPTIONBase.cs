/*
 * Abstract base for OPTION and OPTGROUP that forwards only the ID to ElemBaseComposed.
 */
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public abstract class OPTIONBase : ElemBaseComposed
	{
		public OPTIONBase(String strID) : base(strID)
		{
		}
	}
}
