/*
 * Shows a colour swatch panel next to a picker button, and clicking either one opens ColorForm.
 * The dialog starts from the swatch's current colour and the colours already used in the engine's
 * document, and a successful result is stored through ColorValue, which also repaints the swatch.
 * SetBase must supply the engine before the first click.
 */
using System;
using System.Drawing;
using System.Resources;

namespace ME.Editor.UserControl
{
    public class ColorProps : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel_BorderColor;
        private System.Windows.Forms.Button button_BorderColor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
        private WebEngine engine;
        private Dialog.ColorForm ColorForm { get; }
        /// <summary>
        /// Kept apart from the panel colour so that a null value can exist, meaning no single
        /// colour, while the panel shows Transparent.
        /// </summary>
        private Color? RealColor = null; // for now can be null as it's set from mismatched values

        public ColorProps()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            ColorForm = new Dialog.ColorForm();
        }

        public void SetBase(WebEngine engine)
        {
            this.engine = engine;
        }
        public Color? ColorValue
        {
            get { return RealColor; }
            set {
                RealColor = value;
                // A null value paints the swatch Transparent, and that is the colour the dialog
                // opens with on the next pick.
                panel_BorderColor.BackColor = value ?? Color.Transparent;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorProps));
			this.panel_BorderColor = new System.Windows.Forms.Panel();
			this.button_BorderColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// panel_BorderColor
			// 
			this.panel_BorderColor.BackColor = System.Drawing.Color.Black;
			this.panel_BorderColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_BorderColor.Location = new System.Drawing.Point(8, 8);
			this.panel_BorderColor.Name = "panel_BorderColor";
			this.panel_BorderColor.Size = new System.Drawing.Size(33, 20);
			this.panel_BorderColor.TabIndex = 16;
			this.panel_BorderColor.Click += new System.EventHandler(this.Panel_BorderColor_Click);
			// 
			// button_BorderColor
			// 
			this.button_BorderColor.Image = ((System.Drawing.Image)(resources.GetObject("button_BorderColor.Image")));
			this.button_BorderColor.Location = new System.Drawing.Point(40, 8);
			this.button_BorderColor.Name = "button_BorderColor";
			this.button_BorderColor.Size = new System.Drawing.Size(20, 20);
			this.button_BorderColor.TabIndex = 17;
			this.button_BorderColor.Click += new System.EventHandler(this.Button_BorderColor_Click);
			// 
			// ColorProps
			// 
			this.Controls.Add(this.panel_BorderColor);
			this.Controls.Add(this.button_BorderColor);
			this.Name = "ColorProps";
			this.Size = new System.Drawing.Size(64, 32);
			this.ResumeLayout(false);

		}

		#region My private metods
		private void SelectBorderColor() 
		{
			ColorForm.ColorValue = panel_BorderColor.BackColor;
            ColorForm.UsedColors = engine.Browser.AxDoc.UsedColors();
			// ColorValue changes only when Ut.WinForm.Succeeded accepts the dialog result, so a
			// cancelled dialog leaves both the stored value and the swatch as they were.
			if (Ut.WinForm.Succeeded(ColorForm.ShowDialog())) {
				ColorValue = ColorForm.ColorValue;
			 }
		}
		#endregion

		#region Event handlers
		private void Button_BorderColor_Click(object sender, System.EventArgs e)
		{
			SelectBorderColor();
		}
		private void Panel_BorderColor_Click(object sender, System.EventArgs e)
		{
			SelectBorderColor();
		}
		#endregion
	}
}
