/*
 * Switches a Graphics object to antialiased smoothing for the length of a using block and restores
 * the earlier smoothing mode on Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ME.BaseForms
{
    public class UseAntiAlias : IDisposable
    {
        private readonly Graphics _g;
        private readonly SmoothingMode _old;

        public UseAntiAlias(Graphics g)
        {
            _g = g;
            _old = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.AntiAlias;
        }

        public void Dispose() => _g.SmoothingMode = _old;
    } // UseAntiAlias
}
