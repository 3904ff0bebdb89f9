/*
 * Registers three converters with ConvBase one time only, binding the URL converter to the data
 * source given on the first call.
 */
namespace ME.EShop.DataEx {
	using System.Data.SqlClient;
	using System.Web;

	using ME.EShop.DataEx;
	using ME.EShop.Common;

	using FentaNex.IO;
	using FentaNex.Net;
	using FentaNex.Sys;
	using FentaNex.Web;
	using FentaNex.Windows.Forms;
	using FentaNex.Windows.Forms.DataGrid;
	using FentaNex.Data.Sql;
	using FentaNex.Text;

	#pragma warning disable CS8632,CS8600,CS8603
	#nullable enable

	public static class ConvInit {
		private static bool bInitialized;

		public static void Init(IDataManager dataSource) {
			// Later calls return here, so any data source passed after the first call is ignored.
			if (bInitialized) return;

			ConvBase.Register(new ConvImageOriginal());
			ConvBase.Register(new ConvCiselnikDPH());
			ConvBase.Register(new ConvUrl(dataSource));

			bInitialized = true;
		} // Init
	} // ConvInit
}
