using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ME.EShop.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class LoginTests : IClassFixture<ShopServerFixture>
    {
        readonly ShopServerFixture Shop;
        public LoginTests(ShopServerFixture shop) { Shop = shop; }

        /// <summary>
        /// What "Otevřít web" shows: the login form. A wrong password brings the program's error box
        /// and leaves the form usable; the right one then signs in to the stand-in.
        /// </summary>
        [Fact]
        public void LoginForm_WrongPasswordShowsError_ThenRightOneSignsIn()
        {
            bool bErrorShown = false;
            bool bOk;
            string strWeb;
            using (var login = new Login())
            using (var timer = new Timer { Interval = 100 })
            {
                int nStep = 0;
                timer.Tick += (s, e) =>
                {
                    if (!login.Visible) return;
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != login && f.Visible);
                    if (box != null) { bErrorShown = true; box.Close(); return; }
                    if (nStep == 2) return;
                    login.Controls.Find("comboBox_Web", true).Single().Text = Shop.Url;
                    login.Controls.Find("textBox_Jmeno", true).Single().Text = "admin";
                    login.Controls.Find("textBox_Password", true).Single().Text = nStep == 0 ? "spatne-heslo" : "shop123";
                    nStep++;
                    // after this tick returns: Mono does not tick a timer again while its handler runs,
                    // and the error box is modal
                    login.BeginInvoke((System.Action)(() => login.Controls.Find("button_Prihlasit", true).OfType<Button>().Single().PerformClick()));
                };
                timer.Start();
                bOk = login.RunLogin(out strWeb, out _, out _, false);
            }
            Assert.True(bErrorShown);
            Assert.True(bOk);
            Assert.StartsWith(Shop.Url.TrimEnd('/'), strWeb.TrimEnd('/'));
        }

        /// <summary>
        /// A web that asks for a newer client: the update's download fails with an error box, and
        /// Storno then reports no sign-in, as the password was never checked.
        /// </summary>
        [Fact]
        public void LoginForm_FailedClientUpdateThenStorno_IsNotSignedIn()
        {
            bool bOk;
            int nBoxes = 0;
            string strUpdateServer = Environment.GetEnvironmentVariable("ME_UPDATE_SERVER");
            using (var web = new LocalHttpServer((rq, body, rs) =>
            {
                if (rq.Url.AbsolutePath == "/universal.api") return Encoding.UTF8.GetBytes("{\"ReturnValue\":{\"LastKlientVersion40\":9.99}}");
                if (rq.Url.AbsolutePath == "/need-https.aspx") return Encoding.UTF8.GetBytes("FALSE");
                rs.StatusCode = 404; // the setup download fails
                return new byte[0];
            }))
            using (var login = new Login())
            using (var timer = new Timer { Interval = 100 })
            {
                Environment.SetEnvironmentVariable("ME_UPDATE_SERVER", web.Url.TrimEnd('/'));
                bool bClicked = false;
                timer.Tick += (s, e) =>
                {
                    if (!login.Visible) return;
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != login && f.Visible);
                    if (box != null) { nBoxes++; box.Close(); return; }
                    if (bClicked && nBoxes == 0) return;
                    login.Controls.Find("comboBox_Web", true).Single().Text = web.Url;
                    login.Controls.Find("textBox_Jmeno", true).Single().Text = "admin";
                    login.Controls.Find("textBox_Password", true).Single().Text = "shop123";
                    string strButton = bClicked ? "button_Cancel" : "button_Prihlasit";
                    bClicked = true;
                    login.BeginInvoke((Action)(() => login.Controls.Find(strButton, true).OfType<Button>().Single().PerformClick()));
                };
                timer.Start();
                try { bOk = login.RunLogin(out _, out _, out _, false); }
                finally { Environment.SetEnvironmentVariable("ME_UPDATE_SERVER", strUpdateServer); }
            }
            Assert.Equal(2, nBoxes); // the new-version notice, then the failed download
            Assert.False(bOk);
        }
    }
}
