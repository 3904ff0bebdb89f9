using System;
using System.Windows.Forms;
using ME.WinForm;
using ME.EShop.Common;
using ME.Ut;
using FentaNex.Sys;
using ME.EShop.Forms;

namespace ME.EShop.UserControl
{
    public partial class UrlSeo: System.Windows.Forms.UserControl
	{
        public UrlSeo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every value is accepted here, including empty ones.
        /// </summary>
        public void CheckData()
        {
        }
                
        /// <summary>
        /// url must not be null. Its Title, URL and MetaDescription are shown unchanged.
        /// </summary>
        public void LoadData( ME.EShop.DataEx.Url url )
        {
            textBox_Title.Set( url.Title );
            textBox_URL.Set( url.URL );
            textBox_MetaDescription.Set( url.MetaDescription );
            UpdateControls();
        }

        /// <summary>
        /// Saves all three values trimmed, so leading and trailing spaces typed by the user are
        /// never stored.
        /// </summary>
        public void SaveData( ME.EShop.DataEx.Url url )
        {
            url.Title           = textBox_Title.GetTrim();
            url.URL             = textBox_URL.GetTrim();
            url.MetaDescription = textBox_MetaDescription.GetTrim();
         }

        #region Ostatni veci
        private void UpdateControls()
        {
            try
            {			
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }
        #endregion

    }
}
