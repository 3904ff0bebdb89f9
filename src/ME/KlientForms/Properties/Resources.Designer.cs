namespace ME.KlientForms.Properties
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Strongly typed accessor of the toolbar images of the list and edit forms (Resources.resx,
    /// manifest name ME.KlientForms.Properties.Resources).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ME.KlientForms.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _new => (System.Drawing.Bitmap)ResourceManager.GetObject("_new", resourceCulture);

        internal static System.Drawing.Bitmap disk => (System.Drawing.Bitmap)ResourceManager.GetObject("disk", resourceCulture);

        internal static System.Drawing.Bitmap exit => (System.Drawing.Bitmap)ResourceManager.GetObject("exit", resourceCulture);

        internal static System.Drawing.Bitmap go_jump => (System.Drawing.Bitmap)ResourceManager.GetObject("go_jump", resourceCulture);

        internal static System.Drawing.Bitmap mail_delete1 => (System.Drawing.Bitmap)ResourceManager.GetObject("mail_delete1", resourceCulture);

        internal static System.Drawing.Bitmap mail_new => (System.Drawing.Bitmap)ResourceManager.GetObject("mail_new", resourceCulture);

        internal static System.Drawing.Bitmap right1 => (System.Drawing.Bitmap)ResourceManager.GetObject("right1", resourceCulture);
    }
}
