/*
 * Lets the user multiply the prices of a batch of products by one coefficient and save each
 * product. ShowIt stores the products, resets the controls and shows the modal dialog. The OK
 * handler reads both combo boxes and the coefficient, checks that the coefficient is between 0.1
 * and 10, and asks for confirmation, showing the change as a percentage. It then wraps each
 * product in a ProduktShell to reprice and save it. An error at any step is reported in a message
 * box, and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FentaNex.Sys;
using ME;
using ME.EShop.DataEx;
using FentaNex.Windows.Forms;

namespace ME.Editor.Forms
{
	/// <summary>
	/// Summary description for FormSlevaDescription.
	/// </summary>
	public class PreceneniForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBox_Target;
		private System.Windows.Forms.Label label_Info;
		private System.Windows.Forms.ComboBox comboBox_TypCeny;
		private System.Windows.Forms.NumericUpDown numericUpDown_Koeficient;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label2;


		#region Static methods

		public static void RunForm(Produkt[] arrProd)
		{
			using (var form = new PreceneniForm())
			{
				form.ShowIt(arrProd);
			}
		}
		#endregion

		#region Data members

		private Produkt[] arrProdukty = null;

		#endregion

		#region Ctor(s) + Dispose + CleanUp
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PreceneniForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Returns Cancel without showing anything when the array is empty. Otherwise it restores
		/// the defaults (coefficient 1, first entry in both combo boxes) before ShowDialog, so each
		/// showing starts from the same state.
		/// </summary>
		public DialogResult ShowIt(Produkt[] arrProdukty)
		{
			this.arrProdukty = arrProdukty;
			if (arrProdukty.Length == 0) return DialogResult.Cancel;

			// Nastavení subforem do DEFAULTkového stavu
			numericUpDown_Koeficient.Value = 1;
			comboBox_TypCeny.SelectedIndex = 0;
			comboBox_Target.SelectedIndex = 0;

			UpdateControls();
			return this.ShowDialog();
		}

		#endregion

		/// <summary>
		/// The label_Info caption is enabled only while the second price type (index 1) is
		/// selected; comboBox_Target stays enabled either way.
		/// </summary>
		private void UpdateControls()
		{
			this.label_Info.Enabled = comboBox_TypCeny.SelectedIndex == 1;
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					/**********************************
						* 1. Získání hodnot ze střádačů
						**********************************/
					bool doPrirazeneCenyProPortal = false;
					bool doDoporucenePartnerovyCeny = false;
					// Indexes 0 and 1 map to false and true; any other index, including -1 for no
					// selection, throws and ends in the error message below.
					switch (this.comboBox_TypCeny.SelectedIndex)
					{
						case 0:
							doPrirazeneCenyProPortal = false;
							break;
						case 1:
							doPrirazeneCenyProPortal = true;
							break;
						default: throw new Exception("Unimplemented");
					}
					switch (this.comboBox_Target.SelectedIndex)
					{
						case 0:
							doDoporucenePartnerovyCeny = false;
							break;
						case 1:
							doDoporucenePartnerovyCeny = true;
							break;
						default: throw new Exception("Unimplemented");
					}
					// The 0.1 to 10 range is enforced here rather than by the control, and a value
					// outside it stops before any product is touched.
					decimal koeficient = numericUpDown_Koeficient.Value;

					// kontrola kladnosti exponentu
					if (koeficient < 0.1M)
						throw new ExceptionMessage("Z bezpečnostních důvodů nesmí být koeficient menší než 0,1");
					if (koeficient > 10)
						throw new ExceptionMessage("Z bezpečnostních důvodů nesmí být koeficient větší než 10");

					/**********************************
						* 1. Dialog pro jistotu "=Are you sure?"
						**********************************/

					decimal zvyseniVProcentech = (koeficient - 1) * 100;
					string messageText;

					// The coefficient becomes a signed percentage: 1.25 gives 25, a 25% increase.
					// 0.8 gives -20, which is negated so the text reads as a 20% decrease. Exactly
					// 1 takes the increase branch as 0%.
					if (zvyseniVProcentech >= 0)
						messageText = ("Chystáte se zvýšit cenu " + arrProdukty.Length + " produktů o " +
								    ME.Ut.Obj.TrimZeroes(zvyseniVProcentech) + "%. Jste si jist(a)?");
					else
						messageText = ("Chystáte se snížit cenu " + arrProdukty.Length + " produktů o " +
												ME.Ut.Obj.TrimZeroes(-zvyseniVProcentech) + "%. Jste si jist(a)?");

					if (!ME.Ut.WinForm.Succeeded(ME.Ut.Message.WarningYNC(messageText)))
						return;

					// Products are repriced and saved one at a time; if one throws, the catch
					// reports it, and the products handled before it have already had UpdateSmart
					// called.
					foreach (var prod in arrProdukty)
					{
						ProduktShell ps = new ProduktShell(prod.DataSource, prod);
						ps.Precen_ForWeb(doPrirazeneCenyProPortal, doDoporucenePartnerovyCeny, koeficient);
						ps.UpdateSmart();
					}

					ME.Ut.Message.Info("Produkty byly přeceněny");
					// The designer gives button_OK a DialogResult of None, so the dialog closes
					// with OK only through this assignment, after every product was processed.
					DialogResult = DialogResult.OK;
					this.Close();
				}
				catch (Exception exc)
				{
					ME.Ut.Message.Error(exc);
				}
			}
		}

		/// <summary>
		/// Genializovaný přemapovaný destruktor
		/// </summary>
		/// <param name="disposing"></param>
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

		private void ComboBox_TypCeny_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				UpdateControls();
			});
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreceneniForm));
			this.comboBox_Target = new System.Windows.Forms.ComboBox();
			this.label_Info = new System.Windows.Forms.Label();
			this.comboBox_TypCeny = new System.Windows.Forms.ComboBox();
			this.numericUpDown_Koeficient = new System.Windows.Forms.NumericUpDown();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Koeficient)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBox_Target
			// 
			this.comboBox_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Target.Items.AddRange(new object[] {
			"Prodejní ceny",
			"Doporučené ceny"});
			this.comboBox_Target.Location = new System.Drawing.Point(148, 44);
			this.comboBox_Target.Name = "comboBox_Target";
			this.comboBox_Target.Size = new System.Drawing.Size(168, 21);
			this.comboBox_Target.TabIndex = 14;
			// 
			// label_Info
			// 
			this.label_Info.Location = new System.Drawing.Point(12, 44);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(160, 16);
			this.label_Info.TabIndex = 13;
			this.label_Info.Text = "Výsledek bude uložen do:";
			this.label_Info.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBox_TypCeny
			// 
			this.comboBox_TypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TypCeny.Items.AddRange(new object[] {
			"Prodejní cenu",
			"Doporučenou cenu"});
			this.comboBox_TypCeny.Location = new System.Drawing.Point(12, 12);
			this.comboBox_TypCeny.Name = "comboBox_TypCeny";
			this.comboBox_TypCeny.Size = new System.Drawing.Size(168, 21);
			this.comboBox_TypCeny.TabIndex = 11;
			this.comboBox_TypCeny.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TypCeny_SelectedIndexChanged);
			// 
			// numericUpDown_Koeficient
			// 
			this.numericUpDown_Koeficient.DecimalPlaces = 6;
			this.numericUpDown_Koeficient.Increment = new decimal(new int[] {
			1,
			0,
			0,
			393216});
			this.numericUpDown_Koeficient.Location = new System.Drawing.Point(437, 12);
			this.numericUpDown_Koeficient.Name = "numericUpDown_Koeficient";
			this.numericUpDown_Koeficient.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_Koeficient.TabIndex = 10;
			this.numericUpDown_Koeficient.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_OK.Location = new System.Drawing.Point(339, 87);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(72, 23);
			this.button_OK.TabIndex = 8;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(426, 87);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(72, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "Storno";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(185, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(271, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "všech vybraných produktů vynásobit koeficientem:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// PreceneniForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(539, 128);
			this.Controls.Add(this.comboBox_Target);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.comboBox_TypCeny);
			this.Controls.Add(this.numericUpDown_Koeficient);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PreceneniForm";
			this.Text = "Přecenění";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Koeficient)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
