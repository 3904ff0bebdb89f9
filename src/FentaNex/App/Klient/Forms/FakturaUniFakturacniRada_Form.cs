/*
 * Lists invoicing series records and edits one in a modal dialog. RunSeznam opens a generic list
 * form that loads every record through SelectAll, applies the grid layout from SetGrid and routes
 * each edit to RunForm. RunForm creates this form and calls ShowEdit. ShowEdit wraps the record in
 * a shell, or builds a new shell from DataSource when the record is null, and runs the dialog. It
 * then returns the stored record or null.
 */
using System.Windows.Forms;

using FentaNex;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.Editor;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.App.Klient.Forms {
    public partial class FakturaUniFakturacniRada_Form : Form {

        IDataManager DataSource { get; }

        FakturaUniFakturacniRada_Shell Shell { get; set; }
        Bridge<FakturaUniFakturacniRadaObdobi> BridgeObdobi { get; set; }

        /// <summary>
        /// Sets both captions on the bridge, then hands the bridge to the shared grid settings for
        /// this record type.
        /// </summary>
        static void SetGrid(Bridge<FakturaUniFakturacniRada> bridge) {
            bridge.MessageText_1Stránky = "fakturační řady";
            bridge.MessageText_Stránek = "fakturačních řad";
            ME.GridSettings.SetGrid_FakturaUniFakturacniRadaX(bridge);
        }

        public static void RunSeznam(IDataManager dataSource) {
            var form = new FentaNex.Cms.Forms.UniversalSeznamFormData<FakturaUniFakturacniRada>(dataSource, "Seznam fakturačních řad", () =>
                dataSource.SelectAll<FakturaUniFakturacniRada>()) {
                ActionGridSettings = (bridge, ds) => SetGrid(bridge),
                FceEditObject = i => RunForm(dataSource, i)
            };
            form.Run();
        }

        public static FakturaUniFakturacniRada RunForm(IDataManager dataSource, FakturaUniFakturacniRada rada) {
            // The record is read inside ShowEdit, before the using block disposes the form, so the
            // value returned is taken before disposal.
            using (FakturaUniFakturacniRada_Form x = new FakturaUniFakturacniRada_Form(dataSource)) {
                return x.ShowEdit(rada);
            }
        }

        /// <summary>
        /// DataSource is set before InitializeComponent because ShowEdit may build a new shell from
        /// it.
        /// </summary>
        public FakturaUniFakturacniRada_Form(IDataManager dataSource) {
            DataSource = dataSource;
            InitializeComponent();
        }

        FakturaUniFakturacniRada ShowEdit(FakturaUniFakturacniRada rada) {
            // A null rada builds a new shell from DataSource; otherwise the given series is
            // wrapped.
            if (rada != null) {
                Shell = new FakturaUniFakturacniRada_Shell(rada);
            } else {
                Shell = new FakturaUniFakturacniRada_Shell(DataSource);
            }
            // Must follow the Shell assignment above, since the editor bindings and the period
            // grid both read Shell.
            ProcesorInit();
            ShowDialog();
            // A null StoredValue() gives the caller null rather than throwing.
            return Shell.StoredValue()?.Rada;
        }

    }
}
