/*
 * Converts the payment-method enum to the string codes stored in the database, back again, and to
 * Czech display labels. GetDBValueFromEnum and ConvertStringToEMetoda share the private constants,
 * so a stored code always reads back as the same member. Nedefinovaná is written as null, and both
 * null and an empty string read back as Nedefinovaná. An unmapped value in any method throws
 * NotImplementedException.
 */
using System;
using System.Linq;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Extension enumerátoru EPlatebniMetoda.
	/// </summary>
	public static class Extension_TypPlatbyMetoda
	{
		#region Staticke konstanty

		/// <summary>
		/// These are the stored codes used by both conversion directions. Changing one stops rows
		/// already saved with the old code from being read.
		/// </summary>
		private const string PLATBA_KARTOU_GPWEBPAY = "PlatbaKartouGPWebpay";
		private const string DOBIRKA                = "Dobirka";
		private const string HOTOVOST               = "Hotovost";
		private const string BANKOVNI_PREVOD        = "BankovniPrevod";

		#endregion Staticke konstanty

		/// <summary>
		/// Vraci list vsech typu plateb.
		/// </summary>
		public static EPlatebniMetoda[] GetFields()
		{
			// ToArray builds a new array on each call.
			return FentaNex.Sys.EnumExt.GetFields<EPlatebniMetoda>().ToArray();
		}

		public static string GetDBValueFromEnum(this EPlatebniMetoda eMetoda)
		{
			switch (eMetoda)
			{
				case EPlatebniMetoda.Nedefinovaná:
					{
						// Undefined is stored as null rather than as a code. It reaches
						// ConvertStringToEMetoda's null case on the way back.
						return null;
					}
				case EPlatebniMetoda.PlatbaKartouGPWebpay:
					{
						return PLATBA_KARTOU_GPWEBPAY;
					}
				case EPlatebniMetoda.Dobírka:
					{
						return DOBIRKA;
					}
				case EPlatebniMetoda.Hotovost:
					{
						return HOTOVOST;
					}
				case EPlatebniMetoda.BankovníPřevod:
					{
						return BANKOVNI_PREVOD;
					}
				// An enum member added without a case here throws at runtime instead of writing an
				// unknown code.
				default: throw new NotImplementedException("EMetoda." + eMetoda);
			}
		}

		public static EPlatebniMetoda ConvertStringToEMetoda(this string strEnum)
		{
			switch (strEnum)
			{
				// Matching is exact and case-sensitive. For example, "dobirka" falls through to
				// default and throws.
				case null:
					{
						return EPlatebniMetoda.Nedefinovaná;
					}
				case "":
					{
						return EPlatebniMetoda.Nedefinovaná;
					}
				case PLATBA_KARTOU_GPWEBPAY:
					{
						return EPlatebniMetoda.PlatbaKartouGPWebpay;
					}
				case DOBIRKA:
					{
						return EPlatebniMetoda.Dobírka;
					}
				case HOTOVOST:
					{
						return EPlatebniMetoda.Hotovost;
					}
				case BANKOVNI_PREVOD:
					{
						return EPlatebniMetoda.BankovníPřevod;
					}
				default:
					{
						throw new NotImplementedException("EMetoda." + strEnum);
					}
			}
		}

		public static string UserName(this EPlatebniMetoda eMetoda)
		{
			switch (eMetoda)
			{
				// Undefined has no label, so callers get null for display.
				case EPlatebniMetoda.Nedefinovaná: return null;
				case EPlatebniMetoda.PlatbaKartouGPWebpay: return "Platba kartou přes bránu GPWebpay";
				case EPlatebniMetoda.Hotovost: return "Platba v hotovosti";
				case EPlatebniMetoda.Dobírka: return "Dobírka";
				case EPlatebniMetoda.BankovníPřevod: return "Bankovní převod";
				default: throw new NotImplementedException("EMetoda." + eMetoda);
			}
		}
	}
}
