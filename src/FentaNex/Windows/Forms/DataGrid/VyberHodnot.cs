/*
 * A modal list dialog for picking one of the allowed values of a cell. Run builds it, shows it and
 * maps the result: OK with a selected item gives that value and false, Prázdná gives null and
 * false, and anything else gives true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FentaNex.Windows.Forms.DataGrid
{
    /// <summary>
    /// Výběr jedné z povolených hodnot buňky. Run returns true when the user cancels; otherwise
    /// strSelected holds the chosen value, or null when the user chose an empty value.
    /// </summary>
    public class VyberHodnot : Form
    {
        private readonly ListBox listHodnoty = new ListBox { Dock = DockStyle.Fill };

        private VyberHodnot(IEnumerable<string> arrHodnoty)
        {
            Text = "Hodnota není povolena - vyberte hodnotu";
            StartPosition = FormStartPosition.CenterParent;
            Width = 320;
            Height = 360;
            listHodnoty.Items.AddRange(arrHodnoty.Cast<object>().ToArray());
            // Double-clicking an item confirms like OK; a double-click that selects nothing is
            // ignored.
            listHodnoty.DoubleClick += (s, e) => { if (listHodnoty.SelectedItem != null) DialogResult = DialogResult.OK; };

            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            var btnPrazdna = new Button { Text = "Prázdná", DialogResult = DialogResult.Ignore };
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.AddRange(new Control[] { btnStorno, btnPrazdna, btnOK });
            // The filled list is added before the bottom-docked panel so the panel takes the
            // bottom strip and the list fills the space above it.
            Controls.Add(listHodnoty);
            Controls.Add(panel);
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        public static bool Run(IEnumerable<string> arrHodnoty, out string strSelected)
        {
            strSelected = null;
            using (var form = new VyberHodnot(arrHodnoty))
            {
                DialogResult res = form.ShowDialog();
                if (res == DialogResult.OK && form.listHodnoty.SelectedItem != null)
                {
                    strSelected = (string)form.listHodnoty.SelectedItem;
                    return false;
                }
                // OK with nothing selected ends here and counts as a cancel; only Ignore (Prázdná)
                // returns false with strSelected left null.
                return res != DialogResult.Ignore;
            }
        }
    }
}
