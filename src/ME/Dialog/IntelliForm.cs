/*
 * Gives derived dialogs two behaviours: each form type's last screen position is kept in a static
 * list for the whole process and reapplied when another instance of that type loads, and, when
 * enabled, Escape closes the form with Cancel and Enter closes it with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ME.Dialog
{
	public class IntelliForm : System.Windows.Forms.Form
	{
		private bool bCloseOnKeyEscape = false;

        static private SortedList ArrStored { get; } = new SortedList();

		public string TypeName { get { return this.GetType().FullName; } } 

		public IntelliForm()
		{
		}

		/// <summary>
		/// Turning this on also sets KeyPreview, so the form sees keys before its focused control
		/// does; turning it off leaves KeyPreview as it was.
		/// </summary>
		protected bool CloseOnKeyEscape { get { return this.bCloseOnKeyEscape; } set { if (value) KeyPreview = true; this.bCloseOnKeyEscape = value; } }
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (this.bCloseOnKeyEscape)
			{
				switch ((Keys)e.KeyChar)
				{
					case Keys.Escape:
						CloseCancel();
						e.Handled = true;
						return;

					case Keys.Enter:
						CloseOK();
						e.Handled = true;
						return;
				}
			}
			base.OnKeyPress(e);
		}

		protected void CloseOK()
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected void CloseCancel()
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void  OnLoad(EventArgs e)
		{
            base.OnLoad(e);

            if (ArrStored.ContainsKey(TypeName))
                    this.Location = (Point)ArrStored[TypeName];
        }

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
            // Windows reports a minimized form at -32000, so that position is not remembered.
            if (Location.X != -32000 && Location.Y != -32000)
            {
                ArrStored[TypeName] = Location;
            }

			base.OnClosing(e);
        }

	}
}
