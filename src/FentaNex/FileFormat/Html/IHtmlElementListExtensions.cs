/*
 * Applies element-level operations to sequences of MSHTML elements, such as normalizing,
 * collecting descendants, filtering, ordering, selecting and setting attributes in bulk. Element
 * identity throughout is sourceIndex, the element's ordinal position in the document. It serves as
 * the key for deduplicating sets and counters and as the sort key. Most methods delegate each
 * element to a single-element extension and merge the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mshtml;
using System.Diagnostics;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html
{
    public static class IHtmlElementListExtensions
    {


        public static void NormalizeKidsAfterEdit(this IEnumerable<IHTMLElement> arrElems)
        {
            foreach (var elem in arrElems)
            {
                elem.NormalizeKidsAfterEdit();
            }
        }



        public static IHTMLElement[] GetContentEditableContainers(this IEnumerable<IHTMLElement> arrElems)
        {
            // Elements that share a container contribute it once, and elements without one are
            // dropped, so the result can be shorter than the input or empty.
            var arrCont = arrElems.Select(a => a.GetEditableContainer()).Where(a => a != null)
                .Distinct();
            return arrCont.ToArray();
        }



        public static IHTMLElement[] AllKidsAndSelf(this IEnumerable<IHTMLElement> arrElems)
        {
            // The set is keyed by sourceIndex, so a descendant reached from two overlapping inputs
            // is stored once.
            var arrKids = new Collections.Generic.Mnozina<IHTMLElement>(a => a.sourceIndex);
            foreach (var elem in arrElems)
            {
                var arrKid = elem.AllKidsAndSelf();
                arrKids.AddRange(arrKid);
            }
            return arrKids.ToArray();
        }



        public static IEnumerable<IHTMLElement> FilterOutInnerElements(this IEnumerable<IHTMLElement> arrElems)
        {
            // The list is materialized because it is scanned once for every element, which makes
            // the check quadratic. An element is skipped when IsChildOf holds against any element
            // of the list.
            List<IHTMLElement> listSrc = arrElems.ToList();
            foreach (IHTMLElement elem in listSrc)
            {
                if (!listSrc.Any(a => elem.IsChildOf(a)))
                    yield return elem;
            }
        }



        public static IEnumerable<IHTMLElement> GetElementsAndTheirChildren(this IEnumerable<IHTMLElement> arrElems)
        {
            // Unlike AllKidsAndSelf, results stream lazily in input order, and each sourceIndex is
            // yielded only the first time it is seen.
            var mnozUsedSourceIndex = new Collections.Generic.Mnozina<int>();
            foreach (IHTMLElement elem in arrElems)
            {
                foreach (IHTMLElement kid in elem.AllKidsAndSelf())
                {
                    if (!mnozUsedSourceIndex.Contains(kid.sourceIndex))
                    {
                        mnozUsedSourceIndex.Add(kid.sourceIndex);
                        yield return kid;
                    }
                }
            }
        }




        /// <summary>
        /// Writes only to debug output, and each element is labelled with its zero-based position,
        /// such as "[0]" or "[1]".
        /// </summary>
        public static void Dump(this IEnumerable<IHTMLElement> arrElems, string strMessage)
        {
            Debug.WriteLine("");
            Debug.WriteLine("*** DUMP BEGIN IEnumerable<IHTMLElement> " + strMessage + " ***");
            {
                int n = 0;
                foreach (var elem in arrElems)
                {
                    elem.Dump("[" + n.ToString() + "]");
                    ++n;
                }
            }
            Debug.WriteLine("*** DUMP END IEnumerable<IHTMLElement> " + strMessage + " ***");
            Debug.WriteLine("");
        }



        public static void SetSelectionAround(this IEnumerable<IHTMLElement> arrElems)
        {
            // The selection runs from just before the first element to just after the last, so the
            // sequence should be in document order. The sequence is enumerated twice, and when it
            // is empty nothing happens.
            var elemFirst = arrElems.FirstOrDefault();
            var elemLast = arrElems.LastOrDefault();

            if (elemFirst != null && elemLast != null)
            {
                IMarkupPointer2 pStart = elemFirst.CreateMarkupPointerBeforeBegin();
                IMarkupPointer2 pEnd = elemLast.CreateMarkupPointerAfterEnd();
                pStart.SelectTo(pEnd);
            }
        }


        public static IHTMLElement CommonParent(this IEnumerable<IHTMLElement> arrElems)
        {
            // Counts how many inputs have each element among their self-and-ancestors. Among the
            // elements with the highest count, the largest sourceIndex, which is the deepest
            // shared one, is returned. For example, two TDs in one row give TR, TBODY, TABLE and
            // BODY a count of 2, and TR wins.
            Collections.Generic.MultiCounter<IHTMLElement> mCounter = new Collections.Generic.MultiCounter<IHTMLElement>(a => a.sourceIndex);
            foreach (IHTMLElement elem in arrElems)
            {
                mCounter.Inc(elem.GetSelfAndAncestors());
            }

            if (mCounter.Count == 0)
                return null;

            int nMax = mCounter.Values.Max();

            IEnumerable<IHTMLElement> arrParents = mCounter.Pairs
                .Where(a => a.Value == nMax)
                .Select(a => a.Key)
                .GetSortDesc(a => a.sourceIndex);
            
            return arrParents.FirstOrDefault();
        }


        public static IEnumerable<IHTMLElement> TextNodeContainers(this IEnumerable<IHTMLElement> arrElems)
        {
            foreach (var elem in arrElems)
            {
                // Each element's containers are materialized before any of them is yielded.
                var arrCont = elem.TextNodeContainers().ToArray();
                foreach (var cont in arrCont)
                    yield return cont;
            }
        }


        public static bool ContainText(this IEnumerable<IHTMLElement> arrElems)
        {
            // Enumeration stops at the first element that reports text.
            return arrElems.FirstOrDefault(a => a.ContainsSomeText()) != null;
        }



        public static IEnumerable<IHTMLElement> ElementsToEdit(this IHTMLElement elem)
        {
            // A row stands for its TD children only, so TH cells are left out.
            if (elem.IsTagName("TR"))
                return elem.Children().Where(el => el.IsTagName("TD"));
            else
                return new IHTMLElement[] { elem };
        }




        public static IEnumerable<IHTMLElement> UniqueSorted(this IEnumerable<IHTMLElement> arrElems)
        {
            // The result is in document order, and repeated sourceIndex values appear once.
            return arrElems.GetSortAscUnique(a => a.sourceIndex);
        }




        public static void SetID(this IEnumerable<IHTMLElement> arrList, string strID)
        {
            arrList.ForEach(a => a.id = strID);
        }

        public static void SetName(this IEnumerable<IHTMLElement> arrList, string strName)
        {
            arrList.ForEach(a => a.SetName(strName));
        }

        public static void SetValue(this IEnumerable<IHTMLElement> arrList, string strValue)
        {
            arrList.ForEach(a => a.SetValue(strValue));
        }


        public static IEnumerable<IHTMLElement> FilterByTagName(this IEnumerable<IHTMLElement> arrElems, string strTagName)
        {
            return arrElems.Where(a => a.IsTagName(strTagName));
        }


        public static IEnumerable<IHTMLElement> FilterByAttribute(this IEnumerable<IHTMLElement> arrElems, string strAttrName, string strAttrValue)
        {
            return arrElems.Where(a => a.GetAttribute(strAttrName).EqualsNoCase(strAttrValue));
        }

        public static IEnumerable<IHTMLElement> FilterByAttributes(this IEnumerable<IHTMLElement> arrElems, string strAttrName, string[] arrAttrValues)
        {
            // Both the wanted values and each element's attribute are lowercased, so matching
            // ignores case.
            var arrValues = new Collections.Generic.Mnozina<string>(arrAttrValues.Select(a => a.ToLower()));
            return arrElems.Where(a => arrValues.Contains(a.GetAttribute(strAttrName).ToLower()));
        }

        public static void SetMultiAttribute(this IEnumerable<IHTMLElement> arrElems, string strAttrName, string strAttrValue)
        {
            foreach (var elem in arrElems)
                elem.SetAttribute(strAttrName, strAttrValue);
        }

        public static string GetMultiAttribute(this IEnumerable<IHTMLElement> arrElems, string strAttrName)
        {
            // A value is returned only when all elements agree. For example, "left" and "left"
            // give "left", while "left" and "right", or no elements at all, give null.
            var arrValues = new Collections.Generic.Mnozina<string>(arrElems.Select(a => a.GetAttribute(strAttrName)));
            return (arrValues.Count == 1 ? arrValues.FirstOrDefault() : null);
        }



    }
}
