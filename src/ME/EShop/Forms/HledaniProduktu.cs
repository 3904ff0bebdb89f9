/*
 * Lets the user pick one or more named items from a caller-supplied array by typing a filter, and
 * returns the picked items when the dialog ends successfully. Hledej loads the items into
 * ArrProdukty keyed by Nazev, and TextChangedAction fills the list box with every key that matches
 * the current text. After ShowDialog, the selected keys are mapped back to items. The Open button
 * and a double-click open ProduktForm for the selected entry when it is a Produkt. Resizing keeps
 * the buttons at a fixed distance from the bottom edge, using offsets measured in the constructor,
 * and the last size is kept in a static field for the next instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FentaNex;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using ME.WinForm;
using ME.EShop.Data;
using ME.EShop.DataEx;
using ME.Editor.Forms;

namespace ME.EShop.Forms
{
	public class HledaniProduktu : System.Windows.Forms.Form, IMultiClosingForm
	{
		private System.Windows.Forms.ListBox listBox_Nalezeno;
		private System.Windows.Forms.TextBox textBox_Hledej;
		private System.Windows.Forms.Button button_Otevrit;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Label label_Nalezene;
		private System.Windows.Forms.Label label_Najit;

		/// <summary>
		/// These offsets are distances from the form's right and bottom edges, measured once after
		/// InitializeComponent.
		/// </summary>
		private System.Drawing.Point posButtonOtevrit;
		private System.Drawing.Point posButtonStorno;
		private System.Drawing.Point posButtonOK;
		private System.Drawing.Size sizeNalezeno;
		private System.Drawing.Size sizeHledej;
		/// <summary>
		/// This field is static, so all instances share it; its default size of zero fails the
		/// minimum-size check, so the first dialog keeps its designer size.
		/// </summary>
		private static System.Drawing.Size lastKnownSize;

		private DataManagerCached DataManagerCached
		{
			get;
		}

		private IMultiClosingForm FormCaller
		{
			get;
		}



		/// <summary>
		/// OnSizeChanged can already fire inside InitializeComponent, before any offsets exist, so
		/// the layout code waits for this flag.
		/// </summary>
		private bool PositionsReady
		{
			get;
		}



		/// <summary>
		/// This flag is set after the saved size is restored, so size changes made during
		/// construction are never recorded as the last known size.
		/// </summary>
		private bool Initialized
		{
			get;
		}




		public string TextNajit
		{
			get { return label_Najit.Text; }
			set { label_Najit.Text = value; }
		}
		public string TextNalezene
		{
			get { return label_Nalezene.Text; }
			set { label_Nalezene.Text = value; }
		}



		/// <summary>
		/// Items are keyed by Nazev, so when two items share a name the later one overwrites the
		/// earlier and only one is listed.
		/// </summary>
		private FentaNex.Collections.Generic.SafeDictionary<string, IHasNazev> ArrProdukty
		{
			get;
		} = new FentaNex.Collections.Generic.SafeDictionary<string, IHasNazev>();















		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public HledaniProduktu(DataManagerCached dataSource, IMultiClosingForm formCaller)
		{
			DataManagerCached = dataSource;
			FormCaller = formCaller;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// For example, if Height is 480 and the Open button's Y is 416, the stored offset is
			// 64; after a resize to 600, OnSizeChanged moves the button to Y = 536.
			posButtonOtevrit = new Point(Width - button_Otevrit.Location.X, Height - button_Otevrit.Location.Y);
			posButtonStorno = new Point(Width - button_Cancel.Location.X, Height - button_Cancel.Location.Y);
			posButtonOK = new Point(Width - button_OK.Location.X, Height - button_OK.Location.Y);
			sizeHledej = new Size(Width - textBox_Hledej.Width, Height - textBox_Hledej.Height);
			sizeNalezeno = new Size(Width - listBox_Nalezeno.Width, Height - listBox_Nalezeno.Height);
			PositionsReady = true;
			// The saved size is applied only when both dimensions reach MinimumSize (296 x 264).
			if (lastKnownSize.Width >= MinimumSize.Width && lastKnownSize.Height >= MinimumSize.Height)
				Size = lastKnownSize;
			Initialized = true;

			// Nothing is selected yet, so this call disables the Open button.
			UpdateControls();
		}


		public T HledejSingle<T>(T[] arrData)
			where T : class, IHasNazev
		{
			// Uses single-selection mode and returns null when the dialog is cancelled or nothing
			// is selected.
			return Hledej(arrData, false).FirstOrDefault();
		}
		public T[] HledejMulti<T>(T[] arrData)
			where T : class, IHasNazev
		{
			return Hledej(arrData, true);
		}
		/// <summary>
		/// bReturnMode set to true allows extended multi-selection; set to false, only one row can
		/// be selected.
		/// </summary>
		public T[] Hledej<T>(T[] arrData, bool bReturnMode)
			where T : class, IHasNazev
		{
			if (bReturnMode)
				listBox_Nalezeno.SelectionMode = SelectionMode.MultiExtended;
			else
				listBox_Nalezeno.SelectionMode = SelectionMode.One;

			// The dictionary is refilled before filtering, so the list reflects this call's array
			// under the text box's current text; on a fresh form that text is empty, so every item
			// is listed.
			ArrProdukty.Clear();
			foreach (T iData in arrData)
				ArrProdukty[iData.Nazev] = iData;

			TextChangedAction();

			if (this.ShowDialog().Succeeded())
			{
				List<T> lsRetVal = new List<T>();

				foreach (string sKlic in listBox_Nalezeno.SelectedItems)
				{
					// Selected items are the key strings, and entries that are not of type T are
					// skipped by the as cast.
					T iData = ArrProdukty[sKlic] as T;
					if (iData == null) continue;
					lsRetVal.Add(iData);
				}

				return lsRetVal.ToArray();
			}
			else
			{
				// On a non-successful result an empty array is returned instead of null.
				return new T[0];
			}
		}


		public void CloseMulti()
		{
			this.Close();
			// Closing is passed on to the calling form as well, so a chain of IMultiClosingForm
			// callers closes together.
			if (FormCaller != null) FormCaller.CloseMulti();
		}

		private void UpdateControls()
		{
			button_Otevrit.Enabled = (listBox_Nalezeno.SelectedItem != null);
		}

		private void TextChangedAction()
		{
			listBox_Nalezeno.Items.Clear();

			// The text is trimmed first, so "  abc " filters the same way as "abc", and blank text
			// keeps every key.
			string sSrarchFor = textBox_Hledej.Text.Trim();
			List<string> lsMatched = new List<string>();

			foreach (KeyValuePair<string, IHasNazev> kvp in ArrProdukty)
			{
				string sKlic = kvp.Key;
				if (sSrarchFor.Length <= 0 || Ut.Text.IndexOfNoCase(sSrarchFor, sKlic) >= 0)
				{
					lsMatched.Add(sKlic);
				}
			}


			object[] arrToAdd = lsMatched.ToArray();
			// The whole result is added in one AddRange call instead of item by item.
			listBox_Nalezeno.Items.AddRange(arrToAdd);

			// Clearing the list drops the selection, so the Open button state is recomputed.
			UpdateControls();
		}




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Nalezene = new System.Windows.Forms.Label();
			this.listBox_Nalezeno = new System.Windows.Forms.ListBox();
			this.textBox_Hledej = new System.Windows.Forms.TextBox();
			this.label_Najit = new System.Windows.Forms.Label();
			this.button_Otevrit = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Nalezene
			// 
			this.label_Nalezene.Location = new System.Drawing.Point(16, 72);
			this.label_Nalezene.Name = "label_Nalezene";
			this.label_Nalezene.Size = new System.Drawing.Size(360, 16);
			this.label_Nalezene.TabIndex = 7;
			this.label_Nalezene.Text = "Nalezené produkty:";
			// 
			// listBox_Nalezeno
			// 
			this.listBox_Nalezeno.Location = new System.Drawing.Point(16, 88);
			this.listBox_Nalezeno.Name = "listBox_Nalezeno";
			this.listBox_Nalezeno.Size = new System.Drawing.Size(408, 316);
			this.listBox_Nalezeno.TabIndex = 6;
			this.listBox_Nalezeno.SelectedIndexChanged += new System.EventHandler(this.ListBox_Nalezeno_SelectedIndexChanged);
			this.listBox_Nalezeno.DoubleClick += new System.EventHandler(this.ListBox_Nalezeno_DoubleClick);
			// 
			// textBox_Hledej
			// 
			this.textBox_Hledej.Location = new System.Drawing.Point(16, 32);
			this.textBox_Hledej.Name = "textBox_Hledej";
			this.textBox_Hledej.Size = new System.Drawing.Size(408, 20);
			this.textBox_Hledej.TabIndex = 5;
			this.textBox_Hledej.TextChanged += new System.EventHandler(this.TextBox_Hledej_TextChanged);
			// 
			// label_Najit
			// 
			this.label_Najit.Location = new System.Drawing.Point(16, 16);
			this.label_Najit.Name = "label_Najit";
			this.label_Najit.Size = new System.Drawing.Size(392, 16);
			this.label_Najit.TabIndex = 4;
			this.label_Najit.Text = "Najít produkt:";
			// 
			// button_Otevrit
			// 
			this.button_Otevrit.Image = global::ME.KlientForms.Properties.Resources.mail_new;
			this.button_Otevrit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.button_Otevrit.Location = new System.Drawing.Point(32, 416);
			this.button_Otevrit.Name = "button_Otevrit";
			this.button_Otevrit.Size = new System.Drawing.Size(85, 23);
			this.button_Otevrit.TabIndex = 8;
			this.button_Otevrit.Text = "Otevřít";
			this.button_Otevrit.Click += new System.EventHandler(this.Button_Otevrit_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(336, 416);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "Storno";
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(256, 416);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 23);
			this.button_OK.TabIndex = 10;
			this.button_OK.Text = "OK";
			// 
			// HledaniProduktu
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(440, 454);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Otevrit);
			this.Controls.Add(this.label_Nalezene);
			this.Controls.Add(this.listBox_Nalezeno);
			this.Controls.Add(this.textBox_Hledej);
			this.Controls.Add(this.label_Najit);
			this.MinimumSize = new System.Drawing.Size(296, 264);
			this.Name = "HledaniProduktu";
			this.Text = "Vyhledávání produktu";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ShowVyber()
		{
			using (new FentaNex.Windows.Forms.CursorWait(this))
			{
				try
				{
					// In multi-select mode SelectedItem is only the first selected key, so only
					// that entry is opened.
					string sKlic = listBox_Nalezeno.SelectedItem as string;
					if (sKlic == null) return;

					// Only Produkt entries open the editor; other IHasNazev types do nothing here.
					Produkt iProd = ArrProdukty[sKlic] as Produkt;
					if (iProd == null) return;

					ProduktForm.RunForm(DataManagerCached, null, iProd);
				}
				catch (Exception ex)
				{
					ME.Ut.Message.Error(ex);
				}
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (PositionsReady)
			{
				// Only the Y coordinates follow the bottom edge; each X coordinate stays as
				// designed.
				button_Otevrit.Location = new Point(button_Otevrit.Location.X, Height - posButtonOtevrit.Y);
				button_Cancel.Location = new Point(button_Cancel.Location.X, Height - posButtonStorno.Y);
				button_OK.Location = new Point(button_OK.Location.X, Height - posButtonOK.Y);

				listBox_Nalezeno.Size = new System.Drawing.Size(Width - sizeNalezeno.Width, Height - sizeNalezeno.Height);
				// The search box only widens; its height stays fixed.
				textBox_Hledej.Size = new System.Drawing.Size(Width - sizeHledej.Width, textBox_Hledej.Size.Height);
			}
			if (Initialized)
				lastKnownSize = this.Size;

			base.OnSizeChanged(e);
		}

		private void TextBox_Hledej_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Filter errors are shown as a message instead of escaping the TextChanged event.
				TextChangedAction();
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void ListBox_Nalezeno_DoubleClick(object sender, EventArgs e)
		{
			ShowVyber();
		}

		private void Button_Otevrit_Click(object sender, EventArgs e)
		{
			ShowVyber();
		}

		private void ListBox_Nalezeno_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
	}
}
