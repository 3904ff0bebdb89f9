/*
 * Modal dialog for an inclusive range of arrival dates. All state lives in the two date pickers:
 * NastupOd and NastupDo write into them through ME.Ut.WinForm.SetDatum and read them back as dates
 * only. Only Button_OK_Click closes the dialog with OK, and only after checking the range. Storno
 * closes it with Cancel through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Dialog for the range of arrival dates that the rooming list and the insurer export cover.
	/// The caller sets NastupOd/NastupDo before ShowDialog and reads them back after OK.
	/// </summary>
	public class FormRoomingListSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker_NastupOd;
		private System.Windows.Forms.DateTimePicker dateTimePicker_NastupDo;
		private System.ComponentModel.Container components = null;

		public FormRoomingListSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// First arrival day that is included (the time of day is dropped).
		/// </summary>
		public DateTime NastupOd
		{
			// Date turns a picked 14:30 into midnight of the same day, so the range check and the
			// caller see whole days.
			get { return dateTimePicker_NastupOd.Value.Date; }
			set { ME.Ut.WinForm.SetDatum(dateTimePicker_NastupOd, value); }
		}

		/// <summary>
		/// Last arrival day that is included (the time of day is dropped).
		/// </summary>
		public DateTime NastupDo
		{
			get { return dateTimePicker_NastupDo.Value.Date; }
			set { ME.Ut.WinForm.SetDatum(dateTimePicker_NastupDo, value); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker_NastupOd = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_NastupDo = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nástup od:";
			// 
			// dateTimePicker_NastupOd
			// 
			this.dateTimePicker_NastupOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_NastupOd.Location = new System.Drawing.Point(96, 16);
			this.dateTimePicker_NastupOd.Name = "dateTimePicker_NastupOd";
			this.dateTimePicker_NastupOd.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker_NastupOd.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nástup do:";
			// 
			// dateTimePicker_NastupDo
			// 
			this.dateTimePicker_NastupDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_NastupDo.Location = new System.Drawing.Point(96, 48);
			this.dateTimePicker_NastupDo.Name = "dateTimePicker_NastupDo";
			this.dateTimePicker_NastupDo.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker_NastupDo.TabIndex = 3;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(64, 88);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(144, 88);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Storno";
			// 
			// FormRoomingListSettings
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(234, 126);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.dateTimePicker_NastupDo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker_NastupOd);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRoomingListSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Období nástupu";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A range that ends before it starts is refused and the dialog stays open.
		/// </summary>
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			// Both sides are whole dates, so an equal start and end passes, and only an end before
			// the start is refused.
			if (NastupDo < NastupOd)
			{
				ME.Ut.Message.Error("Datum \"do\" je před datem \"od\"");
				dateTimePicker_NastupDo.Focus();
				return;
			}
			// DialogResult is set here rather than on the button, so the check above can keep the
			// dialog open; Enter also lands here because button_OK is the AcceptButton.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
