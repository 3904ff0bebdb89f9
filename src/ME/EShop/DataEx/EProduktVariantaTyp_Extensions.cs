/*
 * Provides display text and integer conversion for EProduktVariantaTyp. Every conversion passes
 * through Normalize, so out-of-range values become Undefined rather than failing.
 */
using FentaNex.Sys;
using System;
using P = ME.EShop.DataEx.ProduktVariantaPolozka;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.Common;
using System.Windows.Forms;

namespace ME.EShop.DataEx
{
	public static class EProduktVariantaTyp_Extensions
	{
		public static EProduktVariantaTyp[] GetFields() => EnumExt.GetFields<EProduktVariantaTyp>();

		public static string EnumToString(this EProduktVariantaTyp typ)
		{
			typ = typ.Normalize();
			switch (typ)
			{
				case EProduktVariantaTyp.Undefined: return "-- nedefinováno --";
				case EProduktVariantaTyp.Radio: return "Radio";
				case EProduktVariantaTyp.CheckBox: return "Checkbox";
				default: throw new NotImplementedException();
			}
		}
		public static int EnumToInt(this EProduktVariantaTyp typ) => (int)typ.Normalize();
		public static EProduktVariantaTyp IntToEnum(this int nValue) => ((EProduktVariantaTyp)nValue).Normalize();
		/// <summary>
		/// Any value below zero or above CheckBox maps to Undefined, so an int read from storage
		/// that is outside the range still converts.
		/// </summary>
		public static EProduktVariantaTyp Normalize(this EProduktVariantaTyp typ) => (typ < 0 || typ >= EProduktVariantaTyp.CheckBox + 1) ? EProduktVariantaTyp.Undefined : typ;
	}
}
