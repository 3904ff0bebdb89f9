/*
 * Wraps product variants and their items in editable combo objects that link to a parent combo
 * object instead of storing a parent ID. A ProduktVariantaCombo is built from a source variant and
 * a ProduktCombo. Its constructor wraps each source item in a ProduktVariantaPolozkaCombo that
 * points back at the new variant, then registers those items as a slave list with its
 * ComboManager. Saving and deleting both objects are forwarded to their ComboManager. Clone passes
 * bDuplicate false and Duplicate passes true, and the flag reaches both the manager and every
 * wrapped item. Parent IDs are read from the linked combo, so they are 0 while no parent is
 * attached.
 */
using System;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;
using System.Data.Sql;
using System.Net.Mail;

using ME.EShop.Forms;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using ME.EShop.Common;
using FentaNex.Windows.Forms.DataGrid;
using FentaNex.Windows.Forms;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Editable wrapper around one variant item: its parent variant is the ProduktVariantaCombo
	/// link, and saving or deleting goes through a ComboManager built from the source item.
	/// </summary>
	public class ProduktVariantaPolozkaCombo : ProduktVariantaPolozka, ICombo<ProduktVariantaPolozkaCombo>, IHasDuplicate<ProduktVariantaPolozkaCombo>, IComboSlave<ProduktVarianta, ProduktVariantaPolozkaCombo>, IHasJoinedMaster<ProduktVarianta>
	{
		public ComboManager<ProduktVariantaPolozka> ComboManager { get; set; }

		public ProduktVariantaCombo ProduktVariantaCombo { get; set; }

		public ProduktVarianta JoinedMaster
		{
			get => this.ProduktVarianta;
			set
			{
				// Only a ProduktVariantaCombo can become the master; a plain ProduktVarianta or
				// null raises ArgumentOutOfRangeException.
				var variantaCombo = value as ProduktVariantaCombo;
				if (variantaCombo == null)
					throw new ArgumentOutOfRangeException();
				this.ProduktVariantaCombo = variantaCombo;
			}
		}

		public override int ProduktVariantaID
		{
			// The owning variant is reached through the combo link; an ID can be set only to 0 or
			// to the current value.
			get => ProduktVariantaCombo?.ID ?? 0;
			set
			{
				if (value != 0 && value != this.ProduktVariantaID)
					throw new NotImplementedException();
			}
		}
		public override ProduktVarianta ProduktVarianta
		{
			get => ProduktVariantaCombo;
			set => throw new NotImplementedException();
		}

		/// <summary>
		/// Both price columns are linked: editing the price without VAT recomputes the price with
		/// VAT and the other way round, using the rate in dph.
		/// </summary>
		public static void SetGrid(Bridge<ProduktVariantaPolozkaCombo> bridge, CiselnikDPH dph, IDataManager dataSource)
		{
			// Both change handlers below share this CenaInfo; its column names must match the
			// titles passed to AddDecimalColumn.
			var cenaInfo = new CenaInfo
			{
				DataSource = dataSource,
				ColumnNameBezDPH = "Cena bez DPH",
				ColumnNameSDPH = "Cena s DPH",
				Dph = dph,

			};
			// Edits to the name go through SetNazev, so each one is also written to debug output
			// with the instance's DebugCounter.
			bridge.AddColumnNN("Název", (a) => a.Nazev, (a, val) => a.SetNazev(val), 250);
			var infoBezDPH = bridge.AddDecimalColumn(cenaInfo.ColumnNameBezDPH, (a) => a.CenaBezDPH, (a, val) => a.CenaBezDPH = val, 90, "N2");
			var infoSDPH = bridge.AddDecimalColumn(cenaInfo.ColumnNameSDPH, (a) => a.CenaSDPH_Presna, (a, val) => a.CenaSDPH_Presna = val, 90, "N2");
			// Each handler fires only for its own column and recomputes the other one, so editing
			// either price keeps the pair consistent.
			infoBezDPH.FceCellChanged = (row, val) => row.ComputeCenaSDPH(cenaInfo);
			infoSDPH.FceCellChanged = (row, val) => row.ComputeCenaBezDPH(cenaInfo);
		}

		void SetNazev(string strValue)
		{
			Nazev = strValue;

			Debug.WriteLine($"Setting Nazev = \"{strValue}\" to {nameof(ProduktVariantaPolozkaCombo)}, {nameof(DebugCounter)} = {DebugCounter}");
		}

		/// <summary>
		/// Set once in the constructor from the shared GlobalDebugCounter, so every instance,
		/// clones included, gets its own number; printed by SetNazev and ProduktVariantaCombo.Dump.
		/// </summary>
		public int DebugCounter { get; private set; }

		public ProduktVariantaPolozkaCombo(ProduktVariantaPolozka polozkaSrc, ProduktVariantaCombo variantaCombo, bool bDuplicate = false) : base(polozkaSrc.DataSource)
		{
			// The counter is taken before the argument checks, and polozkaSrc.DataSource is read
			// in the base call before the null check.
			DebugCounter = GlobalDebugCounter++;

			if (polozkaSrc == null)
				throw new ArgumentNullException(nameof(polozkaSrc));
			if (variantaCombo == null)
				throw new ArgumentNullException(nameof(variantaCombo));

			this.ProduktVariantaCombo = variantaCombo;

			this.ComboManager = new ComboManager<ProduktVariantaPolozka>(this, polozkaSrc, bDuplicate);
		}

		/// <summary>
		/// Clone and Duplicate keep the same parent variant combo and differ only in the bDuplicate
		/// flag passed on to ComboManager.
		/// </summary>
		public override ProduktVariantaPolozka Clone() => new ProduktVariantaPolozkaCombo(this, this.ProduktVariantaCombo, false);
		public override ProduktVariantaPolozka Duplicate() => new ProduktVariantaPolozkaCombo(this, this.ProduktVariantaCombo, true);

		public override void UpdateSmart() => this.ComboManager.UpdateSmart();
		public override void DeleteSmart() => this.ComboManager.DeleteSmart();

		public void CopyTo(ProduktVariantaPolozkaCombo obj) => throw new NotImplementedException();

		ProduktVariantaPolozkaCombo IHasClone<ProduktVariantaPolozkaCombo>.Clone() => new ProduktVariantaPolozkaCombo(this, this.ProduktVariantaCombo, false);
		ProduktVariantaPolozkaCombo IHasDuplicate<ProduktVariantaPolozkaCombo>.Duplicate() => new ProduktVariantaPolozkaCombo(this, this.ProduktVariantaCombo, true);

		protected override void CopyToEx(ProduktVariantaPolozka polozka)
		{
			// A plain item carries no variant combo link, so nothing is taken from it.
			var varPolozCombo = polozka as ProduktVariantaPolozkaCombo;
			if (varPolozCombo != null)
				this.ProduktVariantaCombo = varPolozCombo.ProduktVariantaCombo;
		}

		/// <summary>
		/// Shared by all instances and post-incremented, so the first item created gets 1.
		/// </summary>
		static int GlobalDebugCounter = 1;
	}

	/// <summary>
	/// Combo variant that owns its items as a 1:N slave list and links to its product through
	/// ProduktCombo.
	/// </summary>
	public class ProduktVariantaCombo : ProduktVarianta, ICombo<ProduktVariantaCombo>, IHasDuplicate<ProduktVariantaCombo>, IHasSequenceNo, IComboSlave<Produkt, ProduktVariantaCombo>, IHasJoinedMaster<Produkt>
	{
		public ComboManager<ProduktVarianta> ComboManager { get; }
		public ProduktCombo ProduktCombo { get; set; }

		public Produkt JoinedMaster
		{
			get => this.Produkt;
			set
			{
				var produktCombo = value as ProduktCombo;
				if (produktCombo == null)
					throw new ArgumentOutOfRangeException();
				this.ProduktCombo = produktCombo;
			}
		}

		/// <summary>
		/// Created once in the constructor. PolozkyCombo and Kids_ProduktVariantaPolozka both read
		/// its current slave array, so items added or removed later show up there.
		/// </summary>
		ComboList_1N<ProduktVarianta, ProduktVariantaPolozkaCombo> ListPolozky { get; }

		public ProduktVariantaPolozkaCombo[] PolozkyCombo => ListPolozky.SlaveObjects;

		public override ProduktVariantaPolozka[] Kids_ProduktVariantaPolozka => ListPolozky.SlaveObjects;

		public override int ProduktID
		{
			get => ProduktCombo?.ID ?? 0;
			set
			{
				if (this.ProduktID != value && value != 0)
					throw new NotImplementedException();
			}
		}
		public override Produkt Produkt
		{
			get => ProduktCombo;
			set => throw new NotImplementedException();
		}

		/// <summary>
		/// Neni v BD, ale je pouzito pro group by varianty v komaprech
		/// </summary>
		public int SequenceNo { get; }

		protected override void CopyToEx(ProduktVarianta varianta)
		{
			var varCombo = varianta as ProduktVariantaCombo;
			if (varCombo != null)
			{
				varCombo.ProduktCombo = this.ProduktCombo;
			}
		}


		/// <summary>
		/// The new variant points at produktCombo but is not in any of its lists; the caller must
		/// add it. A null produktCombo fails when DataSource is read, before the constructor's
		/// check.
		/// </summary>
		public static ProduktVariantaCombo CreateNewWithoutAddToParent(ProduktCombo produktCombo)
		{
			var varSrc = new ProduktVarianta(produktCombo.DataSource);
			return new ProduktVariantaCombo(varSrc, produktCombo, false);
		}

		public static void SetGrid(Bridge<ProduktVariantaCombo> bridge)
		{
			// Both columns are display-only; unlike the item grid, no setter is passed.
			bridge.AddColumn("Název", (a) => a.Nazev, 150);
			bridge.AddColumn("Kód", (a) => a.ETyp.ToString(), 90);
		}

		public ProduktVariantaCombo(ProduktVarianta produktVariantaSrc, ProduktCombo produktCombo, bool bDuplicate = false) : base(produktVariantaSrc.DataSource)
		{
			{
				// Clones keep the source's sequence number, so grouping matches; duplicates and
				// plain variants get the next counter value.
				var varComboSrc = bDuplicate ? null : produktVariantaSrc as ProduktVariantaCombo;
				// ObjectCounter is pre-incremented, so the first new variant gets 1, the next 2.
				SequenceNo = varComboSrc != null ? varComboSrc.SequenceNo : ++ObjectCounter;
			}

			this.ProduktCombo = produktCombo ?? throw new ArgumentNullException(nameof(produktCombo));

			// The combo manager must exist before items are added as its slave list.
			this.ComboManager = new ComboManager<ProduktVarianta>(this, produktVariantaSrc, bDuplicate);

			// ToArray wraps every source item once, right now; each wrapper gets this as its
			// parent and the same bDuplicate flag, so duplicating a variant duplicates its items.
			var polozky = produktVariantaSrc.Polozky.Select(a => new ProduktVariantaPolozkaCombo(a, this, bDuplicate)).ToArray();
			this.ListPolozky = this.ComboManager.AddSlaveObjectList<ProduktVariantaPolozkaCombo>(polozky);
		}

		public override ProduktVarianta Clone() => new ProduktVariantaCombo(this, this.ProduktCombo, false);
		public override ProduktVarianta Duplicate() => new ProduktVariantaCombo(this, this.ProduktCombo, true);

		public override void UpdateSmart() => this.ComboManager.UpdateSmart();
		public override void DeleteSmart() => this.ComboManager.DeleteSmart();

		public void CopyTo(ProduktVariantaCombo obj) => throw new NotImplementedException();

		ProduktVariantaCombo IHasClone<ProduktVariantaCombo>.Clone() => new ProduktVariantaCombo(this, this.ProduktCombo, false);
		ProduktVariantaCombo IHasDuplicate<ProduktVariantaCombo>.Duplicate() => new ProduktVariantaCombo(this, this.ProduktCombo, true);

		/// <summary>
		/// Items are deleted before the variant itself.
		/// </summary>
		public override void Delete()
		{
			this.ListPolozky.DeleteSmart();
			base.Delete();
		}

		public override int GetHashCode() => base.GetHashCode();

		public ProduktVariantaPolozkaCombo CreatePolozkaComboWithoutAddToParent()
		{
			// The item is linked to this variant but is not part of ListPolozky until it is passed
			// to AddPolozka.
			var PolozkaSrc = new ProduktVariantaPolozka(DataSource);
			return new ProduktVariantaPolozkaCombo(PolozkaSrc, this, false);
		}

		public void AddPolozka(ProduktVariantaPolozkaCombo polozkaCombo)
		{
			// A new item's order is one past the current count, e.g. the fourth item gets 4; gaps
			// after removals are not closed.
			polozkaCombo.Poradi = ListPolozky.SlaveObjects.Length + 1;
			this.ListPolozky.AddSlave(polozkaCombo);
		}

		public void RemovePolozka(ProduktVariantaPolozkaCombo polozkaCombo) => this.ListPolozky.RemoveSlave(polozkaCombo);

		/// <summary>
		/// Equal only to another combo whose base fields and items match element by element.
		/// </summary>
		public override bool Equals(object bObj)
		{
			// Any argument that is not a combo variant, including a plain ProduktVarianta with
			// equal data, compares unequal.
			var varCombo = (bObj as ProduktVariantaCombo);
			if (varCombo != null)
			{
				if (!base.Equals(varCombo))
					return false;

				if (!this.Polozky.EqualsByElements(varCombo.Polozky))
					return false;

				return true;
			}
			else
				return false;

		}

		public void Dump()
		{
			// Writes the variant name, then for each item in list order its name, web price and
			// DebugCounter, to debug output only.
			Debug.WriteLine("BEGIN class ProduktVariantaCombo; Nazev =\" " + Nazev + "\"; Polozky: [");
			foreach (var polozkaCombo in ListPolozky.SlaveObjects)
			{
				Debug.WriteLine(string.Format("{{ polozkaCombo.Nazev = \"{0}\", CenaBezDPH = {1}, DebugCounter = {2} }}", polozkaCombo.Nazev, polozkaCombo.CenaBezDPH_ForWeb, polozkaCombo.DebugCounter));
			}
			Debug.WriteLine("]");
			Debug.WriteLine("END class ProduktVariantaCombo");
		}

		/// <summary>
		/// Shared by all variant combos and read only in the constructor.
		/// </summary>
		static int ObjectCounter = 0;
	}

}
