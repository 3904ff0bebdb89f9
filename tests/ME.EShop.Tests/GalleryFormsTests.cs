using System.Linq;
using System.Windows.Forms;
using ME.Editor.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class GalleryFormsTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public GalleryFormsTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// The gallery editor as the region and resort dialogs open it for a new gallery: a name
        /// typed and OK inserts the gallery, and the returned gallery carries its new ID.
        /// </summary>
        [Fact]
        public void FotogalerieForm_OK_InsertsTheNewGallery()
        {
            var master = new MasterInfo { DataManagerCached = Shop.Login() };
            ME.EShop.DataEx.Fotogalerie fg;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<FotogalerieForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    form.Controls.Find("textBox_Nazev", true).Single().Text = "Oblast Kréta";
                    ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
                };
                timer.Start();
                fg = FotogalerieForm.RunForm(master, null, null);
            }
            Assert.NotEqual(0, fg.ID);
            Assert.Equal("Oblast Kréta", Shop.Login().SelectByID<ME.EShop.DataEx.Fotogalerie>(fg.ID).Nazev);
        }

        /// <summary>
        /// An image shown at another size than its file's: the local size is read from the file.
        /// </summary>
        [Fact]
        public void Image_LocalSize_IsTheSizeOfTheFile()
        {
            string strPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obrazek-" + System.Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new System.Drawing.Bitmap(30, 20)) bmp.Save(strPath, System.Drawing.Imaging.ImageFormat.Png);

            var image = new ME.EShop.Image(null, strPath, new System.Drawing.Size(60, 40));

            Assert.Equal(30, image.LocalWidth);
            Assert.Equal(20, image.LocalHeight);
            System.IO.File.Delete(strPath);
        }
    }
}
