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

        public ME.IClosingForm _caller { get; set; }

        SmtpAccount EditSmtpAccount(SmtpAccount smtpAccount) {
            return SmtpAccount_Form.RunForm(smtpAccount, DataSource);
        }

        Bridge<SmtpAccount> Bridge { get; }
        SeznamProcesor<SmtpAccount> Procesor { get; }
        IDataManager DataSource { get; }

    }
}
