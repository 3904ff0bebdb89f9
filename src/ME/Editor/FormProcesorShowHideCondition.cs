/*
 * Pairs a control with a visibility predicate; each ShowOrHide call evaluates the predicate and
 * shows or hides the control, doing nothing when the control is null.
 */
using System;
using System.Windows.Forms;

namespace ME.Editor
{
    public class FormProcesorShowHideCondition
    {
        private Control Control { get; }
        private Func<bool> FceVisible { get; }

        public FormProcesorShowHideCondition(Control control, Func<bool> fceVisible)
        {
            Control = control;
            FceVisible = fceVisible;
        }

        public void ShowOrHide()
        {
            if (Control != null)
            {
                if (FceVisible()) Control.Show();
                else Control.Hide();
            }
        }
    }
}
