/*
 * Three disposable scopes that each change one Graphics setting (smoothing mode, text rendering
 * hint or clip) and put the saved value back on Dispose; meant for using blocks and, when nested,
 * disposed in reverse order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace FentaNex.Windows.Forms.Rendering.Office2007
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

    public void Dispose() { _g.SmoothingMode = _old; }
    }

  public class UseClearTypeGridFit : IDisposable 
    {
    private readonly Graphics _g;
    private readonly TextRenderingHint _old;

    public UseClearTypeGridFit(Graphics g)
      {
      _g = g;
      _old = _g.TextRenderingHint;
      _g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
      }

    public void Dispose() { _g.TextRenderingHint = _old; }
    }

  public class UseClipping : IDisposable
    {
    private readonly Graphics _g;
    private readonly Region _old;

    public UseClipping(Graphics g, GraphicsPath path)
      {
      _g = g;
      // The Clip getter returns a copy, so the saved region is unaffected by later clip changes;
      // with no clip set it is infinite, and intersecting it leaves just the path.
      _old = g.Clip;
      using(Region newClip = _old.Clone())
        {
        newClip.Intersect(path);
        // Assigning copies the region into the Graphics, so newClip can be disposed when the using
        // block ends.
        _g.Clip = newClip; 
        }
      }

    public UseClipping(Graphics g, Region region)
      {
      _g = g;
      _old = g.Clip;
      using(Region newClip = _old.Clone())
        {
        newClip.Intersect(region);
        _g.Clip = newClip;
        }
      }

    public void Dispose() { _g.Clip = _old; }
    }
  }
