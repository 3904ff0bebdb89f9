/*
 * Edits a discount group and the customers assigned to it. Customers are kept in a SortedList
 * keyed by customer ID, so each ID appears once and Customers comes out in ID order. Saving
 * assigns every listed customer to the group and unassigns stored members that were removed,
 * rather than deleting them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.DataEx
{
	public class SlevovaSkupinaShell : IShell
	{
		private SlevovaSkupina Skupina { get; }
		private System.Collections.SortedList ArrCustomers { get; } = new System.Collections.SortedList();

		public int ID
		{
			get { return Skupina.ID; }
		}

		public string Nazev
		{
			get { return Skupina.Nazev; }
			set { Skupina.Nazev = value; }
		}

		public decimal ZakladniSlevaProc
		{
			get { return Skupina.ZakladniSlevaProc; }
			set { Skupina.ZakladniSlevaProc = value; }
		}

		public bool HasChanged()
		{
			if (Skupina.HasChanged())
				return true;

			foreach (Customer cust in Customers) {
				if (cust.HasChanged()) return true;
			}

			return false;
		}

		public SlevovaSkupina SlevovaSkupina
		{
			get { return Skupina; }
		}

		public Customer[] Customers
		{
			get { return ME.Ut.List.ValuesToArray(ArrCustomers, typeof(Customer)) as Customer[]; }
		}

		/// <summary>
		/// Write-only; the value is passed straight to the group.
		/// </summary>
		public string Password
		{
			set { Skupina.Password = value; }
		}

		#region Constructors
		public SlevovaSkupinaShell(Common.IDataManager dataSource, SlevovaSkupina skupina) : this(dataSource, skupina != null ? skupina.ID : 0)
		{
		}
		public SlevovaSkupinaShell(Common.IDataManager dataSource, int nSlevovaSkupinaID)
		{
			this.Skupina = dataSource.SelectByID<SlevovaSkupina>(nSlevovaSkupinaID);
			if (this.Skupina != null)
				this.Skupina = this.Skupina.Clone();
			else
				this.Skupina = new SlevovaSkupina(dataSource);

			//.....
			foreach (Customer cust in this.Skupina.Kids_Customers)
				ArrCustomers[cust.ID] = cust;
		}
		#endregion

		#region Item Manipulation
		/// <summary>
		/// A customer whose ID is already listed is ignored, so a second unsaved customer with ID 0
		/// is not added.
		/// </summary>
		public void AddCustomer(Customer cust)
		{
			if (!ArrCustomers.ContainsKey(cust.ID))
				ArrCustomers[cust.ID] = cust;
		}

		public void RemoveCustomer(Customer cust)
		{
			ArrCustomers.Remove(cust.ID);
		}

		public void CheckPassword(string strPass)
		{
			Skupina.CheckPassword(strPass);
		}

		#endregion

		#region Save-Delete
		/// <summary>
		/// The group is saved first so each customer below can be linked to it.
		/// </summary>
		public void UpdateSmart()
		{
			Skupina.UpdateSmartEx();

			System.Collections.SortedList arrKeep = new System.Collections.SortedList();
			foreach (Customer cust in ArrCustomers.Values) {
				cust.SlevovaSkupina = Skupina;
				cust.UpdateSmart();
				arrKeep.Add(cust.ID, cust);
			}

			// Delete
			foreach (Customer cust in Skupina.Kids_Customers)
				if (!arrKeep.ContainsKey(cust.ID)) {
					// A stored member no longer listed gets SlevovaSkupinaID 0 and is saved, which
					// keeps the customer but leaves it without a group.
					cust.SlevovaSkupinaID = 0;
					cust.UpdateSmart();
				}
		}
		#endregion
	}
}
