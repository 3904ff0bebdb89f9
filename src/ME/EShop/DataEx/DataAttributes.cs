using System;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// How the XML export treats a member that leads back into records already being written.
	/// </summary>
	public enum XmlElementRecursion
	{
		TRY_IGNORE,
	}

	/// <summary>
	/// Marks a member written to the XML export; Ident names its element when the member name is
	/// not used.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
	public class XmlNameTagAttribute : Attribute
	{
		public string Ident { get; set; }
		public XmlElementRecursion XmlElementRecursion { get; set; }
	}

	/// <summary>
	/// Marks a foreign key whose target records must be imported before this one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ImportDependencyAttribute : Attribute
	{
		public Type DependsOn { get; }

		public ImportDependencyAttribute(Type dependsOn)
		{
			DependsOn = dependsOn;
		}
	}

	/// <summary>
	/// Marks a data class whose changes are traced.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class STraceAttribute : Attribute
	{
	}
}
