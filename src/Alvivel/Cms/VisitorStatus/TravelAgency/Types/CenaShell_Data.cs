/*
 * Pairs a Cena value with a list of I_CenaJedneMeny_Data entries. NonemptyObject returns the first
 * non-null answer from an ArrCJM entry, skipping null entries and a null list, and never consults
 * Cena.
 */
using System.Collections.Generic;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace Alvivel.Cms.VisitorStatus.TravelAgency.Types;

public class CenaShell_Data : I_CenaShell_Data
{
	public I_Cena_Data Cena { get; set; }
	public List<I_CenaJedneMeny_Data> ArrCJM { get; set; }

	public string? NonemptyObject()
	{
		if (ArrCJM != null)
		{
			foreach (var o in ArrCJM) { var r = o?.NonemptyObject(); if (r != null) return r; }
		}
		return null;
	}
}
