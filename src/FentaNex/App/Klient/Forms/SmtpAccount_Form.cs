/*
 * A modal dialog that edits an SmtpAccount's address, password, host, port and SSL flag. RunForm
 * creates the form and ShowEdit clones the account, binds the clone to the controls through a
 * FormProcesor and shows the dialog. It returns the clone on success, otherwise null. The Test
 * button works apart from that binding: it copies the trimmed control values into a Data snapshot
 * and validates them through ValidationResult. It then parses the address and port and sends a
 * test message through SmtpServices. Validation failures show a message and focus the field; other
 * problems throw ExceptionMessage.
 */
using System;
using System.Windows.Forms;

using FentaNex.Windows.Forms;

using ME.EShop.DataEx;
using ME.EShop.Common;
using ME.Editor;
using Alvivel;
using Alvivel.Net.Email.Types;
using Alvivel.Net.Email.Services;

namespace FentaNex.App.Klient.Forms {
	public class SmtpAccount_Form : Form {

		private readonly IDataManager _dataSource;

		#region Controls

		private TextBox textBox_Address;
		private Label label_Address;
		private Button button_Cancel;
		private Button button_OK;
		private TextBox textBox_Password;
		private Label label_Password;
		private TextBox textBox_Host;
		private Label label_Host;
		private TextBox textBox_Port;
		private Label label_Port;
		private CheckBox checkBox_UseSSL;
		private Button button_Test;

        #endregion Controls


        /// <summary>
        /// The using block disposes the form once the dialog returns, whichever way it closed.
        /// </summary>
        public static SmtpAccount RunForm(SmtpAccount account, IDataManager dataSource)
        {
			using (SmtpAccount_Form form = new SmtpAccount_Form(dataSource))
            {
				return form.ShowEdit(account);
            }
		}	// RunForm


		#region Constructor

		public SmtpAccount_Form(IDataManager dataSource)
		{
			// A null data source throws before any controls are created.
			_dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
			InitializeComponent();
		} // ctor

		#endregion Constructor


		#region Private properties

		/// <summary>
		/// Stays null until ShowEdit assigns the clone; it is read only after that.
		/// </summary>
		private SmtpAccount Account { get; set; } = null!;

		private FormProcesor<SmtpAccount> Procesor { get; set; } = null!;

		#endregion Private properties

		#region Edit

		private SmtpAccount ShowEdit(SmtpAccount accountOriginal)
		{
			// Edits go to the clone, so the caller's object is not changed by this form; the
			// caller receives the clone only on success.
			Account = accountOriginal.Clone();   // Data dáme do lokální kopie
			ProcesorInit();                         // Tato metoda by měla všechna data vystrkat do uživatelského rozhraní

			// Returns null, despite the non-nullable type, whenever Succeeded rejects the dialog
			// result, such as after Storno.
			return ShowDialog().Succeeded() ? Account : null!;
		}

		/// <summary>
		/// Procesor přenáší automaticky data mezi aplikací a UI.
		/// </summary>
		private void ProcesorInit()
		{
			Procesor = new FormProcesor<SmtpAccount>(this, Account)
			{
				FceTitleText = () => $"SMTP účet \"{textBox_Address.Text.Trim()}\"",
				FceUpdateSmart = (SmtpAccount a) => a.UpdateSmart()
			};

			// Address is the only field registered with AddItemNotNull.
			Procesor.AddItemNotNull(textBox_Address, "Emailová adresa", a => a.Address, (a, val) => a.Address = val);
			Procesor.AddItem(textBox_Password, "Heslo", a => a.Password, (a, val) => a.Password = val);
			Procesor.AddItem(textBox_Host, "SMTP server", a => a.Host, (a, val) => a.Host = val);
			Procesor.AddItem(textBox_Port, "Port", a => a.Port, (a, val) => a.Port = val);
			Procesor.AddItem(checkBox_UseSSL, a => a.EnableSSL, (a, val) => a.EnableSSL = val);

			Procesor.JoinXY(button_OK);
			Procesor.JoinXY(button_Cancel);			
			Procesor.EndInit();
		}

        #endregion Edit


        #region Private methods

