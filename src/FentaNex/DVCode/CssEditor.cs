/*
 * Offers a disposable editor type whose BringToFront, Close and Dispose calls all return without
 * doing anything.
 */
using System;

namespace FentaNex.DVCode
{
    public class CssEditor : IDisposable
    {
        public void BringToFront() { }


        public void Close() { }


        public void Dispose() { }

    }
}
