/*
 * Abstract base shared by STYLE and META_Robots; it adds only a protected parameterless
 * constructor.
 */
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public abstract class ElemBaseForHead : ElemBase
	{
		protected ElemBaseForHead() { }
	}
}
