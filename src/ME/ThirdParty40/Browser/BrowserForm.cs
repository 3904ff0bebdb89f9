using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace ME.ThirdParty40.Browser
{
    /// <summary>
    /// Loads a page in a hidden browser, so that the page's scripts build its content, and gives
    /// the document's HTML once the wait is over.
    /// </summary>
    public class BrowserForm : Form
    {
        System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser() { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        public BrowserForm()
        {
            this.Controls.Add(browser);
        }

        /// <summary>
        /// Waits nWaitMilliseconds after starting the navigation, pumping messages meanwhile; null
        /// when no document has loaded by then.
        /// </summary>
        public static string GetHTML(string strURL, int nWaitMilliseconds)
        {
            using (BrowserForm form = new BrowserForm())
            {
                form.browser.Navigate(strURL);

                Stopwatch sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < nWaitMilliseconds)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                return form.browser.Document?.Body?.Parent?.OuterHtml;
            }
        }
    }
}
