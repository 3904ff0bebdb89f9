/*
 * Describes a net and gross price column pair in a DataGridView, plus either a DPH percent column
 * or a fixed CiselnikDPH. Row extension methods use it to recompute one price from the other.
 */
using System;
using System.Windows.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;

using FentaNex.Sys;
namespace FentaNex.Windows.Forms
{
	public class CenaInfo
	{
		public IDataManager DataSource { get; set; }

		public string ColumnNameBezDPH { get; set; }

		public string ColumnNameSDPH { get; set; }

		public string ColumnNameDPHProc { get; set; }

		public CiselnikDPH Dph { get; set; }

		public CiselnikDPH GetDphSure(DataGridViewRow row)
		{
			CiselnikDPH dph;
			// A configured percent column takes priority over Dph; its cell value is converted
			// with Convert.ToDecimal and looked up with FindByDPHProc.
			if ( FentaNex.Sys.String_Extensions.IsNotEmpty( ColumnNameDPHProc ) )
			{
				var cell = row.Cells[ColumnNameDPHProc];
				var dphProc = Convert.ToDecimal( cell.Value );
				dph = CiselnikDPH.FindByDPHProc( dphProc, DataSource );
			}
			else if ( Dph != null )
				dph = Dph;
			else
				throw new Exception( "Není nastaveno Dph ani ColumnNameDPHProc" );
			return dph;
		}
	}
}

namespace FentaNex.Windows.Forms
{
	public static class DataGridViewRow_Extensions
	{
		public static void ComputeCenaBezDPH( this DataGridViewRow row, CenaInfo info )
		{
			var cellBezDPH = row.Cells[info.ColumnNameBezDPH];
			var cellSDPH = row.Cells[info.ColumnNameSDPH];
			var sdph = Convert.ToDecimal( cellSDPH.Value );
			var dph = info.GetDphSure( row );
			var bez = Convert.ToDecimal( cellBezDPH.Value );
			// The net cell is rewritten only when it no longer yields the entered gross price, so
			// a net value that already matches is kept rather than replaced by a recomputed one.
			var sdphComputed = dph.ComputeCenaSDPH_Presna( bez );
			if ( sdphComputed != sdph )
				cellBezDPH.Value = dph.ComputeCenaBezDPH_Presna( sdph );
		}

		public static void ComputeCenaSDPH( this DataGridViewRow row, CenaInfo info )
		{
			var cellBezDPH = row.Cells[info.ColumnNameBezDPH];
			var cellSDPH = row.Cells[info.ColumnNameSDPH];
			var bez = Convert.ToDecimal( cellBezDPH.Value );
			var dph = info.GetDphSure( row );
			// Always overwrites the gross cell from the net one, unlike ComputeCenaBezDPH, which
			// writes only when the values do not match.
			cellSDPH.Value = dph.ComputeCenaSDPH_Presna( bez );
		}
	}
}
