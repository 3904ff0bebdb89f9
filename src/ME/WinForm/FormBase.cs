/*
 * Base form that refreshes its controls while the application is idle. OnLoad hooks
 * Application.Idle outside the designer, each idle pass calls UpdateControls for subclasses to
 * override, and OnClosing unhooks it. ShowNew and ShowEdit throw unless overridden, and Dispose
 * offers a DisposeMainMenu hook.
 */
using ME.Dialog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ME.WinForm
{
	public class FormBase : IntelliForm
	{        
        #region Idle
        private EventHandler IdleEventHandler { get;}
        #endregion

        #region Constructor
        public FormBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            IdleEventHandler = new EventHandler(OnIdle);
		}
		#endregion
		
    #region ShowNew (objInfo)
    public virtual bool ShowNew(object objInfo)
    {
        throw new Exception("Implement this");
    }
    #endregion

    #region ShowEdit (obj, objInfo)
    public virtual DialogResult ShowEdit(object obj, object objInfo)
    {
        throw new Exception("Implement this");
    }
        #endregion

        #region ShowEdit (obj, objInfo)
        public virtual DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
        {
            // Casting to object routes this overload to the general ShowEdit, so a subclass
            // overriding only that one serves both.
            return ShowEdit((object)obj, objInfo);
        }
        #endregion

        #region ShowEditPureObject (obj)
        // userdoc "ShowEdit"
        public virtual void ShowEditPureObject(IDataObjectBase obj)
        {
        }
        #endregion

        #region UpdateControls
        // userdoc "Update"
        protected virtual void UpdateControls()
		{
		}

		protected virtual void DisposeMainMenu()
		{
		}
		
		protected virtual void OnIdle(object sender, EventArgs e)
		{
			UpdateControls();
		}
		#endregion
		
		#region Cleanup
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// InitializeComponent always creates components, so on a normal dispose this
					// hook runs before the container is released.
					DisposeMainMenu();
					components.Dispose();
				}
			}
			base.Dispose( disposing );

            System.GC.Collect();
		}
		#endregion

		#region Designer generated code
		private System.ComponentModel.Container components = null;

        // contentdoc "InitializeComponent"
        private void InitializeComponent()
		{
			components = new Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "WinForm";
		}
		#endregion
		
		#region SetApplicationEventHandlers
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!this.DesignMode)
				Application.Idle += IdleEventHandler;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Closing handlers run inside base.OnClosing and may cancel; the handler is removed
			// only when the form really closes, since the static Idle event would otherwise keep
			// the form referenced.
			if (!e.Cancel)
				Application.Idle -= IdleEventHandler;
		}
		#endregion
	}
}
