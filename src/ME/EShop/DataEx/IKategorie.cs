/*
 * Describes a category tree: each node has settable fields and a settable List<IKategorie> of
 * Kids, so children are nodes of the same interface and the depth has no fixed limit.
 */
using System.Collections.Generic;

namespace ME.EShop.DataEx
{
	public interface IKategorie
	{
		int ID { get; set; }
		string Nazev { get; set; }
		string Popis { get; set; }
		int Poradi { get; set; }
		bool Zobrazovat { get; set; }
		string ImageSrc { get; set; }
		/// <summary>
		/// Kids has a setter, so the list can be replaced whole or set to null, and nothing here
		/// stops one node from appearing under two parents.
		/// </summary>
		List<IKategorie> Kids { get; set; }
	}
}
