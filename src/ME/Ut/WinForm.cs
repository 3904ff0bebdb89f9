/*
 * Static helpers for Windows Forms controls: they stamp a dated note into a text box, store an
 * empty date in a DateTimePicker as its minimum date, search tree views by tag, text or point,
 * clamp NumericUpDown values, and shift or resize controls by offsets. The methods are
 * independent, except that the tree searches recurse through their TreeNode overloads and the
 * point search relies on IsPointInsideRectangle.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace ME.Ut
{
	public class WinForm
	{
		WinForm () { }

		static public void PridejPoznamku(TextBox textBox, string strJmeno)
		{
			// The header ends with three line breaks. Length - 4 puts the caret after the first
			// one, on the empty line below the header, leaving one blank line before the earlier
			// text.
			string strPoznamka = DateTime.Today.ToShortDateString() + " " + strJmeno + ": \r\n\r\n\r\n";
			int nSelectionStart = strPoznamka.Length - 4;
			// TrimStart with an empty array strips leading whitespace, so blank lines at the start
			// of the earlier text do not pile up under the new header.
			textBox.Text = strPoznamka + textBox.Text.TrimStart  ( new char [] {} );
			textBox.Focus();
			textBox.SelectionStart = nSelectionStart;
			textBox.SelectionLength = 0;
		}

		/// <summary>
		///  Nastaví datum, pozor nebere ohled na čas, který je nastaven na 0!!
		/// </summary>
		static public void SetDatum(DateTimePicker picker, DateTime date)
		{
			// A date at or before MinDate cannot be shown, so the picker holds MinDate plus the
			// given time of day; GetDatum reads that date back as DateTime.MinValue, the marker
			// for no date.
			if ( date > picker.MinDate )
				picker.Value = date;
			else
			{
				picker.Value = picker.MinDate;
				picker.Value = picker.Value.AddMilliseconds (  date.TimeOfDay.TotalMilliseconds );
			}
		}

		/// <summary>
		///    vrací neaktivní datum !! vrací MinValue
		/// </summary>
		static public DateTime GetDatum ( DateTimePicker picker )
		{
			// Only the date part is compared, so a time of day stored by SetDatum still counts as
			// empty.
			if ( picker.Value.Date == picker.MinDate )
				return DateTime.MinValue;
			else
				return picker.Value;
		}


		static public TreeNode FindTreeNodeByTag(TreeView tree, object tag)
		{
			// Only top-level nodes are compared, and the tag object is compared by reference; a
			// non-matching node with children triggers a debug assertion.
			foreach (TreeNode node in tree.Nodes)
			{
				if (node.Tag == tag)
					return node;
				else if (node.Nodes.Count > 0)
					Debug.Assert(false);
			}
			return null;
		}

		/// <summary>
		/// Searches depth-first, parent before children, and returns the first node whose text
		/// matches ignoring case.
		/// </summary>
		static public TreeNode FindTreeNodeByNameNoCase(TreeView tree, string strName)
		{
			foreach (TreeNode node in tree.Nodes)
			{
				if (Text.EqualNoCase(node.Text, strName))
					return node;
				else if (node.Nodes.Count > 0)
				{
					TreeNode node2 = FindTreeNodeByNameNoCase(node, strName);
					if (node2 != null)
						return node2;
				}
			}
			return null;
		}

		/// <summary>
		///    Metoda vyhledá node na základě jména, provede rekurzivní metodu
		///    projdu stromem nodů.
		/// </summary>
		static public TreeNode FindTreeNodeByNameNoCase(TreeNode nodeMain, string strName)
		{
			foreach (TreeNode node in nodeMain.Nodes)
			{
				if (Text.EqualNoCase(node.Text, strName))
					return node;
				else if (node.Nodes.Count > 0)
				{
					TreeNode node2 = FindTreeNodeByNameNoCase(node, strName);
					if (node2 != null)
						return node2;
				}
			}
			return null;
		}

        /// <summary>
        ///  Zjistí zda bod leží ve čtverci (v nějakém okně)
        /// </summary>
        /// <param name="rect">Čtverec, okno</param>
        /// <param name="p">Bod</param>
        static public bool IsPointInsideRectangle(Rectangle rect, Point p)
        {
            // Both edges are inclusive: for a rectangle at 0,0 sized 10 by 10, Right is 10 and the
            // point 10,10 counts as inside, unlike with Rectangle.Contains.
            if (p.X < rect.Left || rect.Right < p.X ||
                p.Y < rect.Top || rect.Bottom < p.Y)
                return false;
            return true;
        }

        // Změní tak zvaně bezpečně velikost položky, protože může vyvolat
        // exception nastavením hodnoty mimo rozsah
        static public void SafeSetValue(NumericUpDown ctrl, double val)
        {
            SafeSetValue(ctrl, (decimal)val);
        }
        static public void SafeSetValue(NumericUpDown ctrl, long val)
        {
            SafeSetValue(ctrl, (decimal)val);
        }
        static public void SafeSetValue(NumericUpDown ctrl, decimal val)
        {
            // Clamps to Minimum and then Maximum: with a range of 0 to 100, 150 sets 100 and -5
            // sets 0.
            val = Math.Max(val, ctrl.Minimum);
            val = Math.Min(val, ctrl.Maximum);
            ctrl.Value = val;
        }
        // Metoda zajistí, že v comboboxu bude vždy nejaký index nějaké hodnoty
        static public void ValidateSelection(ComboBox combo)
        {
            if (combo.SelectedIndex < 0)
            {
                // Assumes the combo has at least one item; setting index 0 on an empty list
                // throws.
                combo.SelectedIndex = 0;
            }
        }

        static public bool Succeeded(DialogResult res)
        {
            return res == DialogResult.OK || res == DialogResult.Yes;
        }

        /// <summary>
        /// Location and Size are struct properties, so a new value is built and assigned; changing
        /// X or Width on the returned copy would not move or resize the control.
        /// </summary>
        static public void MoveLocation(Control ctrl, int nDeltaX, int nDeltaY)
        {
            ctrl.Location = new Point(ctrl.Location.X + nDeltaX, ctrl.Location.Y + nDeltaY);
        }

        static public void ResizeControl(Control ctrl, int nDeltaX, int nDeltaY)
        {
            ctrl.Size = new Size(ctrl.Size.Width + nDeltaX, ctrl.Size.Height + nDeltaY);
        }

        /// <summary>
        /// Searches child nodes depth-first, testing each node's Bounds before its children, and
        /// descends only into expanded nodes, because collapsed children are not drawn.
        /// </summary>
        static TreeNode GetNodeAtPosition(TreeNode nodeParent, Point position)
        {
            foreach (TreeNode node in nodeParent.Nodes)
            {
                if (IsPointInsideRectangle(node.Bounds, position))
                {
                    return node;
                }

                if (node.IsExpanded)
                {
                    TreeNode rnode = GetNodeAtPosition(node, position);
                    if (rnode != null) return rnode;
                }
            }
            return null;

        }

        /// <summary>
        /// position is in the tree view's client coordinates, the space TreeNode.Bounds uses.
        /// </summary>
        static public TreeNode GetNodeAtPosition(TreeView treeView, Point position)
        {
            foreach (TreeNode node in treeView.Nodes)
            {
                if (IsPointInsideRectangle(node.Bounds, position))
                {
                    return node;
                }

                if (node.IsExpanded)
                {
                    TreeNode rnode = GetNodeAtPosition(node, position);
                    if (rnode != null) return rnode;
                }
            }
            return null;
        }
    }
}
