/*
 * Owns a WebEngine and disposes of it when the manager itself is disposed.
 */
using System;
using System.Web;
using ME.Editor;
using ME.EShop.DataEx;
using mshtml;


namespace ME.EShop
{
    public class EditManagerx : IDisposable
    {
        /// <summary>
        /// Clears the field after disposing, so further Dispose calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (engine != null)
            {
                engine.Dispose();
                engine = null;
            }
        }

        #region Views

        public WebEngine Engine { get { return engine; } }
        private WebEngine engine = null;

        #endregion
    }
}
