/*
 * A user control that edits an EmailPrototype's message template, sender SMTP account, CC, BCC and
 * subject through a FormProcesor bound to that prototype. ProcesorInit must run before Save,
 * CheckNull or HasChanged, because it alone creates Procesor. It reads the template list and every
 * SmtpAccount from the prototype's own data source. It then registers each control with a getter
 * and setter on the prototype before calling EndInit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ME.EShop.DataEx;
using ME.EShop.Common;
using ME.BaseForms;
using ME.Editor;
using System.Linq;

namespace FentaNex.App.Klient.Forms
{
	/// <summary>
	/// Zapoklaždí šablony emailing.
	/// </summary>
	public class EmailPrototype_UserControl : UserControl, FentaNex.Sys.ISave, FentaNex.Sys.ICheckNull, FentaNex.Sys.IHasChanged
    {

		private Combo40 comboBox_SablonaEmailu;
		private Label label1;
		private Label label2;
		private TextBox textBox_CC;
		private TextBox textBox_BCC;
		private Label label3;
		private TextBox textBox_Subject;
		private Label label4;
		private Label label5;
		private Combo40 comboBox_Odesilatel;

        private IDataManager DataSource { get; set; }

        private EmailPrototype EmailPrototype { get; set; }


		/// <summary>
		/// Form procesor.
		/// </summary>
		private FormProcesor<EmailPrototype> Procesor { get; set; }


		/// <summary>
		/// Only builds the controls; nothing is bound until ProcesorInit is called.
		/// </summary>
		public EmailPrototype_UserControl()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Init.
		/// </summary>
		/// <param name="emailPrototype">Inicializovaný objekt. Nesmí být null.</param>
		/// <param name="typSablony">Typ šablony, které se budou nabízet ke zvolení.</param>
		/// <param name="strNullMember">Zobrazí se jako položka v comboboxu pro šablony. V případě null se tato položka v nabídce nezobrazí.</param>
		public void ProcesorInit(EmailPrototype emailPrototype, ETypSablony typSablony, string strNullMember)
		{
			// A null prototype throws here, before any property of the control is assigned.
			EmailPrototype = emailPrototype ?? throw new ArgumentNullException(nameof(emailPrototype));
			// The offered templates and accounts come from the data manager the edited prototype
			// belongs to.
			DataSource = emailPrototype.DataSource;

			Procesor = new FormProcesor<EmailPrototype>(this, EmailPrototype);
			

			var sablonyZprav = Sablona.GetSablonyTypu(typSablony, DataSource);
			// ToArray reads all accounts once, so the combo gets a fixed list.
			var smtpAccounts = DataSource.SelectAll<SmtpAccount>().ToArray();

			Procesor.AddComboItem(comboBox_SablonaEmailu, "Šablona emailu", sablonyZprav, a => a.Nazev,
				a => a.Sablona, (a, val) => a.Sablona = val, strNullMember);

			// Passing null means, by the parameter rule documented on ProcesorInit, the sender
			// combo offers no empty entry, unlike the template combo, which uses the caller's
			// choice.
			Procesor.AddComboItem(comboBox_Odesilatel, "Odesílatel", smtpAccounts, a => a.Address,
				a => a.SmtpAccount, (a, val) => a.SmtpAccount = val, strNullMember: null);

			Procesor.AddItem(textBox_CC, "Kopie (CC)", a => a.SendToCC, (a, val) => a.SendToCC = val);
			Procesor.AddItem(textBox_BCC, "Kopie (BCC)", a => a.SendToBCC, (a, val) => a.SendToBCC = val);
			// Subject is the only field registered with AddItemNotNull; CC and BCC use AddItem.
			Procesor.AddItemNotNull(textBox_Subject, "Předmět", a => a.Subject, (a, val) => a.Subject = val);

			// Called once, after every control has been registered.
			Procesor.EndInit();
		}


		/// <summary>
		/// These three delegate to Procesor, so calling them before ProcesorInit dereferences a
		/// null property.
		/// </summary>
		public void Save() => Procesor.SaveDataFromFormToObject();

		public void CheckNull() => Procesor.CheckData();

		public bool HasChanged() => Procesor.HasChanged();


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
			comboBox_SablonaEmailu = new Combo40();
			label1 = new Label();
			label2 = new Label();
			textBox_CC = new TextBox();
			textBox_BCC = new TextBox();
			label3 = new Label();
			textBox_Subject = new TextBox();
			label4 = new Label();
			label5 = new Label();
			comboBox_Odesilatel = new Combo40();
			SuspendLayout();
			// 
			// comboBox_SablonaEmailu
			// 
			comboBox_SablonaEmailu.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_SablonaEmailu.FceEquals = null;
			comboBox_SablonaEmailu.Location = new System.Drawing.Point(20, 41);
			comboBox_SablonaEmailu.MaxDropDownItems = 25;
			comboBox_SablonaEmailu.Name = "comboBox_SablonaEmailu";
			comboBox_SablonaEmailu.ReadOnly = false;
			comboBox_SablonaEmailu.Size = new System.Drawing.Size(519, 21);
			comboBox_SablonaEmailu.Sorted = true;
			comboBox_SablonaEmailu.TabIndex = 16;
			comboBox_SablonaEmailu.Value = null;
			comboBox_SablonaEmailu.ValueName = "";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(20, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(79, 13);
			label1.TabIndex = 17;
			label1.Text = "Šablona emailu";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(17, 134);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(60, 13);
			label2.TabIndex = 18;
			label2.Text = "Kopie (CC):";
			// 
			// textBox_CC
			// 
			textBox_CC.Location = new System.Drawing.Point(20, 151);
			textBox_CC.Name = "textBox_CC";
			textBox_CC.Size = new System.Drawing.Size(516, 20);
			textBox_CC.TabIndex = 19;
			// 
			// textBox_BCC
			// 
			textBox_BCC.Location = new System.Drawing.Point(20, 204);
			textBox_BCC.Name = "textBox_BCC";
			textBox_BCC.Size = new System.Drawing.Size(516, 20);
			textBox_BCC.TabIndex = 21;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(17, 187);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(96, 13);
			label3.TabIndex = 20;
			label3.Text = "Tajná kopie (BCC):";
			// 
			// textBox_Subject
			// 
			textBox_Subject.Location = new System.Drawing.Point(20, 255);
			textBox_Subject.Name = "textBox_Subject";
			textBox_Subject.Size = new System.Drawing.Size(516, 20);
			textBox_Subject.TabIndex = 23;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(17, 238);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(50, 13);
			label4.TabIndex = 22;
			label4.Text = "Předmět:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(20, 77);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(55, 13);
			label5.TabIndex = 25;
			label5.Text = "Odesílatel";
			// 
			// comboBox_Odesilatel
			// 
			comboBox_Odesilatel.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Odesilatel.FceEquals = null;
			comboBox_Odesilatel.Location = new System.Drawing.Point(20, 96);
			comboBox_Odesilatel.MaxDropDownItems = 25;
			comboBox_Odesilatel.Name = "comboBox_Odesilatel";
			comboBox_Odesilatel.ReadOnly = false;
			comboBox_Odesilatel.Size = new System.Drawing.Size(519, 21);
			comboBox_Odesilatel.Sorted = true;
			comboBox_Odesilatel.TabIndex = 24;
			comboBox_Odesilatel.Value = null;
			comboBox_Odesilatel.ValueName = "";
			// 
			// EmailPrototype_UserControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label5);
			Controls.Add(comboBox_Odesilatel);
			Controls.Add(textBox_Subject);
			Controls.Add(label4);
			Controls.Add(textBox_BCC);
			Controls.Add(label3);
			Controls.Add(textBox_CC);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(comboBox_SablonaEmailu);
			Name = "EmailPrototype_UserControl";
			Size = new System.Drawing.Size(582, 310);
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion Component Designer generated code

    }	// EmailPrototype_UserControl
}
