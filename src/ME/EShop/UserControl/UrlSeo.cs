/*
 * Copies a Url's title, address and meta description into three text boxes and back. LoadData
 * fills the boxes and then runs UpdateControls, whose errors are shown through
 * ME.Ut.Message.Error; SaveData writes the trimmed box contents back into the same Url object, so
 * callers pass the object they want changed.
 */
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

        public void CheckData()
        {
        }
                
        public void LoadData( ME.EShop.DataEx.Url url )
        {
            Util.Set( textBox_Title, url.Title );
            Util.Set( textBox_URL, url.URL );
            Util.Set( textBox_MetaDescription, url.MetaDescription );
            UpdateControls();
        }

        public void SaveData( ME.EShop.DataEx.Url url )
        {
            url.Title           = Util.GetTrim(textBox_Title);
            url.URL             = Util.GetTrim(textBox_URL);
            url.MetaDescription = Util.GetTrim(textBox_MetaDescription);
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
