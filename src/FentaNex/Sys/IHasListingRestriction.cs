using System;


namespace FentaNex.Sys {
  public static class IHasParent_Extensions {

    /// <summary>
    /// Vrací 0, pokud žádný parent není, 1 pokud 1 parent. Atd.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    /// <param name="nMaxDepth"></param>
    /// <returns></returns>
    public static int GetParentDepth<T>(this IHasParent<T> obj, int nMaxDepth) where T : class, IHasParent<T> {

      // když už je nMaxDepth zápora, není potřeba vysl=ovat
      if ((nMaxDepth <=0 ) || (obj.Parent == null))
        return 0;
      // Depth is counted recursively. nMaxDepth caps the recursion, which also stops a cycle in
      // the parent chain from looping forever.
      return 1 + GetParentDepth(obj.Parent, nMaxDepth - 1);
    } //-------------------------------------------------

    /// <summary>
    /// True when the chain reaches at least nMaxDepth parents. If nMaxDepth is zero or less, the
    /// result is always true.
    /// </summary>
    public static Boolean IsMaxDepthReached<T>(this IHasParent<T> obj, int nMaxDepth) where T : class, IHasParent<T>
    => GetParentDepth(obj , nMaxDepth) >= nMaxDepth;


  } //-----------------------------------------------

} //=======================================
