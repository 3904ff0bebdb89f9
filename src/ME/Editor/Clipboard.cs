using FentaNex.Sys;
using FentaNex.FileFormat.Html;
using ME.EShop.DataEx;
using ME.EShop.Common;
using System;
using System.IO;
using ME.Html;

using ME.Internet;
using System.Net;

namespace ME.Editor
{
  /// <summary>
  /// Class for getting data from and to the clipbard.
  /// </summary>
  public class Clipboard
  {
    /// <summary>
    /// Every clipboard action works through this engine's browser document and undo stack, so its
    /// browser and document must exist before any edit command is called.
    /// </summary>
    private readonly WebEngine engine;
    /// <summary>
    /// Create a Clipboard reader/writer.
    /// </summary>
    /// <param name="engine">The WebEngine to work with.</param>
    public Clipboard(WebEngine engine)
    {
      this.engine = engine;
    }

    /// <summary>
    /// Select all selectable data.
    /// </summary>
    public void SelectAll() {
      // Each command runs inside its own undo box, so one undo step reverts the whole action.
      using(engine.IUndo.NewBox())
        engine.Browser.AxDoc.execCommand("SelectAll", true, null);
    }//SelectAll


    /// <summary>
    /// Cut the selection to clipboard.
    /// </summary>
    public void Cut()
    {
      using (engine.IUndo.NewBox())
        engine.Browser.AxDoc.execCommand("Cut", true, null);
    }//Cut

    /// <summary>
    /// Copy the selection to clipboard.
    /// </summary>
    public void Copy()
    {
      using (engine.IUndo.NewBox())
        engine.Browser.AxDoc.execCommand("Copy", true, null);
    }//Copy

    /// <summary>
    /// Paste clipboard.
    /// </summary>
    public void Paste()
    {
      using (engine.IUndo.NewBox())
      {
        //stav clipboard objektu
        System.Windows.Forms.IDataObject cd = System.Windows.Forms.Clipboard.GetDataObject();
        // storno, neobsahuje-li schránka žádná data
        if (cd == null)
        {
          // An empty clipboard leaves the document untouched; the undo box is still opened and
          // disposed.
          return;
        }
        // předvložený OuterHTML dokumentu pro porovnání obsahu pro zísákání nového textu
        string strHTMLStart = engine.Browser.AxDoc.OuterHTML();
        //"PasteHTML" is not working with /t/n/t !!!
        engine.Browser.AxDoc.execCommand("Paste", true, null);
        // OuterHTML dokumentu po vložení
        string strHTMLNew = engine.Browser.AxDoc.OuterHTML();
        // získání nového textu
        string strInsertText = strHTMLNew.GetDifferentCenterThis(strHTMLStart);
        // Only the pasted fragment is parsed, so image rewriting never touches images that were
        // already on the page.
        Doc docAdd = new Html.Doc();
        docAdd.LoadFromString(strInsertText);

        // Images are imported before the document is rebuilt, because their new addresses must be
        // in the fragment when it is spliced back.
        bool updated = UpdateImagesEx(docAdd);
        // When the fragment has no images, the browser's own paste result stays as it is and no
        // reload happens.
        if (updated)
        {
          // Replace changes every occurrence of the fragment text, so a fragment that also appears
          // elsewhere in the page is rewritten there too.
          string docWithImagesCorrected = strHTMLNew.Replace(strInsertText, docAdd.OuterHTMLNoDoctype);

          Html.Doc newDoc = new Doc();
          newDoc.LoadFromString(docWithImagesCorrected);
          Html.Element elemBody = newDoc.Body;
          if (elemBody != null)
          {
            // Only the body is written back; head content keeps the state the paste left it in.
            engine.Browser.AxDoc.body.innerHTML = elemBody.InnerHTML;
          }
        }
      }
    }//Paste

    /// <summary>
    /// Updates images in the HTML document (imports it from the database or from the internet).
    /// </summary>
    /// <param name="doc">The HTML document to work with.</param>
    /// <returns>true if an image has been updated</returns>
    private bool UpdateImagesEx(Doc doc)
    {
      // Every img element in the fragment is processed, including ones whose source fails to load
      // or is not an image.
      Html.Element[] arrImg = doc.GetAllElementsOfType("img");
      foreach (Html.Element elemIMG in arrImg)
        UpdateImage(elemIMG);

      // True means at least one img element exists, not that any of them was actually imported.
      return arrImg.Length != 0;
    }//UpdateImagesEx

