/*
 * Lists SMTP accounts in a grid and lets the user create, open, save and delete them. The
 * constructor wires a Bridge over the grid with a loader, create, edit, save and delete actions
 * tied to the toolbar buttons, and five columns. It then hands the bridge, toolbar and language
 * combo to a SeznamProcesor. Run builds the form, shows it through the processor and disposes it
 * afterwards.
 */
using System.Windows.Forms;

using FentaNex;
using FentaNex.Windows.Forms;
using FentaNex.Windows.Forms.DataGrid;
using ME.Editor;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.App.Klient.Forms {
    public partial class SeznamSmtpAccounts : Form, ME.IClosingForm {


        /// <summary>
        /// caller may be omitted and stays null.
        /// </summary>
        public static void Run(IDataManager dataSource, ME.IClosingForm caller = null) {
            // The using block disposes the list form as soon as ShowRun returns, so it is never
            // kept after Run.
            using (SeznamSmtpAccounts x = new SeznamSmtpAccounts(dataSource, caller)) {
                x.Procesor.ShowRun();
            }
        }

        public SeznamSmtpAccounts(IDataManager dataSource, ME.IClosingForm caller) {
            // DataSource must be set first because the load lambda and CreateSmtpAccount read it.
            DataSource = dataSource;
            _caller = caller;
            // Creates dataGrid and the toolbar buttons; the Bridge calls below need them to exist.
            InitializeComponent();

            Bridge = new Bridge<SmtpAccount>(dataGrid);
            Bridge.SetLoad(() => DataSource.SelectAll<SmtpAccount>());
            Bridge.SetCreate(CreateSmtpAccount, toolStripButton_Nova);
            Bridge.SetEdit(EditSmtpAccount, toolStripButton_Otevrit);
            // Each saved account is written with its own UpdateSmart call.
            Bridge.SetSave(a => a.UpdateSmart());
            Bridge.SetDelete(a => a.Delete(), toolStripButton_Smazat);
            Bridge.AddStringColumn("Název", a => a.Name, 200);
            Bridge.AddStringColumn("Adresa", a => a.Address, 200);
            Bridge.AddStringColumn("Server", a => a.Host, 200);
            Bridge.AddIntColumn("Port", a => a.Port);
            Bridge.AddCheckBoxColumn("SSL", a => a.EnableSSL);
            Bridge.SetHookOnFormClosing();

            // Built last, because it takes the fully configured Bridge.
            Procesor = new SeznamProcesor<SmtpAccount>(this, DataSource, Bridge, toolStrip1) {
                LanguageCombo = toolStripComboBox_Jazyk
            };
        }

        /// <summary>
        /// Holds the caller passed to the constructor; it is null when Run gets no caller.
        /// </summary>
        public ME.IClosingForm _caller { get; set; }

        SmtpAccount EditSmtpAccount(SmtpAccount smtpAccount) {
            // Opens the account's edit dialog and returns that dialog's result to the bridge.
            return SmtpAccount_Form.RunForm(smtpAccount, DataSource);
        }

        Bridge<SmtpAccount> Bridge { get; }
        SeznamProcesor<SmtpAccount> Procesor { get; }
        IDataManager DataSource { get; }

    }
}
