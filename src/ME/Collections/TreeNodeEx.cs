/*
 * Builds a tree of named nodes, each holding an optional T value and linked both to its children
 * and to its parent. Paths split by a delimiter are added level by level, and any missing
 * intermediate node is created with a default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.Collections
{    
    public class TreeNodeEx<T>
    {
        public string Nazev { get; set; }
        public T Tag { get; set; }

        public TreeNodeEx<T> Parent { get; private set; }
        public List<TreeNodeEx<T>> Kids { get; private set; }

        public TreeNodeEx(string strNazev, TreeNodeEx<T> parent)
        {
            Nazev = strNazev;
            Parent = parent;
            Kids = new List<TreeNodeEx<T>>();
        }

        public TreeNodeEx<T> AddNode(string strNazev, T tag)
        {
            var newNode = new TreeNodeEx<T>(strNazev, this)
            {
                Tag = tag
            };

            Kids.Add(newNode);

            return newNode;
        }

        public TreeNodeEx<T> FindKid(string strName) => Kids.FirstOrDefault(a => a.Nazev == strName);

        /// <summary>
        /// Returns null unless the split gives one or two pieces. With two pieces, the result is
        /// this node's direct child, not the deepest node reached.
        /// </summary>
        public TreeNodeEx<T> AddNode(string strPath, string strDelim, T tag)
        {
            var arr = strPath.SplitByFirstDelim(strDelim);

            switch (arr.Length)
            {
                case 1:          
                    string strNazev1 = arr[0].Trim();
                    TreeNodeEx<T> kidFind1 = FindKid(strNazev1);
                    if (kidFind1 != null)
                    {
                        // A tag still at default marks a placeholder made by a longer path, so it
                        // is filled in. A second non-default value for the same name throws.
                        if (EqualityComparer<T>.Default.Equals(kidFind1.Tag, default(T))) kidFind1.Tag = tag;
                        else throw new Exception("Duplicitní položka stromu: " + strPath);
                        return kidFind1;
                    }
                    return AddNode(strNazev1, tag);

                case 2:
                    string strNazev2 = arr[0].Trim();
                    string strKids2 = arr[1].Trim();

                    TreeNodeEx<T> kidFind2 = FindKid(strNazev2);
                    if (kidFind2 == null) kidFind2 = AddNode(strNazev2, default(T));
                    kidFind2.AddNode(strKids2, strDelim, tag);

                    return kidFind2;
            }

            return null;
        }
    }
}