    //archive or normal image?
    private void UpdateImage(Html.Element elemIMG)
    {
      // An image wrapped in a link is imported from the link target, so the full-size image behind
      // a thumbnail is stored rather than the thumbnail itself.
      var atag = elemIMG.GetParentOfType("a");
      if (atag != null)
      {
        string href = atag.HREF_Absolute;
        string strMime;
        try
        {
          // A first request reads only the content type, so HTML pages linked around images are
          // not downloaded as image data.
          using (var wr = HttpClient.GetResponse(href)) //load image from internet
          {
            strMime = wr.ContentType;
          }

          if (IsImageType(strMime)) //?not HTML page
          {
            //Link
            byte[] arrImageDataL = HttpClient.GetByteData(href);
            string strImgFileNameL = Path.GetFileName(href);
            //regi image
            ImageOriginal imgOriginalL = ImageOriginal.RegisterImageByDataOnClient(strImgFileNameL, arrImageDataL, engine.DataManagerCached);
            //create image version
            ImageVersion imgVersionL = imgOriginalL.FindOrCreateVersion_FitInner_OnKlient(atag.ImageSize);
            // The original is saved before versions are derived from it, so the versions refer to
            // a stored record.
            imgOriginalL.UpdateSmart();
            // The link is resized to the anchor's image size and the img source to its own size;
            // both come from the same imported original.
            atag.HREF = imgVersionL.AbsoluteURLWithoutDomain; //update link in the HTML
            imgVersionL.UpdateSmart();

            //SRC
            //create image version
            ImageVersion imgVersionS = imgOriginalL.FindOrCreateVersion_FitInner_OnKlient(elemIMG.ImageSize);
            elemIMG.SRC = imgVersionS.AbsoluteURLWithoutDomain; //update link in the HTML
            imgVersionS.UpdateSmart();
          }
        }
        catch (WebException ex)
        {
          // Network failures on linked images are turned into a message for the user; failures in
          // the unlinked branch below propagate unchanged.
          throw new ExceptionMessage("Nepodařilo se načíst odkaz " + href + "\n" + ex.Message);
        }
      }
      else //SRC version
      {
        string src = elemIMG.SRC_Absolute;
        // Images without an absolute source, such as some inline ones, are left as pasted.
        if (src.IsEmpty()) 
          return;

        string strMime = null;
        using (var wr = HttpClient.GetResponseEx(src)) //load image from internet
        {
          strMime = wr.ContentType;
        }
        // Responses that are not JPEG, PNG or GIF keep their original source address.
        if (IsImageType(strMime)) //?not HTML page
        {
          byte[] arrImageData = HttpClient.GetByteData(src);
          string strImgFileName = Path.GetFileName(src);
          ImageOriginal imgOriginal = ImageOriginal.RegisterImageByDataOnClient(strImgFileName, arrImageData, engine.DataManagerCached);
          imgOriginal.UpdateSmart();
          ImageVersion imgVersion = imgOriginal.FindOrCreateVersion_FitInner_OnKlient(elemIMG.ImageSize);
          elemIMG.SRC = imgVersion.AbsoluteURLWithoutDomain;
          imgVersion.UpdateSmart();
        }
      }
    }

    private bool IsImageType(string strMime)
    {
      // The comparison ignores case, but a content type carrying parameters such as a charset will
      // not match.
      switch (strMime.ToLower())
      {
        case "image/jpeg":
        case "image/png":
        case "image/gif":
          return true;
        default:
          return false;
      }
    }//IsImageType

    /// <summary>
    /// Paste as a pure text (original editor).
    /// </summary>
    public void PastePureText()
    {
      using (engine.IUndo.NewBox())
      {
        string txt = ME.Ut.Clipboard.GetTextFromClipboard();
        if (txt.IsNotEmpty())
        {
          // The plain text is converted to HTML first, so characters in it show as text rather
          // than being read as markup.
          txt = ME.Html.Writer.ConvertPureTextToHTML(txt);
          engine.Browser.AxDoc.PasteHTMLAtCaretPosition(txt);
        }
      }
    }//PastePureText

