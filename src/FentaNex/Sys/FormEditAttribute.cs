using System;

namespace FentaNex.Sys
{
	/// <summary>
	/// Marks a data property as shown (true) or not shown (false) for editing in the object's edit form,
	/// e.g. [FormEdit(false)] on a foreign-key ID whose object is edited through its own property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class FormEditAttribute : Attribute
	{
		public bool Edit { get; }

		public FormEditAttribute(bool bEdit)
		{
			Edit = bEdit;
		}
	}
}
