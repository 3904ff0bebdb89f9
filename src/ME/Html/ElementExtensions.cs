/*
 * Lazily filters a sequence of atoms to those typed as elements, yielding each cast to Element in
 * order.
 */
using System.Collections.Generic;
using FentaNex.FileFormat.Html;

namespace ME.Html
	{
	public static partial class ElementExtensions
		{
		public static IEnumerable<Element> GetElements(this IEnumerable<IAtom> arrAtoms)
			{
			foreach (var atom in arrAtoms)
				if (atom.Typ == AtomTyp.TypElement)
					yield return atom as Element;
			}
		}
	}
