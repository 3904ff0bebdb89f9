/*
 * Edits the settings record that CKNastaveni.GetNastaveni returns. ShowEdit() fetches that record
 * on the cached data manager and hands it to the base dialog. The base copies the two season dates
 * and the unique-block checkbox into the controls through LoadData, and back out through SaveData
 * when OK is pressed. Only Update is overridden; the form has no CreateNew or Insert of its own.
 */
using System;
using System.Windows.Forms;
using ME.WinForm;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Edit dialog of the travel agency's settings record (CKNastaveni): the season's first and
	/// last day and the unique-block switch. The record is the one CKNastaveni.GetNastaveni
	/// returns (created on first use).
	/// </summary>
	public class FormCKNastaveni : ME.WinForm.FormEditBase
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker_ZacatekSezony;
		private System.Windows.Forms.DateTimePicker dateTimePicker_KonecSezony;
		private System.Windows.Forms.CheckBox checkBox_UniqueBlock;

		/// <summary>
		/// Get-only, so it is fixed by the constructor; ShowEdit() reads its cached data manager.
		/// </summary>
		private MasterInfo Master { get; }

		public FormCKNastaveni(MasterInfo master)
		{
			this.Master = master;
			InitializeComponent();
		}

		/// <summary>
		/// Opens the settings record for editing; OK saves it.
		/// </summary>
		public DialogResult ShowEdit()
		{
			// The base's ShowEdit receives null as objInfo.
			return ShowEdit(DataEx.CKNastaveni.GetNastaveni(Master.DataManagerCached), null);
		}

		public override void LoadData(IDataObjectBase obj)
		{
			// A direct cast, so a record of any other type throws InvalidCastException rather than
			// continuing with null.
			var objData = (DataEx.CKNastaveni)obj;
			Set(this.dateTimePicker_ZacatekSezony, objData.ZacatekSezony);
			Set(this.dateTimePicker_KonecSezony, objData.KonecSezony);
			Set(this.checkBox_UniqueBlock, objData.UniqueBlock);
		}

		public override void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
			var objData = (DataEx.CKNastaveni)obj;
			objData.ZacatekSezony = Get(this.dateTimePicker_ZacatekSezony);
			objData.KonecSezony = Get(this.dateTimePicker_KonecSezony);
			// The checkbox state is read directly, not through a Get helper.
			objData.UniqueBlock = this.checkBox_UniqueBlock.Checked;
		}

		protected override void Update(IDataObjectBase objData)
		{
			objData.Update();
		}

		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker_ZacatekSezony = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_KonecSezony = new System.Windows.Forms.DateTimePicker();
			this.checkBox_UniqueBlock = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 16);
			this.label1.Text = "Začátek sezóny:";
			// 
			// dateTimePicker_ZacatekSezony
			// 
			this.dateTimePicker_ZacatekSezony.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_ZacatekSezony.Location = new System.Drawing.Point(130, 16);
			this.dateTimePicker_ZacatekSezony.Name = "dateTimePicker_ZacatekSezony";
			this.dateTimePicker_ZacatekSezony.Size = new System.Drawing.Size(110, 20);
			this.dateTimePicker_ZacatekSezony.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 16);
			this.label2.Text = "Konec sezóny:";
			// 
			// dateTimePicker_KonecSezony
			// 
			this.dateTimePicker_KonecSezony.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_KonecSezony.Location = new System.Drawing.Point(130, 46);
			this.dateTimePicker_KonecSezony.Name = "dateTimePicker_KonecSezony";
			this.dateTimePicker_KonecSezony.Size = new System.Drawing.Size(110, 20);
			this.dateTimePicker_KonecSezony.TabIndex = 1;
			// 
			// checkBox_UniqueBlock
			// 
			this.checkBox_UniqueBlock.Location = new System.Drawing.Point(130, 76);
			this.checkBox_UniqueBlock.Name = "checkBox_UniqueBlock";
			this.checkBox_UniqueBlock.Size = new System.Drawing.Size(200, 20);
			this.checkBox_UniqueBlock.TabIndex = 2;
			this.checkBox_UniqueBlock.Text = "Unikátní blok";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(176, 112);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(256, 112);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Storno";
			this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// FormCKNastaveni
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 150);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker_ZacatekSezony);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker_KonecSezony);
			this.Controls.Add(this.checkBox_UniqueBlock);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Name = "FormCKNastaveni";
			this.Text = "Nastavení CK";
			this.ResumeLayout(false);
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			ManageCancelClick();
		}
	}
}
