/*
 * Wraps a shipping type in an editable combo with two child lists: its special shipping types,
 * held as a 1:N list, and its allowed payment methods, held as an M:N list of TypDopravyTypPlatby
 * link rows. The constructor creates the ComboManager from the source shipping type before it
 * registers both lists with it, and saving and deleting go through that manager. The overridden
 * Kids_ and TypyPlatby properties read these lists, so changes made through the Add and Remove
 * methods show up in them. Clone and Duplicate differ only in the bDuplicate flag.
 */
using System.Web;
using System.Windows.Forms;
using System.Data.Sql;
using System.Net.Mail;

using ME.EShop.Forms;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	public class TypDopravyCombo : TypDopravy, IComboWithSlaveList<TypDopravyCombo, TypDopravy>
	{
		ComboManager<TypDopravy> ComboManager { get; }

		ComboList_1N<TypDopravy, TypDopravySpecialni> ListTypyDopravySpecialni { get; }
		ComboList_MN<TypDopravy, TypDopravyTypPlatby, TypPlatby> ListTypyPlateb { get; }

		public override TypDopravySpecialni[] Kids_TypyDopravySpecialni => this.ListTypyDopravySpecialni.SlaveObjects;
		public override TypDopravyTypPlatby[] Kids_TypDopravyTypPlatby => this.ListTypyPlateb.SlaveObjects;
		public override TypDopravySpecialni[] SpecialniTypy => Kids_TypyDopravySpecialni;
		/// <summary>
		/// Returns the payment methods themselves, while Kids_TypDopravyTypPlatby returns the link
		/// rows.
		/// </summary>
		public override TypPlatby[] TypyPlatby => ListTypyPlateb.OuterObjects;

		public TypDopravySpecialni[] SpecialniTypyDopravy => this.Kids_TypyDopravySpecialni;
		public TypDopravyTypPlatby[] TypyPlateb => this.Kids_TypDopravyTypPlatby;


		public TypDopravyCombo(TypDopravy typDopravy, bool bDuplicate) : base(typDopravy.DataSource)
		{
			this.ComboManager = new ComboManager<TypDopravy>(this, typDopravy, bDuplicate);

			// Special shipping types are loaded sorted by order so that later additions number
			// correctly.
			this.ListTypyDopravySpecialni = this.ComboManager.AddSlaveObjectList<TypDopravySpecialni>(typDopravy.Kids_TypyDopravySpecialni.GetSortAsc(a=>a.Poradi));
			// Payment methods are an M:N list; CreateJoin builds the link row when a payment
			// method is added.
			this.ListTypyPlateb = this.ComboManager.AddSlaveObjectListJoinMN<TypDopravyTypPlatby, TypPlatby>(typDopravy.Kids_TypDopravyTypPlatby, (a, b) => CreateJoin(a, b));
		}

		TypDopravyTypPlatby CreateJoin(TypDopravy typDopravy, TypPlatby typPlatby) => new TypDopravyTypPlatby(typDopravy, typPlatby);

		/// <summary>
		/// The source here is this combo, so the new one rebuilds both lists from this combo's
		/// current children, edits included.
		/// </summary>
		public override TypDopravy Clone() => new TypDopravyCombo(this, false);
		public override TypDopravy Duplicate() => new TypDopravyCombo(this, true);

		public override void DeleteSmart() => this.ComboManager.DeleteSmart();
		public override void UpdateSmart() => this.ComboManager.UpdateSmart();


		public void AddSpecialniTypDopravy(TypDopravySpecialni typDopravySpecialni)
		{
			// The order is set to one past the count before the item is added, e.g. the third gets
			// 3.
			typDopravySpecialni.Poradi = ListTypyDopravySpecialni.SlaveObjects.Length + 1;
			this.ListTypyDopravySpecialni.AddSlave(typDopravySpecialni);
		}
		public void RemoveSpecialniTypDopravy(TypDopravySpecialni typDopravySpecialni) => this.ListTypyDopravySpecialni.RemoveSlave(typDopravySpecialni);

		/// <summary>
		/// Callers pass the payment method itself; the list makes the link row through CreateJoin.
		/// </summary>
		public void AddPlatba(TypPlatby typPlatby) => this.ListTypyPlateb.AddOuterSmart(typPlatby);
		public void RemovePlatba(TypPlatby typPlatby) => this.ListTypyPlateb.RemoveOuterSmart(typPlatby);

		#region IHasClone<TypDopravy> Members

		TypDopravyCombo IHasClone<TypDopravyCombo>.Clone() => new TypDopravyCombo(this, false);

		#endregion
	}
}
