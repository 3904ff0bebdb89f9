/*
 * Keeps the ordered child list of one element and ensures a node sits in only one parent's list at
 * a time. Append first detaches the node from its current parent, then sets this collection's
 * owner as its parent and rebases its document when that document differs. Remove acts only when
 * the owner is the node's parent. Sibling lookups work by list index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace ME.Html
{
	public class HNodeCollection : IEnumerable<HNode>
	{
		List<HNode> ListNodes { get; } = new List<HNode>();
		public HElement Owner { get; private set; }
		public HNodeCollection(HElement owner)
		{
			this.Owner = owner;
		}
		public int IndexOf(HNode node) { return this.ListNodes.IndexOf(node); }
		public HNode GetNextSyblinkOf(HNode node)
		{
			int iIndex = this.IndexOf(node);
			// Returns null when the node is not a child (index -1) or when it is the last child.
			if (iIndex < 0 || iIndex + 1 >= ListNodes.Count) return null;
			return ListNodes[iIndex + 1];
		}
		public HNode GetPreviousSyblinkOf(HNode node)
		{
			int iIndex = this.IndexOf(node);
			if (iIndex < 1) return null;
			return ListNodes[iIndex - 1];
		}
		public void AppendRange(IEnumerable<HNode> arrNodes)
		{
			foreach (HNode one in arrNodes)
				this.Append(one);
		}
		public HNode Append(HNode node)
		{
			if (node.Parent != null)
				node.Parent.Nodes.Remove(node);
			node.Parent = Owner;
			if (node.Document != this.Owner.Document) // tak je mozno, aby si druhy dokument ve stromu udelal nove dokumenty - technicky se to stava pro mex:foreach
				node.SetDocumentDeep(this.Owner.Document);
			this.ListNodes.Add(node);
			return node;
		}
		public void Clear()
		{
			this.ListNodes.Clear();
		}
		public void Remove(HNode node)
		{
			if (node.Parent == this.Owner)
			{
				this.ListNodes.Remove(node);
				node.Parent = null;
			}
		}
		public IEnumerator<HNode> GetEnumerator()
		{
			return this.ListNodes.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.ListNodes.GetEnumerator();
		}
	}
}
