/*
 * Edits the customer-login settings in a modal dialog. RunForm builds the form, gets the settings
 * object through NastaveniCustomerLogin.GetMe from the cached data manager, and passes it to
 * ShowEdit. ShowEdit stores it in shell, binds the three check boxes and the outer-template combo
 * to its properties through a FormProcesor, and shows the dialog. The form is disposed once
 * ShowDialog returns.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ME.BaseForms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Nastavení zákaznického přihlášení (co smí zákazník ve svém účtu) a jeho vnější šablony.
    /// </summary>
    public class NastaveniCustomerLoginForm : Form, IClosingForm
    {
        private FormProcesor<NastaveniCustomerLogin> procesor;
        private CheckBox checkBox_CannotRegisterNewAccount;
        private CheckBox checkBox_CannotEditAccountData;
        private CheckBox checkBox_CannotChangeAndRecoverPassword;
        private Label label_VnejsiSablona;
        private Combo40 comboEx_VnejsiSablona;
        private Button button_OK;
        private Button button_Cancel;
        private MasterInfo Master { get; }
        /// <summary>
        /// Read again from Master on each access, so it works only after the constructor has set
        /// Master.
        /// </summary>
        IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Otevře nastavení jako dialog; OK uloží změny (FormProcesor), Storno je zahodí.
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm formCaller)
        {
            using (NastaveniCustomerLoginForm frm = new NastaveniCustomerLoginForm(master, formCaller))
            {
                // DataSource can be used here because the constructor has already set Master.
                // ShowEdit blocks until the dialog closes, and then the using block disposes the
                // form.
                frm.ShowEdit(NastaveniCustomerLogin.GetMe(frm.DataSource));
            }
        }

        NastaveniCustomerLogin shell = null;
        private System.ComponentModel.IContainer components = null;

        public NastaveniCustomerLoginForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        private void ShowEdit(NastaveniCustomerLogin nastaveni)
        {
            shell = nastaveni;
            // Must run after shell is set, because the procesor is built over shell. It must also
            // run before ShowDialog, so the controls are bound before the user sees them.
            ProcesorInit();
            ShowDialog();
        }

        void ProcesorInit()
        {
            procesor = new FormProcesor<NastaveniCustomerLogin>(this, shell);

            // The template list is copied into an array once, so templates created while the
            // dialog is open are not offered.
            Sablona[] sablony = DataSource.SelectAll<Sablona>().ToArray();
            // Each item pairs a control with a getter that reads one shell property and a setter
            // that assigns it.
            procesor.AddItem(checkBox_CannotRegisterNewAccount, "Zákazník si nemůže založit nový účet", x => x.CannotRegisterNewAccount, (obj, val) => obj.CannotRegisterNewAccount = val);
            procesor.AddItem(checkBox_CannotEditAccountData, "Zákazník nemůže měnit údaje účtu", x => x.CannotEditAccountData, (obj, val) => obj.CannotEditAccountData = val);
            procesor.AddItem(checkBox_CannotChangeAndRecoverPassword, "Zákazník nemůže měnit ani obnovit heslo", x => x.CannotChangeAndRecoverPassword, (obj, val) => obj.CannotChangeAndRecoverPassword = val);
            procesor.AddComboItem(comboEx_VnejsiSablona, "Vnější šablona", sablony, a => a.Nazev, x => x.VnejsiSablona, (obj, val) => obj.VnejsiSablona = val, "(žádná)");

            //-this is the last called method to run procesor!
            procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check boxes step down 26 px (y 12, 38, 64). The buttons at y 126 end at 149, which
        /// leaves 12 px to the 161 px client height.
        /// </summary>
        void InitializeComponent()
        {
            checkBox_CannotRegisterNewAccount = new CheckBox();
            checkBox_CannotEditAccountData = new CheckBox();
            checkBox_CannotChangeAndRecoverPassword = new CheckBox();
            label_VnejsiSablona = new Label();
            comboEx_VnejsiSablona = new Combo40();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // checkBox_CannotRegisterNewAccount
            // 
            checkBox_CannotRegisterNewAccount.Location = new Point(12, 12);
            checkBox_CannotRegisterNewAccount.Name = "checkBox_CannotRegisterNewAccount";
            checkBox_CannotRegisterNewAccount.Size = new Size(520, 20);
            checkBox_CannotRegisterNewAccount.TabIndex = 0;
            checkBox_CannotRegisterNewAccount.Text = "Zákazník si nemůže založit nový účet";
            // 
            // checkBox_CannotEditAccountData
            // 
            checkBox_CannotEditAccountData.Location = new Point(12, 38);
            checkBox_CannotEditAccountData.Name = "checkBox_CannotEditAccountData";
            checkBox_CannotEditAccountData.Size = new Size(520, 20);
            checkBox_CannotEditAccountData.TabIndex = 1;
            checkBox_CannotEditAccountData.Text = "Zákazník nemůže měnit údaje účtu";
            // 
            // checkBox_CannotChangeAndRecoverPassword
            // 
            checkBox_CannotChangeAndRecoverPassword.Location = new Point(12, 64);
            checkBox_CannotChangeAndRecoverPassword.Name = "checkBox_CannotChangeAndRecoverPassword";
            checkBox_CannotChangeAndRecoverPassword.Size = new Size(520, 20);
            checkBox_CannotChangeAndRecoverPassword.TabIndex = 2;
            checkBox_CannotChangeAndRecoverPassword.Text = "Zákazník nemůže měnit ani obnovit heslo";
            // 
            // label_VnejsiSablona
            // 
            label_VnejsiSablona.Location = new Point(12, 93);
            label_VnejsiSablona.Name = "label_VnejsiSablona";
            label_VnejsiSablona.Size = new Size(220, 16);
            label_VnejsiSablona.TabIndex = 3;
            label_VnejsiSablona.Text = "Vnější šablona:";
            // 
            // comboEx_VnejsiSablona
            // 
            comboEx_VnejsiSablona.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_VnejsiSablona.Location = new Point(240, 90);
            comboEx_VnejsiSablona.Name = "comboEx_VnejsiSablona";
            comboEx_VnejsiSablona.Size = new Size(292, 21);
            comboEx_VnejsiSablona.TabIndex = 4;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(382, 126);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 5;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(460, 126);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 6;
            button_Cancel.Text = "Storno";
            // 
            // NastaveniCustomerLoginForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(544, 161);
            Controls.Add(checkBox_CannotRegisterNewAccount);
            Controls.Add(checkBox_CannotEditAccountData);
            Controls.Add(checkBox_CannotChangeAndRecoverPassword);
            Controls.Add(label_VnejsiSablona);
            Controls.Add(comboEx_VnejsiSablona);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NastaveniCustomerLoginForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení zákaznického účtu";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
