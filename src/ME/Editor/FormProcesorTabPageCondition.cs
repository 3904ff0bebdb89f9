/*
 * Keeps a tab page in or out of a TabControl according to a condition that ShowOrHide evaluates on
 * each call.
 */
using ME.EShop.DataEx;
using System;
using System.Windows.Forms;

namespace ME.Editor
{
    public class FormProcesorTabPageCondition
    {
        public TabControl TabControl     { get; set; }
        public TabPage    TabPage        { get; set; }
        public Func<bool> FceShallBeThere { get; set; }
        public Func<int>  FcePageIndex  { get; set; }

        public FormProcesorTabPageCondition(TabControl tabControl, TabPage tabPage, Func<bool> fceShallBeThere, Func<int> fcePageIndex)
        {
            this.TabControl     = tabControl;
            this.TabPage        = tabPage;
            this.FceShallBeThere = fceShallBeThere;
            this.FcePageIndex  = fcePageIndex;
        }

        public void ShowOrHide()
        {
            // Nothing changes when the page's presence already matches the condition.
            bool bNowThere      = this.TabControl.TabPages.Contains(TabPage);
            bool bShallBeThere  = FceShallBeThere.Invoke();
            if (bShallBeThere == bNowThere) return;
            if (bShallBeThere)
            {
                // A null FcePageIndex yields no index, so the page is appended. Otherwise it is
                // inserted at the returned position.
                var idx = FcePageIndex?.Invoke();
                if (!idx.HasValue) this.TabControl.TabPages.Add(TabPage);
                else this.TabControl.TabPages.Insert(idx.Value, TabPage);
            }
            else this.TabControl.TabPages.Remove(TabPage);
        }
    }
}
