/*
 * Joins a CenovaPolozka with two CenaShell objects built from its CenaNakup and CenaProdej, so the
 * item and both prices are edited and saved together. UpdateSmart saves both price shells first
 * and writes their Cena IDs into the item before saving it. HasChanged is true when any of the
 * three has changed.
 */
using FentaNex.Sys;

using ME.EShop.Common;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
	#region // CenovaPolozkaShell
	public class CenovaPolozkaShell
	{
		readonly IDataManager DataSource;
		CenovaPolozka cenovaPolozka;
		CenaShell cenaNakupShell;
		CenaShell cenaProdejShell;

		public string Nazev
		{
			get { return this.cenovaPolozka.Nazev; }
			set { this.cenovaPolozka.Nazev = value; }
		}

		public CenovaPolozka CenovaPolozka { get { return cenovaPolozka; } }
		public CenaShell CenaNakupShell { get { return cenaNakupShell; } }
		public CenaShell CenaProdejShell { get { return cenaProdejShell; } }

		public static GridFormatter GridFormat
		{
			get
			{
				return new GridFormatter();
			}
		}
		
		public CenovaPolozkaShell( IDataManager dataSource, CenovaPolozka cenovaPolozka )
			: this( dataSource, cenovaPolozka != null ? cenovaPolozka.ID : 0 )
		{ }
		public CenovaPolozkaShell( IDataManager dataSource, int nCenovaPolozkaID )
		{
			DataSource = dataSource;

			// The item goes through Clone when found. Otherwise a new one is made.
			this.cenovaPolozka = DataSource.SelectByID<CenovaPolozka>( nCenovaPolozkaID );
			if( this.cenovaPolozka != null )
				this.cenovaPolozka = this.cenovaPolozka.Clone();
			else
				this.cenovaPolozka = new CenovaPolozka( DataSource );

			this.cenaNakupShell = new CenaShell( dataSource, this.cenovaPolozka.CenaNakup );
			this.cenaProdejShell = new CenaShell( dataSource, this.cenovaPolozka.CenaProdej );
		}
		/// <summary>
		/// The (DataSource, null) constructor starts from a new item, which is replaced by a clone
		/// with its own ID and both price IDs set to 0. Both price shells are duplicated, so saving
		/// the copy creates new records.
		/// </summary>
		public CenovaPolozkaShell Duplicate()
		{
			CenovaPolozkaShell ret = new CenovaPolozkaShell( DataSource, null )
			{
				cenovaPolozka = this.cenovaPolozka.Clone()
			};

			ret.cenovaPolozka.ID = 0;
			ret.cenovaPolozka.CenaNakupID = 0;
			ret.cenovaPolozka.CenaProdejID = 0;

			ret.cenaNakupShell = this.cenaNakupShell.Duplicate();
			ret.cenaProdejShell = this.cenaProdejShell.Duplicate();

			return ret;
		}
		public void UpdateSmart()
		{
			this.cenaNakupShell.UpdateSmart();
			this.cenaProdejShell.UpdateSmart();

			this.cenovaPolozka.CenaNakupID = this.cenaNakupShell.Cena.ID;
			this.cenovaPolozka.CenaProdejID = this.cenaProdejShell.Cena.ID;

			this.cenovaPolozka.UpdateSmart();
		}
		public bool HasChanged()
		{
			if( this.cenovaPolozka.HasChanged() ||
				this.cenaNakupShell.HasChanged() ||
				this.cenaProdejShell.HasChanged() )
				return true;
			else
				return false;
		}
	}

	#endregion CenovaPolozkaShell
}
