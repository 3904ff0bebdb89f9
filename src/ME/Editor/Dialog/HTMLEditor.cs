/*
 * Modal plain-text editor for HTML, where the caller sets HTMLData, shows the form and reads the
 * text back. Upravit reparses the text through Doc and replaces it with the resulting OuterHTML.
 * OnSizeChanged keeps the text box filling the window below the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.FileFormat.Html;
using ME.Dialog;
using ME.Html;
using ME;

namespace ME.Editor.Dialog
{
	/// <summary>
	///  HTMLEditor
	/// </summary>
	public class HTMLEditor : IntelliForm
	{
		#region Attributes

		private TextBox textBox_HTML;
		private Button button_OK;
		private Button button_Storno;
		private Button button_Upravit;

		#region Properties

		/// <summary>
		/// HTMLText
		/// </summary>
		public string HTMLData
		{
			get { return textBox_HTML.Text; }
			set { this.textBox_HTML.Text = value; }
		}

		/// <summary>
		///  WordWrap
		/// </summary>
		public bool WordWrap
		{
			get { return textBox_HTML.WordWrap; }
			set { textBox_HTML.WordWrap = value; }
		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		#endregion

		#region Construction

		/// <summary>
		///  Konstruktor
		/// </summary>
		public HTMLEditor()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		/// <summary>
		///  PŇi zmÄ›nÄ› velikosti okna
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			// The box keeps its top edge and fills the rest of the client area from x = 0. For
			// example, a 624×461 client with the top at 40 gives bounds (0, 40, 624, 421).
			int HTMLEditor_Y = textBox_HTML.Location.Y;
			int HTMLEditor_Height = ClientSize.Height - HTMLEditor_Y;
			textBox_HTML.SetBounds(0, HTMLEditor_Y, ClientSize.Width, HTMLEditor_Height);
			base.OnSizeChanged(e);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_HTML = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Storno = new System.Windows.Forms.Button();
			this.button_Upravit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox_HTML
			// 
			this.textBox_HTML.AcceptsReturn = true;
			this.textBox_HTML.AcceptsTab = true;
			this.textBox_HTML.AllowDrop = true;
			this.textBox_HTML.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.textBox_HTML.Location = new System.Drawing.Point(8, 40);
			this.textBox_HTML.MaxLength = 1000000;
			this.textBox_HTML.Multiline = true;
			this.textBox_HTML.Name = "textBox_HTML";
			this.textBox_HTML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox_HTML.Size = new System.Drawing.Size(616, 416);
			this.textBox_HTML.TabIndex = 0;
			this.textBox_HTML.Text = "";
			this.textBox_HTML.WordWrap = false;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(8, 8);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			// 
			// button_Storno
			// 
			this.button_Storno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Storno.Location = new System.Drawing.Point(88, 8);
			this.button_Storno.Name = "button_Storno";
			this.button_Storno.Size = new System.Drawing.Size(64, 23);
			this.button_Storno.TabIndex = 2;
			this.button_Storno.Text = "Storno";
			// 
			// button_Upravit
			// 
			this.button_Upravit.Location = new System.Drawing.Point(248, 8);
			this.button_Upravit.Name = "button_Upravit";
			this.button_Upravit.TabIndex = 3;
			this.button_Upravit.Text = "Upravit";
			this.button_Upravit.Click += new System.EventHandler(this.Button_Upravit_Click);
			// 
			// HTMLEditor
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Storno;
			this.ClientSize = new System.Drawing.Size(624, 461);
			this.Controls.Add(this.button_Upravit);
			this.Controls.Add(this.button_Storno);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.textBox_HTML);
			this.Name = "HTMLEditor";
			this.Text = "HTMLEditor";
			this.ResumeLayout(false);

		}
		#endregion

		private void Button_Upravit_Click(object sender, EventArgs e)
		{
		  try
		  {
			// The text is replaced only after a successful parse. Any exception is shown as an
			// error message, and the text is left unchanged.
			Doc doc = new Doc();
			doc.LoadFromString(textBox_HTML.Text);
		   textBox_HTML.Text = doc.OuterHTML;
		  }
		  catch (Exception ex)
		  {
			ME.Ut.Message.Error(ex);
		  }
		}

   }
}
