using System;

namespace FentaNex.Sys
{
	/// <summary>
	/// Says whether a member is offered for editing on the generated edit form.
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

	/// <summary>
	/// Names the page of the shop's web administration that edits the same data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
	public class AdminPageAttribute : Attribute
	{
		public string Page { get; }

		public AdminPageAttribute(string strPage)
		{
			Page = strPage;
		}
	}
}
