/*
 * Narrows a Graphics clip to its intersection with a path or region inside a using block and
 * restores the saved clip on Dispose, so nested uses keep narrowing it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ME.BaseForms
{
    public class UseClipping : IDisposable
    {
        private readonly Graphics _g;
        private readonly System.Drawing.Region _old;

        public UseClipping(Graphics g, GraphicsPath path)
        {
            _g = g;
            _old = g.Clip;

            // The clone is intersected so that the saved region stays unchanged for Dispose.
            System.Drawing.Region region = _old.Clone();
            region.Intersect(path);
            _g.Clip = region;
        }

        public UseClipping(Graphics g, System.Drawing.Region region)
        {
            _g = g;
            _old = g.Clip;

            System.Drawing.Region region2 = _old.Clone();
            region2.Intersect(region);
            _g.Clip = region2;
        }

        public void Dispose() => _g.Clip = _old;
    } // UseClipping
    
    
}
