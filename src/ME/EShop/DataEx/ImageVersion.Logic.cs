/*
 * Adds derived views to ImageVersion: the EditableContentToImageVersion rows linked to it, and its
 * requested and true dimensions as Size values.
 */
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Funkce implementující logiku objektu
    /// </summary> 
    public partial class ImageVersion
    {

        public virtual EditableContentToImageVersion[] EditableContentToImageVersionArr
        {
            get { return this.Kids_EditableContentToImageVersion; }
        }

        /// <summary>
        /// Width and Height form the requested size, while TrueWidth and TrueHeight are held
        /// separately and are returned by TrueSize.
        /// </summary>
        public System.Drawing.Size RequestedSize
        {
            get { return new System.Drawing.Size(Width, Height); }
        }

        public System.Drawing.Size TrueSize
        {
            get { return new System.Drawing.Size(TrueWidth, TrueHeight); }
        }
    }
}
