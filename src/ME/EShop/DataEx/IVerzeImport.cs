/*
 * Describes one imported version with its own UniqueIdent, price, stock count, EAN and image URL,
 * plus its property values.
 */
using System.Collections.Generic;

namespace ME.EShop.DataEx
{
	public interface IVerzeImport
	{
		string UniqueIdent { get; }
		decimal CenaSDPH { get; }
		int KusuSkladem { get; }
		string EAN { get; }
		/// <summary>
		/// Keyed by Vlastnost, so each property occurs at most once per version, with equality
		/// decided by Vlastnost's Equals and GetHashCode.
		/// </summary>
		Dictionary<Vlastnost, string> HodnotyVerze { get; }
		string MasterImageSourceURL { get; }
	}
}