        /// <summary>
        /// button_Test carries no DialogResult (Mono closes a modal form, raising FormClosing and
        /// its save, as soon as a button sets the form's result); the result stays None, so the
        /// dialog stays open, including when the checks below throw.
        /// </summary>
        private void Button_Test_Click(object sender, EventArgs e)
        {
			DialogResult = DialogResult.None;

			// Tests the values currently typed in the controls, not the bound Account, so unsaved
			// edits are what get tested.
			Data data = new Data();
			StoreFormToData(data);

			var valRes = Validate(data);
			if (!valRes.IsValid) 
			{
				Msg.Error(valRes.ErrorMessage);
				// Moves focus to the field that failed, after the message is shown.
				valRes.ActionOnError();
				return;
            }

			// The address field is split on ';', and exactly one address is required: "a@x;b@y"
			// gives two entries and throws.
			EmailAddress[] emailAddresses = Alvivel.Net.Email.Services.EmailAddressServices.ParseEmailAddresses(data.Address, ';');
			
			if (emailAddresses.Length == 0)
				throw new FentaNex.Sys.ExceptionMessage("Není uvedena žádná odesílací adresa");
			else if	(emailAddresses.Length > 1)
				throw new FentaNex.Sys.ExceptionMessage("Použijte pouze jednu odesílací adresu");

			// Parsed again because Validate only checks the port and discards the number.
			if (!int.TryParse(data.Port, out int port))
				throw new FentaNex.Sys.ExceptionMessage("Port musí být celé číslo");

			// The account's address doubles as the SMTP user name.
			string userMame = data.Address;
			string password = data.Password;
			SmtpSettings smtpSettings = new SmtpSettings(data.Host, port, data.UseSSL, null, userMame, password);

			EmailMessage msg = new EmailMessage("Testovací mail", "Toto je test funkčnosti odesílací emailové adresy.");
			// The test message always goes to a fixed recipient, not to the configured address.
			msg.AddTo(new EmailAddress("tester@sample-mail.example"));

			// Any exception from sending propagates, so the success message appears only if
			// SendEmail returns normally.
			SmtpServices.SendEmail(smtpSettings, msg);
			Msg.Info("Test emailu proběhl úspěšně");			
		}

		/// <summary>
		/// A plain snapshot of the trimmed control values, filled by StoreFormToData.
		/// </summary>
		private class Data
		{
			public string Address = null!;
			public string Password = null!;
			public string Host = null!;
			public string Port = null!;
			public bool UseSSL;
		}

		/// <summary>
		/// Instances come only from the two factories. A success result leaves ErrorMessage and
		/// ActionOnError null, so callers must check IsValid first.
		/// </summary>
		public class ValidationResult
		{
			
			public static ValidationResult CreateSuccess() => new ValidationResult() { IsValid = true };

			public static ValidationResult CreateError(Control errorField, string errorMessage)
			{
				// An error result needs a control to focus and a non-empty message; otherwise the
				// factory throws.
				if (errorField == null)
					throw new ArgumentNullException(nameof(errorField));

				if (string.IsNullOrEmpty(errorMessage))
					throw new ArgumentException($"Hodnota {nameof(errorMessage)} nemůže být nulová a toto pole nemůže být prázdné.", nameof(errorMessage));

				return new ValidationResult()
				{
					IsValid = false,
					ActionOnError = () => errorField.Focus(),
					ErrorMessage = errorMessage
				};
			}

			private ValidationResult() { }

			public bool IsValid { get; private set; }

			public string ErrorMessage { get; private set; } = null!;

			public Action ActionOnError { get; private set; } = null!;
		}

		private void StoreFormToData(Data data)
        {
			data.Address = textBox_Address.Text.Trim();
			// The password is trimmed like the other fields, so leading and trailing spaces are
			// dropped.
			data.Password = textBox_Password.Text.Trim();
			data.Host = textBox_Host.Text.Trim();
			data.Port = textBox_Port.Text.Trim();
			data.UseSSL = checkBox_UseSSL.Checked;
		}

		/// <summary>
		/// The checks run in order and the first failure wins. For example, a port of "25a" passes
		/// the empty check, fails TryParse and focuses textBox_Port. A badly formatted address
		/// throws instead of returning an error result.
		/// </summary>
		private ValidationResult Validate(Data data)
        {
			if (string.IsNullOrWhiteSpace(data.Address))
				return ValidationResult.CreateError(textBox_Address, $"Pole '{label_Address.Text}' musí být vyplněno");

			if (string.IsNullOrWhiteSpace(data.Password))
				return ValidationResult.CreateError(textBox_Password, $"Pole '{label_Password.Text}' musí být vyplněno");

			if (string.IsNullOrWhiteSpace(data.Host))
				return ValidationResult.CreateError(textBox_Host, $"Pole '{label_Host.Text}' musí být vyplněno");

			if (string.IsNullOrWhiteSpace(data.Port))
				return ValidationResult.CreateError(textBox_Port, $"Pole '{label_Port.Text}' musí být vyplněno");

			if (!int.TryParse(data.Port, out int _))
				return ValidationResult.CreateError(textBox_Port, $"Pole '{label_Port.Text}' musí být celé číslo");

			if (!Alvivel.Net.Email.Services.EmailAddressServices.IsEmailAddressCorrect(data.Address))
				throw new FentaNex.Sys.ExceptionMessage($"Emailová adresa má nesprávný formát: {data.Address}");

			return ValidationResult.CreateSuccess();
		}

