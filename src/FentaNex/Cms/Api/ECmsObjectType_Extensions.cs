/*
 * Converts ECmsObjectType arrays to and from JSArray using enum names. Each element's ToString is
 * parsed back through EnumExt.GetEnum.
 */
namespace FentaNex.Cms.Api
{
	using System.Linq;
	using ME.EShop.DataEx;
	using FentaNex.FileFormat.JavaScript;
	using FentaNex.Sys;

	public static class ECmsObjectType_Extensions
	{
		public static JSArray SaveToJSArray(this ECmsObjectType[] arrTypes)
		{
			return arrTypes
				.Select(a=>a.ToString())
				.ToJSArray();
		}
		public static ECmsObjectType[] ToECmsObjectTypes(this JSArray arrJS)
		{
			return arrJS
				.Select<object,ECmsObjectType>(a=>EnumExt.GetEnum<ECmsObjectType>(a.ToString()))
				.ToArray();
		}
	}
}
