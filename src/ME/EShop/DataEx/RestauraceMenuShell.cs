/*
 * Restaurant menu editing through three wrappers. RestauraceJidloShell holds a meal's Clone() and
 * a CenaShell for its price. RestauraceMenuJidloShell holds the link record between a menu and a
 * meal, plus the meal's shell. RestauraceMenuShell holds the menu, its price shell and the list of
 * link shells. Each level loads by ID and falls back to a new entity when nothing is found. Saving
 * runs bottom-up, so a price or meal gets its ID before the record referring to it through CenaID
 * or JidloID is saved, and the menu's save deletes stored links removed from its list.
 */
using System.Collections.Generic;
using System.Linq;


using ME.DataGridEx;
using ME.WinForm;

namespace ME.EShop.DataEx
{
	public class RestauraceJidloShell
	{
		public CenaShell CenaShell { get; }
		#region Properties
		public Cena Cena
		{
			get { return this.CenaShell.Cena; }
		}

		public RestauraceJidlo Jidlo
		{
			get { return jidlo; }
			set { jidlo = value; }
		}

		/// <summary>
		/// Builds a new formatter on each call, with a single "Nazev" column titled "Název" and 150
		/// wide.
		/// </summary>
		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter gf = new GridFormatter();
				gf.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return gf;
			}
		}
		#endregion

		#region Private
		RestauraceJidlo jidlo = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Only jidlo.ID is used and the meal is reloaded, so jidlo must be non-null and unsaved
		/// changes on it are not carried over.
		/// </summary>
		public RestauraceJidloShell(Common.IDataManager dataSource, RestauraceJidlo jidlo) : this(dataSource, jidlo.ID)
		{
		}
		public RestauraceJidloShell(Common.IDataManager dataSource, int nRestauraceJidloID)
		{
			jidlo = dataSource.SelectByID<RestauraceJidlo>(nRestauraceJidloID);
			if (jidlo != null)
				jidlo = jidlo.Clone();
			else
				jidlo = new RestauraceJidlo(dataSource);

			//.....
			this.CenaShell = new CenaShell(dataSource, jidlo.CenaID);
		}
		#endregion

		#region Save-Delete
		public void Check()
		{
			jidlo.Check();
		}
		/// <summary>
		/// Validates the meal, saves the price so it has an ID, stores that ID in CenaID and then
		/// saves the meal.
		/// </summary>
		public void UpdateSmart()
		{
			Check();
			this.CenaShell.UpdateSmart();

			jidlo.CenaID = this.CenaShell.Cena.ID;
			jidlo.UpdateSmart();
		}
		#endregion
	}

	public class RestauraceMenuJidloShell
	{
		private RestauraceMenuJidlo Rmj { get; }
		public RestauraceJidloShell JidloShell { get; }
		#region Properties
		public RestauraceMenuJidlo RMJ
		{
			get { return this.Rmj; }
		}

		/// <summary>
		/// The linked meal's own price shell, shared with JidloShell rather than a separate price.
		/// </summary>
		public CenaShell CenaShell
		{
			get { return this.JidloShell.CenaShell; }
		}
		public RestauraceJidlo Jidlo
		{
			get { return this.JidloShell.Jidlo; }
		}

		public RestauraceTypJidla TypJidla
		{
			get { return this.Jidlo.TypJidla; }
		}

		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter gf = new GridFormatter();
				gf.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return gf;
			}
		}

		/// <summary>
		/// Columns are declared between EnterDesignMode and FinishDesignMode; each AddRow then
		/// passes values in the same column order, with the shell itself last so a row can be
		/// mapped back to its object.
		/// </summary>
		public static void FillDataGridView(DataGridView dataGrid, RestauraceMenuJidloShell[] arrRmjShell)
		{
			dataGrid.EnterDesignMode();
			dataGrid.AddTextColumn("Jidlo.Nazev", "Název", 200, true, false);
			dataGrid.AddTextColumn("TypJidla.Nazev", "Typ jídla", 120, false, true);
			dataGrid.AddDecimalColumn("CenaShell.DefaultCenaSDPH", "Cena.", 60, "N2", true, true);
			dataGrid.AddIntColumn("RMJ.Poradi", "Pořadí.", 50, true, true);
			dataGrid.AddObjectColumn(typeof(RestauraceMenuJidloShell));
			dataGrid.FinishDesignMode();

			foreach (var item in arrRmjShell)
				dataGrid.AddRow(item.Jidlo.Nazev, item.TypJidla.Nazev, item.CenaShell.CenaSDPH_ForWeb, item.RMJ.Poradi, item);
		}
		#endregion

		#region Constructors
		public RestauraceMenuJidloShell(Common.IDataManager dataSource, RestauraceMenuJidlo rmj) : this(dataSource, rmj.ID)
		{
		}
		public RestauraceMenuJidloShell(Common.IDataManager dataSource, int nRmjID)
		{
			this.Rmj = dataSource.SelectByID<RestauraceMenuJidlo>(nRmjID);
			if (this.Rmj != null)
				this.Rmj = this.Rmj.Clone();
			else
				this.Rmj = new RestauraceMenuJidlo(dataSource);

			//.....
			this.JidloShell = new RestauraceJidloShell(dataSource, this.Rmj.Jidlo);
		}
		/// <summary>
		/// Creates an unsaved link for the given menu that shares jidloShell instead of loading
		/// anything by ID.
		/// </summary>
		public RestauraceMenuJidloShell(Common.IDataManager dataSource, RestauraceMenu menu, RestauraceJidloShell jidloShell)
		{
			this.Rmj = new RestauraceMenuJidlo(dataSource) { Menu = menu };
			this.JidloShell = jidloShell;
		}
		#endregion

		#region Save - Delete
		/// <summary>
		/// Saves the meal first so its ID can be written into JidloID before the link is saved.
		/// </summary>
		public void UpdateSmart()
		{
			this.JidloShell.UpdateSmart();

			this.Rmj.JidloID = this.JidloShell.Jidlo.ID;
			this.Rmj.UpdateSmart();
		}
		#endregion
	}

	public class RestauraceMenuShell
	{
		readonly System.Collections.ArrayList arrRMJ = new System.Collections.ArrayList();
		private Common.IDataManager DataSource { get; }
		public RestauraceMenu Menu { get; }
		public CenaShell CenaShell { get; }

		public RestauraceMenuJidloShell[] ArrRMJShell
		{
			get {
				return arrRMJ.ToArray(typeof(RestauraceMenuJidloShell)) as RestauraceMenuJidloShell[];
			}
		}

		#region Properties
		public Cena Cena
		{
			get { return this.CenaShell.Cena; }
		}

		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter gf = new GridFormatter();
				gf.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return gf;
			}
		}
		#endregion
		#region Constructors
		public RestauraceMenuShell(Common.IDataManager dataSource, RestauraceMenu menu) : this(dataSource, menu.ID)
		{
		}
		public RestauraceMenuShell(Common.IDataManager dataSource, int nMenuID)
		{
			this.DataSource = dataSource;

			//.....
			this.Menu = dataSource.SelectByID<RestauraceMenu>(nMenuID);
			if (this.Menu != null)
				this.Menu = this.Menu.Clone();
			else
				this.Menu = new RestauraceMenu(dataSource);

			//.....
			foreach (var rmj in this.Menu.Kids_RestauraceMenuJidla)
			{
				RestauraceMenuJidloShell rms = new RestauraceMenuJidloShell(dataSource, rmj);
				arrRMJ.Add(rms);
			}
			
			//.....
			this.CenaShell = new CenaShell(dataSource, this.Menu.CenaID);
		}
		#endregion

		#region Menu
		/// <summary>
		/// A meal whose ID is already in the menu is ignored; otherwise the meal is reloaded by its
		/// ID and wrapped in a new link to this menu.
		/// </summary>
		public void Add(RestauraceJidlo jidloNew)
		{
			foreach (RestauraceMenuJidloShell rmjShell in arrRMJ) {
				if (rmjShell.Jidlo.ID == jidloNew.ID)
					return;
			}

			//.....
			RestauraceJidloShell jidloShell = new RestauraceJidloShell(this.DataSource, jidloNew);

			//.....
			RestauraceMenuJidloShell rmjShellNew = new RestauraceMenuJidloShell(this.DataSource, this.Menu, jidloShell);
			arrRMJ.Add(rmjShellNew);
		}

		public void Remove(RestauraceMenuJidloShell rmjShell)
		{
			arrRMJ.Remove(rmjShell);
		}

		/// <summary>
		/// Replaces the meal in every link with a matching ID by a clone of the given meal; the
		/// existing price shell stays as it was.
		/// </summary>
		public void UpdateJidloFrom(RestauraceJidlo jidlo)
		{
			foreach (RestauraceMenuJidloShell rmjShell in this.arrRMJ) {
				if (rmjShell.Jidlo.ID == jidlo.ID)
					rmjShell.JidloShell.Jidlo = jidlo.Clone();
			}
		}
		#endregion

		#region Save - Delete
		/// <summary>
		/// Saves the menu price and the menu, then every link; the arrKeep indexer overwrites a
		/// repeated ID instead of throwing, and stored links absent from the list are deleted.
		/// </summary>
		public void UpdateSmart()
		{
			this.Cena.UpdateSmart();

			this.Menu.CenaID = this.CenaShell.Cena.ID;
			this.Menu.UpdateSmart();

			System.Collections.SortedList arrKeep = new System.Collections.SortedList();
			foreach (RestauraceMenuJidloShell rmjShell in arrRMJ) {
				rmjShell.UpdateSmart();
				arrKeep[rmjShell.RMJ.ID] = true;
			}

			// Delete
			foreach (var rmj in this.Menu.Kids_RestauraceMenuJidla)
				if (!arrKeep.ContainsKey(rmj.ID)) rmj.Delete();
		}
		#endregion
	}
}