		#endregion Private methods


		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            textBox_Address = new TextBox();
            label_Address = new Label();
            button_Cancel = new Button();
            button_OK = new Button();
            textBox_Password = new TextBox();
            label_Password = new Label();
            textBox_Host = new TextBox();
            label_Host = new Label();
            textBox_Port = new TextBox();
            label_Port = new Label();
            checkBox_UseSSL = new CheckBox();
            button_Test = new Button();
            SuspendLayout();
            // 
            // textBox_Address
            // 
            textBox_Address.Location = new System.Drawing.Point(24, 48);
            textBox_Address.Margin = new Padding(4, 5, 4, 5);
            textBox_Address.Name = "textBox_Address";
            textBox_Address.Size = new System.Drawing.Size(678, 26);
            textBox_Address.TabIndex = 1;
            // 
            // label_Address
            // 
            label_Address.AutoSize = true;
            label_Address.Location = new System.Drawing.Point(20, 23);
            label_Address.Margin = new Padding(4, 0, 4, 0);
            label_Address.Name = "label_Address";
            label_Address.Size = new System.Drawing.Size(130, 20);
            label_Address.TabIndex = 0;
            label_Address.Text = "Emailová adresa:";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(620, 411);
            button_Cancel.Margin = new Padding(4, 5, 4, 5);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(112, 35);
            button_Cancel.TabIndex = 1;
            button_Cancel.Text = "Storno";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new System.Drawing.Point(498, 411);
            button_OK.Margin = new Padding(4, 5, 4, 5);
            button_OK.Name = "button_OK";
            button_OK.Size = new System.Drawing.Size(112, 35);
            button_OK.TabIndex = 2;
            button_OK.Text = "OK";
            button_OK.UseVisualStyleBackColor = true;
            // 
            // textBox_Password
            // 
            textBox_Password.Location = new System.Drawing.Point(22, 131);
            textBox_Password.Margin = new Padding(4, 5, 4, 5);
            textBox_Password.Name = "textBox_Password";
            textBox_Password.PasswordChar = '*';
            textBox_Password.Size = new System.Drawing.Size(348, 26);
            textBox_Password.TabIndex = 4;
            // 
            // label_Password
            // 
            label_Password.AutoSize = true;
            label_Password.Location = new System.Drawing.Point(18, 106);
            label_Password.Margin = new Padding(4, 0, 4, 0);
            label_Password.Name = "label_Password";
            label_Password.Size = new System.Drawing.Size(54, 20);
            label_Password.TabIndex = 3;
            label_Password.Text = "Heslo:";
            // 
            // textBox_Host
            // 
            textBox_Host.Location = new System.Drawing.Point(22, 218);
            textBox_Host.Margin = new Padding(4, 5, 4, 5);
            textBox_Host.Name = "textBox_Host";
            textBox_Host.Size = new System.Drawing.Size(678, 26);
            textBox_Host.TabIndex = 6;
            // 
            // label_Host
            // 
            label_Host.AutoSize = true;
            label_Host.Location = new System.Drawing.Point(18, 194);
            label_Host.Margin = new Padding(4, 0, 4, 0);
            label_Host.Name = "label_Host";
            label_Host.Size = new System.Drawing.Size(103, 20);
            label_Host.TabIndex = 5;
            label_Host.Text = "SMTP server:";
            // 
            // textBox_Port
            // 
            textBox_Port.Location = new System.Drawing.Point(24, 311);
            textBox_Port.Margin = new Padding(4, 5, 4, 5);
            textBox_Port.Name = "textBox_Port";
            textBox_Port.Size = new System.Drawing.Size(78, 26);
            textBox_Port.TabIndex = 8;
            // 
            // label_Port
            // 
            label_Port.AutoSize = true;
            label_Port.Location = new System.Drawing.Point(20, 286);
            label_Port.Margin = new Padding(4, 0, 4, 0);
            label_Port.Name = "label_Port";
            label_Port.Size = new System.Drawing.Size(42, 20);
            label_Port.TabIndex = 7;
            label_Port.Text = "Port:";
            // 
            // checkBox_UseSSL
            // 
            checkBox_UseSSL.AutoSize = true;
            checkBox_UseSSL.Location = new System.Drawing.Point(318, 311);
            checkBox_UseSSL.Margin = new Padding(4, 5, 4, 5);
            checkBox_UseSSL.Name = "checkBox_UseSSL";
            checkBox_UseSSL.Size = new System.Drawing.Size(114, 24);
            checkBox_UseSSL.TabIndex = 9;
            checkBox_UseSSL.Text = "Použít SSL";
            checkBox_UseSSL.UseVisualStyleBackColor = true;
            // 
            // button_Test
            // 
            button_Test.Location = new System.Drawing.Point(320, 411);
            button_Test.Margin = new Padding(4, 5, 4, 5);
            button_Test.Name = "button_Test";
            button_Test.Size = new System.Drawing.Size(112, 35);
            button_Test.TabIndex = 10;
            button_Test.Text = "Test";
            button_Test.UseVisualStyleBackColor = true;
            button_Test.Click += Button_Test_Click;
            // 
            // SmtpAccount_Form
            // 
            AcceptButton = button_OK;
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            ClientSize = new System.Drawing.Size(754, 465);
            Controls.Add(button_Test);
            Controls.Add(checkBox_UseSSL);
            Controls.Add(textBox_Port);
            Controls.Add(label_Port);
            Controls.Add(textBox_Host);
            Controls.Add(label_Host);
            Controls.Add(textBox_Password);
            Controls.Add(label_Password);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            Controls.Add(textBox_Address);
            Controls.Add(label_Address);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            Name = "SmtpAccount_Form";
            Text = "SMTP účet";
            ResumeLayout(false);
            PerformLayout();

        }


        #endregion Component Designer generated code

    }
}
