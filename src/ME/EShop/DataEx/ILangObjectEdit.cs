using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Data common to the master and the language versions of an object (the part that differs by
	/// language); reached through FindLangCommonData. Each holder is itself one language version.
	/// </summary>
	public interface ILangCommonData : ILangObject
	{
	}

	/// <summary>
	/// Language object whose versions can be edited, removed and created.
	/// </summary>
	public interface ILangObjectEdit : ILangObject
	{
	}

	/// <summary>
	/// Language object whose versions each have their own web address.
	/// </summary>
	public interface ILangObjectUrl : ILangObject, IHasUrl
	{
	}

	public interface ILangObjectEditUrl : ILangObjectEdit, ILangObjectUrl
	{
	}
}
