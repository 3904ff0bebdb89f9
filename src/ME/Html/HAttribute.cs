/*
 * Holds one attribute of an element: its name, a lowercased copy of that name for case-insensitive
 * lookup, and a value that can be computed through the owning element's document.
 */
using System.Collections.Generic;
using FentaNex.Sys;

namespace ME.Html
{
	public class HAttribute
	{
		string strName;
		HElement Parent { get; }
		HDocument Document { get { return this.Parent?.Document; } }
		public HAttribute(HElement parent) { this.Parent = parent; }
		public string Name { get => strName; set { strName = value; NameLower = value.ToLowerSafe(); } }
		public string NameLower { get; set; }
		public string Value { get; set; }
		public string ValueComputed(HNodeStatus status) => this.Value != null ? this.Document.ComputeText(this.Value, status) : null;
		public void Remove() { Parent?.Attributes.Remove(this); }
	}
}