    /// <summary>
    /// Paste as a HTML.
    /// </summary>
    public void PasteAsHTML()
    {
      using (engine.IUndo.NewBox())
      {
        string txt = ME.Ut.Clipboard.GetTextFromClipboard();
        // The clipboard text is inserted as markup without conversion, so tags in it become real
        // elements.
        if (txt.IsNotEmpty())
          engine.Browser.AxDoc.PasteHTMLAtCaretPosition(txt);
      }
    }//PasteAsHTML

    /// <summary>
    /// Copy html content of the document to the clipboard.
    /// </summary>
    public void HtmlToClipboard()
    {
      string strHTML = engine.Browser.AxDoc.OuterHTML();
      System.Windows.Forms.Clipboard.SetDataObject(strHTML);
      ME.Ut.Message.Info("HTML kód je uložen do schránky");
    }//HtmlToClipboard

    /// <summary>
    /// Copy html content of the document editable part to the clipboard.
    /// </summary>
    public void EditableHTMLToClipboard()
    {
      string strHTML = null;
      mshtml.IHTMLElement pTop = engine.Browser.AxDoc.FirstEditableElement();
      if (pTop != null)
        strHTML = pTop.innerHTML;

      // The second argument keeps the data on the clipboard after the application exits; when
      // there is no editable element, empty text is put there.
      System.Windows.Forms.Clipboard.SetDataObject(strHTML ?? "", true);
    }//EditableHTMLToClipboard

    /// <summary>
    /// Copy url of the current page to the clipboard.
    /// </summary>
    public void URLToClipboard()
    {
      // Null checks run all along the chain, so a missing browser or document gives a null address
      // instead of an exception here.
      string strURL = engine?.Browser?.AxDoc?.url; 
      System.Windows.Forms.Clipboard.SetDataObject(strURL);
      ME.Ut.Message.Info("URL stránky je uložena do schránky");
    }//URLToClipboard

    //========================================================================
    // Funkce pro vložení obsahu textu z clipboardu bez formátování
    //========================================================================

    // Odstranění formátování u části těla dokumentu
    // strShortHtmlText část těla dokumentu obsahující pouze element, jehož atributy se mají zkontrolovat
    // a bDestroyThisElemTags určuje formátování elementu
    public void RemoveFormatting(ref ME.Ut.Element elem, out Boolean bDestroyThisElemTags, Object objParam)
    {
      // Only font and strong tags are removed; table structure and every other tag are kept.
      switch (elem.strTagName)
      {
        case "table":
        case "td":
        case "tr":
        case "col":
        case "colgroup":
        case "tbody":
          bDestroyThisElemTags = false;
          break;
        case "font":
        case "strong":
          bDestroyThisElemTags = true;
          break;
        default:
          bDestroyThisElemTags = false;
          break;
      }//switch

    }//RemoveFormatting

    // vložení clipboard bez formátování
    public void PasteWithoutFormatting()
    {
      // The body is captured before the undo box opens, so the comparison starts from the document
      // as it was before the paste.
      string strHTMLStart = engine.Browser.AxDoc.body.innerHTML;
      using (engine.IUndo.NewBox())
      {
        engine.Browser.AxDoc.execCommand("Paste", true, null);
        string strHTMLWithPast = engine.Browser.AxDoc.body.innerHTML;

        // The pasted part is found as the text between the longest common prefix and suffix of the
        // body before and after the paste.
        int lenSameBegin = ME.Ut.Text.GetCommonBeginLength(strHTMLWithPast, strHTMLStart);
        int lenSameEnd = ME.Ut.Text.GetCommonEndLength(strHTMLWithPast, strHTMLStart);
        string strPastedInnerHTML = strHTMLWithPast.Substring(lenSameBegin, strHTMLWithPast.Length - lenSameBegin - lenSameEnd);
        string strPastedInnerHTMLWithoutFormatting = ME.Ut.ParserHtml.RebuildHTMLElems(strPastedInnerHTML, new ME.Ut.ParserHtml.UpdatingElemsRoutine(RemoveFormatting));

        string strHTMLFinal = strHTMLWithPast.Substring(0, lenSameBegin);
        strHTMLFinal += strPastedInnerHTMLWithoutFormatting;
        strHTMLFinal += strHTMLWithPast.Substring(strHTMLWithPast.Length - lenSameEnd);
        // Writing the rebuilt body back replaces the whole document body, not just the pasted
        // range.
        engine.Browser.AxDoc.body.innerHTML = strHTMLFinal;
      }
    }//PasteWithoutFormatting
  }//class
}//namespace
