using ME.Editor;
using System;
using System.Windows.Forms;

namespace ME.EShop.Forms {
    /// <summary>
    /// Provides a custom <see cref="ToolStripMenuItem"/>
    /// </summary>
    public class ToolStripMenuItem_Action:ToolStripMenuItem {
        /// <summary>
        /// Gets or sets the Action on click
        /// </summary>
        public Action ActionOnClick { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolStripMenuItem_Action"/> class.
        /// </summary>
        /// <param name="engine">The engine.</param>
        public ToolStripMenuItem_Action(WebEngine engine) => Engine = engine;

        /// <summary>
        /// Raises the <see cref="E:Click" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnClick(EventArgs e) {
            // Checked before anything else, so a click on an item with no action assigned throws
            // here and neither the engine nor the application form is reached.
            if (ActionOnClick == null) throw new NullReferenceException("ActionOnClick is null");
            // The action runs through the form's undo-aware waiting routine instead of being
            // invoked directly, and base.OnClick is never called, so Click event handlers don't
            // fire.
            Engine.AppForm.TryUndoFunWait(ActionOnClick);
           }
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        private WebEngine Engine { get; }
    }
}
