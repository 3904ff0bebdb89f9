/*
 * Sets ClearType grid-fit text rendering on a Graphics object for a using block, restoring the
 * previous text rendering hint on Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace ME.BaseForms
{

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

    public void Dispose() => _g.TextRenderingHint = _old;
  } // UseClearTypeGridFit

}
