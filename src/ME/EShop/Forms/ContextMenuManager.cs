/*
 * Builds the right-click menu of the embedded HTML editor each time it opens, reusing the
 * application form's ContextMenuStrip. ShowContextMenu clears the strip and works out which
 * element the click refers to. If that element is editable, it fills the strip with editing
 * sections: clipboard, text, element formats, a table submenu, links, format removal and the HTML
 * editor. Otherwise it adds edit, new and delete items for the shop data objects found at the
 * click and behind the current URL. Items and separators are created once and re-added on each
 * opening, and the public one-line handlers run editor commands through the form's TryUndoFunWait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using ME.EShop.DataEx;
using ME.EShop.Forms;
using ME.WebBrowser;
using ME.EShop.Common;
using ME.Editor.Dialog;
using FentaNex.FileFormat.Html;
using ME.Ut;

using ME.Editor;

namespace ME.EShop.Forms {
  /// <summary>
  /// Holds one set of pre-built menu items for the life of the WebEngine passed to the constructor.
  /// The per-showing state, which is the strip's items and SeparatorsUsed, is reset by Clear at the
  /// start of ShowContextMenu.
  /// </summary>
  public class ContextMenuManager {
    /// <summary>
    /// Number of separators from Separators handed out since the last Clear, which is also the
    /// index of the next one GetNextAvailableSeparator returns.
    /// </summary>
    int SeparatorsUsed;
    readonly WebEngine WebEngine;
    readonly AppForm AppForm;
    readonly WebBrowserEx Browser;
    readonly ME.EShop.DataEx.DataManagerCached DataManagerCached;
    readonly ContextMenuStrip ContextPrvky;
    readonly ToolStripItemCollection ContextMenuItems;

    /// <summary>
    /// Pool of separators that only grows. A showing with three section breaks uses entries 0 to 2,
    /// and a later showing reuses them instead of allocating new ones.
    /// </summary>
    readonly List<ToolStripSeparator> Separators = new List<ToolStripSeparator>();

    /// <summary>
    /// Data-object and clipboard items built once in the constructor. AddItem overwrites their Text
    /// and ActionOnClick each time they are shown.
    /// </summary>
    readonly ToolStripMenuItem_Action Item_PageEdit;
    readonly ToolStripMenuItem_Action Item_ClanekNew;
    readonly ToolStripMenuItem_Action Item_ClanekEdit;
    readonly ToolStripMenuItem_Action Item_ClanekDelete;
    readonly ToolStripMenuItem_Action Item_ProduktEdit;
    readonly ToolStripMenuItem_Action Item_ProduktClone;
    readonly ToolStripMenuItem_Action Item_ProduktDelete;
    readonly ToolStripMenuItem_Action Item_KategorieEdit;
    readonly ToolStripMenuItem_Action Item_AkceEdit;
    readonly ToolStripMenuItem_Action Item_AkceNew;
    readonly ToolStripMenuItem_Action Item_Vyjmout;
    readonly ToolStripMenuItem_Action Item_Kopirovat;
    readonly ToolStripMenuItem_Action Item_Vlozit;
    readonly ToolStripMenuItem_Action Item_VlozitJakoHTML;
    readonly ToolStripMenuItem_Action Item_VlozitJakoProstyText;

    /// <summary>
    /// Fills the strip for a click in editable content. FilterOutInnerElements reduces the selected
    /// elements before any section inspects them. The order of the Append calls is the order of
    /// sections in the menu, and each section that adds items closes itself with a pooled
    /// separator.
    /// </summary>
    public void ProcessContextMenu_HtmlEdit( Point pointMouseInAppForm ) {
      var listElemSel = WebEngine.Selection.SelectedElements().FilterOutInnerElements().ToList();
      var obj = WebEngine.CurrentUrl?.GetBaseObject();
      // When the current URL resolves to a data object, that object's items head the menu,
      // followed by a separator.
      if( obj != null ) {
        AddObjectMenuItem( obj );
        ContextMenuItems.Add( GetNextAvailableSeparator() );
      }
      AppendMenuItemsForClipboard( listElemSel );
      AppendMenuItemsForText( listElemSel );
      AppendMenuItemsForFormat( listElemSel );
      bool bSeparatorNeeded = false;
      // The table submenu is rebuilt from scratch on each opening and attached only if it ends up
      // with at least one child. Because bSeparatorNeeded starts false here, no leading table
      // separator is inserted.
      AppForm.context_Main_Tabulka.DropDownItems.Clear();
      AppendMenuItemsForTable( AppForm.context_Main_Tabulka, listElemSel, ref bSeparatorNeeded );
      if( AppForm.context_Main_Tabulka.DropDownItems.Count > 0 )
        ContextMenuItems.Add( AppForm.context_Main_Tabulka );
      AppendMenuItemsForHyperLink( listElemSel );
      AppendMenuItemsForFormatRemoval();
      AppendMenuItemsForHTMLEditor();
      if( ContextMenuItems[ ContextMenuItems.Count - 1 ] is ToolStripSeparator separator )
        ContextMenuItems.Remove( separator );
      ContextPrvky.Show( AppForm, pointMouseInAppForm );
    }

    /// <summary>
    /// Adds font, paragraph and list items only when the selection contains text. The font item is
    /// always enabled in that case, while the other two follow Paragraph.CanShowMenuParagraph,
    /// which is evaluated even when no text is present.
    /// </summary>
    public void AppendMenuItemsForText( List<mshtml.IHTMLElement> arrElems )  {
      var containText = arrElems.ContainText();
      var canParagraph = ME.Editor.Dialog.Paragraph.CanShowMenuParagraph( WebEngine );
      if( containText ) {
        ContextMenuItems.Add( AppForm.context_Main_Pismo );
        ContextMenuItems.Add( AppForm.context_Main_Odstavec );
        ContextMenuItems.Add( AppForm.context_Main_OdrazkyACislovani );
        AppForm.context_Main_Pismo.Enabled = true;
        AppForm.context_Main_Odstavec.Enabled = canParagraph;
        AppForm.context_Main_OdrazkyACislovani.Enabled = canParagraph;
        ContextMenuItems.Add( GetNextAvailableSeparator() );
      }
    }

    public void AppendMenuItemsForFormat(
                                List<mshtml.IHTMLElement> arrElems ) {
      // Writes the first selected element's outer HTML to debug output. The Any check keeps index
      // 0 from throwing on an empty selection.
      if( arrElems.Any() ) {
        var s = arrElems[ 0 ].outerHTML;
        Debug.WriteLine( s );
      }
      // Counts editable surrounding elements per tag. Each count decides whether its item appears
      // and also feeds the text that CreateMenuText builds for it.
      var tableEditableItems = arrElems.EditableSurroundingElementsOfType( "TABLE" ).Count();
      var tdEditableItems = arrElems.EditableSurroundingElementsOfType( "TD" ).Count();
      var divEditableItems = arrElems.EditableSurroundingElementsOfType( "DIV" ).Count();
      var imageEditableItems = arrElems.EditableSurroundingElementsOfType( "IMG" ).Count();
      var lineEditableItems = arrElems.EditableSurroundingElementsOfType( "HR" ).Count();
      var selectEditableItems = arrElems.EditableSurroundingElementsOfType( "SELECT" ).Count();
      var textareaEditableItems = arrElems.EditableSurroundingElementsOfType( "TEXTAREA" ).Count();
      // INPUT elements are grouped by their type attribute: text, password and file share the
      // text-field item, while submit, reset, button and image share the button item. For example,
      // one password box and two file inputs give inputTextEditableItems = 3.
      var inputTextEditableItems = arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "text" ).Count();
      inputTextEditableItems += arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "password" ).Count();
      inputTextEditableItems += arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "file" ).Count();
      var inputRadioEditableItems = arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "radio" ).Count();
      var inputCheckableItems = arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "checkbox" ).Count();
      var inputButtonItems = arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "submit" ).Count();
      inputButtonItems += arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "reset" ).Count();
      inputButtonItems += arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "button" ).Count();
      inputButtonItems += arrElems.EditableSurroundingElementsOfType( "INPUT", "type", "image" ).Count();
      bool containTable = tableEditableItems > 0;
      bool containTableCell = tdEditableItems > 0;
      bool containDiv = divEditableItems > 0;
      bool containImage = imageEditableItems > 0;
      bool containLine = lineEditableItems > 0;
      bool containSelect = selectEditableItems > 0;
      bool containTextarea = textareaEditableItems > 0;
      bool containInputText = inputTextEditableItems > 0;
      bool containInputRadio = inputRadioEditableItems > 0;
      bool containInputCheck = inputCheckableItems > 0;
      bool containInputButton = inputButtonItems > 0;
      // The closing separator is added only inside this block, so a selection with none of these
      // elements leaves no stray separator.
      if( containTable ||
          containTableCell ||
          containDiv ||
          containImage ||
          containLine ||
          containSelect ||
          containTextarea ||
          containInputText ||
          containInputRadio ||
          containInputCheck ||
          containInputButton ) {
        if( containTable ) {
          AppForm.context_Main_FormatTabulky.Text = ME.Editor.Dialog.Table.CreateMenuText( tableEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_FormatTabulky );
        }
        if( containTableCell ) {
          AppForm.context_Main_FormatBunky.Text = ME.Editor.Dialog.TableCell.CreateMenuText( tdEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_FormatBunky );
        }
        if( containDiv ) {
          AppForm.context_Main_FormatTextovehoBloku.Text = ME.Editor.Dialog.DivBlock.CreateMenuText( divEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_FormatTextovehoBloku );
        }
        if( containImage ) {
          AppForm.context_Main_FormatObrazku.Text = ME.Editor.Dialog.ImageForm.CreateMenuText( imageEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_FormatObrazku );
        }
        if( containLine ) {
          AppForm.context_Main_FormatVodorovneCary.Text = ME.Editor.Dialog.HorizLine.CreateMenuText( lineEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_FormatVodorovneCary );
        }
        if( containSelect ) {
          AppForm.context_Main_Format_Select.Text = ME.Editor.Dialog.Form_Select.CreateMenuText( selectEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_Select );
        }
        if( containTextarea ) {
          AppForm.context_Main_Format_TextArea.Text = ME.Editor.Dialog.Form_TextArea.CreateMenuText( textareaEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_TextArea );
        }
        if( containInputText ) {
          AppForm.context_Main_Format_TextField.Text = ME.Editor.Dialog.Form_TextField.CreateMenuText( inputTextEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_TextField );
        }
        if( containInputRadio ) {
          AppForm.context_Main_Format_RadioButton.Text = ME.Editor.Dialog.Form_RadioButton.CreateMenuText( inputRadioEditableItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_RadioButton );
        }
        if( containInputCheck ) {
          AppForm.context_Main_Format_CheckBox.Text = ME.Editor.Dialog.Form_CheckBox.CreateMenuText( inputCheckableItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_CheckBox );
        }
        if( containInputButton ) {
          AppForm.context_Main_Format_Button.Text = ME.Editor.Dialog.Form_Button.CreateMenuText( inputButtonItems );
          ContextMenuItems.Add( AppForm.context_Main_Format_Button );
        }
        ContextMenuItems.Add( GetNextAvailableSeparator() );
      }
    }
    /// <summary>
    /// Adds table commands to menuMaster's submenu. The caller owns bSeparatorNeeded: when it is
    /// true on entry, the table separator goes first, and it is set to true once this section adds
    /// anything.
    /// </summary>
    public void AppendMenuItemsForTable( ToolStripMenuItem menuMaster,
                                         List<mshtml.IHTMLElement> arrElems,
                                         ref bool bSeparatorNeeded ) {
      var cells = arrElems.EditableSurroundingElementsOfType( "TD" ).Count();
      var rows = arrElems.EditableSurroundingElementsOfType( "TR" ).Count();
      int nColumnsForRemove = ME.Editor.Dialog.Table.MenuGetNumOfColumnsToRemove( WebEngine );
      // Joining needs several cells in a single row. For example, cells = 3 with rows = 1 allows
      // it, while cells = 4 with rows = 2 does not.
      bool canJoin = (cells > 1) && (rows == 1);
      bool canSplit = ME.Editor.Dialog.Table.CanShowMenuRozdelitBunky( arrElems );
      bool canRemoveRows = (rows > 0);
      bool canRemoveColumns = (cells > 0);
      bool canRemoveColumnSelected = (nColumnsForRemove > 0);
      // Column removal and clearing cell content appear only when join, split or row commands
      // apply. The delete-table item is added every time this block runs.
      if( canJoin | canSplit | canRemoveRows ) {
        if( bSeparatorNeeded )
          menuMaster.DropDownItems.Add( AppForm.menu_Separator_Table );
        if( canJoin )
          menuMaster.DropDownItems.Add( AppForm.context_Main_SloucitBunky );
        if( canSplit )
          menuMaster.DropDownItems.Add( AppForm.context_Main_RozdelitBunky );
        if( canRemoveRows ) {
          menuMaster.DropDownItems.Add( AppForm.menu_Tabulka_Vlozit_RadkyNad );
          menuMaster.DropDownItems.Add( AppForm.menu_Tabulka_Vlozit_RadkyPod );
          menuMaster.DropDownItems.Add( AppForm.context_Main_OdstranitRadky );
        }
        // The column-removal text is rebuilt from nColumnsForRemove on every showing.
        if( canRemoveColumnSelected ) {
          AppForm.context_Main_Tabulka_OdstranitSloupec.Text = ME.Editor.Dialog.Table.CreateMenuTextForColumnRemoval( nColumnsForRemove );
          menuMaster.DropDownItems.Add( AppForm.context_Main_Tabulka_OdstranitSloupec );
        }
        if( canRemoveColumns ) {
          menuMaster.DropDownItems.Add( AppForm.context_Main_Tabulka_VymazatObsahBunky );
        }
        menuMaster.DropDownItems.Add( AppForm.context_Main_OdstranitTabulku );
        bSeparatorNeeded = true;
      }
    }

    /// <summary>
    /// The section appears when something is selected or the clipboard holds data. Cut and copy are
    /// enabled only with a selection, the paste items only with clipboard data, and plain-text
    /// paste only when text is in the clipboard.
    /// </summary>
    public void AppendMenuItemsForClipboard( List<mshtml.IHTMLElement> arrElems ) {
      bool isAnythingSelected = arrElems.Count > 0;
      bool clipboardIsNotEmpty = !ME.Ut.Clipboard.IsClipboardEmpty();
      bool isTextInClipboard = ME.Ut.Clipboard.IsTextInClipboard();
      if( isAnythingSelected || clipboardIsNotEmpty ) {
        // AddItem skips an item already in the strip, so that item keeps its earlier text and
        // action.
        AddItem( Item_Vyjmout, "Vyjmout", WebEngine.Clipboard.Cut );
        AddItem( Item_Kopirovat, "Kopírovat", WebEngine.Clipboard.Copy );
        AddItem( Item_Vlozit, "Vložit", WebEngine.Clipboard.Paste );
        AddItem( Item_VlozitJakoHTML, "Vložit jako HTML", WebEngine.Clipboard.PasteAsHTML );
        AddItem( Item_VlozitJakoProstyText, "Vložit jako prostý text", WebEngine.Clipboard.PastePureText );
        ContextMenuItems.Add( AppForm.context_Main_VlozitJinak );
        ContextMenuItems.Add( AppForm.context_Main_Nabrat );
        // The enabled flags are set after the items are added, so they reflect the current
        // selection and clipboard on every showing.
        Item_Vyjmout.Enabled = isAnythingSelected;
        Item_Kopirovat.Enabled = isAnythingSelected;
        Item_Vlozit.Enabled = clipboardIsNotEmpty;
        Item_VlozitJakoHTML.Enabled = clipboardIsNotEmpty;
        Item_VlozitJakoProstyText.Enabled = isTextInClipboard;
        AppForm.context_Main_VlozitJinak.Enabled = clipboardIsNotEmpty;
        ContextMenuItems.Add( GetNextAvailableSeparator() );
      }
    }
    /// <summary>
    /// This item and the format-removal item are added on every editable showing, so the strip is
    /// never empty when ProcessContextMenu_HtmlEdit inspects its last item.
    /// </summary>
    public void AppendMenuItemsForHTMLEditor(  ) {
      ContextMenuItems.Add( WebEngine.AppForm.context_Main_HTML );
    }

    public void AppendMenuItemsForFormatRemoval(  ) {
      ContextMenuItems.Add( AppForm.context_Main_OdstranitFormatovani );
    }
    /// <summary>
    /// Adds the hyperlink item and a separator only when Anchor.CanShowMenuHypertext accepts the
    /// selection.
    /// </summary>
    public void AppendMenuItemsForHyperLink( List<mshtml.IHTMLElement> arrElems ) {
      if( FormEdit.Anchor.CanShowMenuHypertext( arrElems ) ) {
        ContextMenuItems.Add( AppForm.context_Main_HypertextovyOdkaz );
        ContextMenuItems.Add( GetNextAvailableSeparator() );
      }
    }

    /// <summary>
    /// Handles clicks outside editable content. It looks up data objects for the element at the
    /// click point and opens the object menu when any were found or a current URL is set, even if
    /// that URL yields no object.
    /// </summary>
    private void ProcessContextMenu_DataExObjects( Point pointMouseInAppForm,
                                                   mshtml.IHTMLElement elemClick ) {
      Point pointMouseInBrowser = GetPointInBrowser( pointMouseInAppForm );
      var arrObjectsX = GetIdentifiedObjects( pointMouseInBrowser, elemClick );
      if( (arrObjectsX != null && arrObjectsX.Length > 0) || WebEngine.CurrentUrl != null ) {
        ProcessObjectMenu( pointMouseInAppForm, arrObjectsX );
      }
    }
    /// <summary>
    /// Merges the objects found at the click with the current URL's base object, which is appended
    /// last, and adds items for each. AddItem skips items already placed, so a duplicate keeps the
    /// first text. No separators are added on this path.
    /// </summary>
    public void ProcessObjectMenu( Point pointMouse, object[] arrObjectsX) {
      var arrObjectsXList = new List<object>();
      if( arrObjectsX != null )
        arrObjectsXList.AddRange( arrObjectsX );
      var obj = WebEngine.CurrentUrl?.GetBaseObject();
      if( obj != null ) {
        arrObjectsXList.Add( obj );
      }
      foreach( var objectX in arrObjectsXList )
        AddObjectMenuItem( objectX );
      AppForm.context_Prvky.Show( AppForm, pointMouse );
    }

    /// <summary>
    /// Maps a data object to its menu items. Each LangSpec variant is unwrapped to the object it
    /// belongs to, so a PageLangSpec and its Page produce the same item. An article group offers
    /// only a new-article item, Akce gets edit plus new, and objects of other types add nothing.
    /// </summary>
    private void AddObjectMenuItem( object obj ) {
      if( obj is DataEx.Page page ) {
        AddPageEdit( page );
      }
      else if( obj is DataEx.PageLangSpec pageLangSpecX ) {
        AddPageEdit( pageLangSpecX.Page );
      }
      else if( obj is DataEx.Clanek clanek ) {
        AddClanek( clanek );
      }
      else if( obj is DataEx.ClanekLangSpec clanekLangSpecX ) {
        AddClanek( clanekLangSpecX.Clanek );
      }
      else if( obj is DataEx.Produkt produkt ) {
        AddProdukt( produkt );
      }
      else if( obj is DataEx.ProduktLangSpec produktLangSpecX ) {
        AddProdukt( produktLangSpecX.Produkt );
      }
      else if( obj is DataEx.Kategorie kategorie ) {
        AddKategorieEdit( kategorie );
      }
      else if( obj is DataEx.KategorieLangSpec kategorieLangSpecX ) {
        AddKategorieEdit( kategorieLangSpecX.Kategorie );
      } else if( obj is DataEx.ClanekSkupina clanekSkupina ) {
        AddClanekNew( clanekSkupina );
      } else if( obj is DataEx.Akce akce ) {
        AddAkceEdit( akce );
        AddAkceNew();
      }
    }
    /// <summary>
    /// Adds edit, new-in-the-same-group and delete, in that menu order.
    /// </summary>
    public void AddClanek( Clanek clanek ) {
      AddClanekEdit( clanek );
      AddClanekNew( clanek.SkupinaClanku );
      AddClanekDelete( clanek );
    }
    public void AddProdukt( Produkt produkt ) {
      AddProduktEdit( produkt );
      AddProduktClone( produkt );
      AddProduktDelete( produkt );
    }
    public void AddPageEdit( Page page ) {
      // Each Add* method fills one fixed item, and its lambda captures the object so that a click
      // acts on that instance.
      AddItem( Item_PageEdit,
               $"Stránka \"{page.NazevLang}\"",
               () => { ME.Editor.Forms.PageForm.RunFormModeless( DataManagerCached, page ); } );
    }
    public void AddClanekEdit( DataEx.Clanek clanek ) {
      AddItem( Item_ClanekEdit,
               $"{clanek.SkupinaClanku.PojmenovaniClanku} \"{clanek.Nazev}\"",
               () => { ME.Editor.Forms.ClanekForm.RunForm( DataManagerCached, null, clanek ); } );
    }
    public void AddClanekDelete( DataEx.Clanek clanek ) {
      AddItem( Item_ClanekDelete,
               $"Smazat {clanek.SkupinaClanku.PojmenovaniMazanehoClanku} \"{clanek.NazevLang}\"",
               () => clanek.DeleteWithQuestion() );
    }

    public void AddClanekNew( DataEx.ClanekSkupina skupina ) {
      AddItem( Item_ClanekNew, skupina.PojmenovaniNovehoClanku, () => ME.Editor.Forms.ClanekForm.RunFormNew( DataManagerCached, null, skupina ) );
    }
    public void AddProduktEdit( Produkt produkt ) {
      AddItem( Item_ProduktEdit,
               $"Produkt \"{produkt.NazevForWeb}\"",
               () => ME.Editor.Forms.ProduktForm.RunForm( DataManagerCached, null, produkt ) );
    }
    public void AddProduktClone( Produkt produkt ) {
      AddItem( Item_ProduktClone,
               $"Naklonovat produkt",
               () => ME.Editor.Forms.ProduktForm.RunFormDuplicate( DataManagerCached, null, produkt ) );
    }
    public void AddProduktDelete( Produkt produkt ) {
      AddItem( Item_ProduktDelete,
        $"Smazat produkt \"{produkt.NazevForWeb }\"",
        () => produkt.DeleteWithQuestion() );
    }

    public void AddKategorieEdit( DataEx.Kategorie kategorie ) {
      AddItem( Item_KategorieEdit,
               $"Kategorie \"{kategorie.NazevForWeb}\"",
               () => { ME.Editor.Forms.KategorieForm.RunForm( DataManagerCached, null, kategorie ); } );
    }
    public void AddAkceEdit( DataEx.Akce akce ) {
      AddItem( Item_AkceEdit,
               $"Akce \"{akce.NazevForWeb}\"",
               () => { ME.Editor.Forms.Form_Akce.Run( akce, DataManagerCached ); } );
    }
    public void AddAkceNew() {
      AddItem( Item_AkceNew,
               $"Nová akce",
               () => { ME.Editor.Forms.Form_Akce.RunNew( DataManagerCached  ); } );
    }
    /// <summary>
    /// Owner is set while the item sits in a tool strip, so an item already added during this
    /// showing is left alone and the first call's text and action win. For example, if both a
    /// Produkt and its ProduktLangSpec are found, only one edit item appears.
    /// </summary>
    void AddItem( ToolStripMenuItem_Action item, string strText, Action action ) {
      if( item.Owner != null )
        return;
      item.Text = strText;
      item.ActionOnClick = action;
      ContextMenuItems.Add( item );
    }

    /// <summary>
    /// Picks the element that best matches the browser-relative point via FindBestMatch and asks it
    /// for data objects. It returns null when no element matches.
    /// </summary>
    object[] GetIdentifiedObjects( Point pointMouseInBrowser,
                                   mshtml.IHTMLElement elemClick ) {
      var elemClicked = elemClick.FindBestMatch( pointMouseInBrowser );
      return elemClicked?.GetIdentifiedObjects( DataManagerCached );
    }
    /// <summary>
    /// Hands out the next pooled separator, creating one when the pool is exhausted. For example,
    /// with three in the pool and SeparatorsUsed = 3, a fourth is created and returned and the
    /// counter becomes 4. Distinct instances are needed because one ToolStripItem can appear only
    /// once in a strip.
    /// </summary>
    ToolStripSeparator GetNextAvailableSeparator() {
      while( Separators.Count <= SeparatorsUsed )
        Separators.Add( new ToolStripSeparator() );
      return Separators[ SeparatorsUsed++ ];
    }
    /// <summary>
    /// Caches the engine's form, data manager, browser and the form's context strip, and creates
    /// every reusable menu item once.
    /// </summary>
    public ContextMenuManager( WebEngine webEngine ) {
      WebEngine = webEngine;
      AppForm = webEngine.AppForm;
      DataManagerCached = webEngine.DataManagerCached;
      Browser = webEngine.Browser;
      ContextPrvky = webEngine.AppForm.context_Prvky;
      ContextMenuItems = ContextPrvky.Items;
      // Two images are read from AppForm's designer resources and the rest come from project
      // resources. The two paste-as items get no image.
      var resources = new System.ComponentModel.ComponentResourceManager( typeof( AppForm ) );
      Item_PageEdit = CreateMenuItem( ME.EShop.Properties.Resources.stranka );
      Item_ClanekNew = CreateMenuItem( (System.Drawing.Image)resources.GetObject( "menuItem_NovyClanek.Image" ) );
      Item_ClanekEdit = CreateMenuItem( ME.EShop.Properties.Resources.clanek );
      Item_ClanekDelete = CreateMenuItem( ME.EShop.Properties.Resources.delete );
      Item_ProduktEdit = CreateMenuItem( ME.EShop.Properties.Resources.produkt );
      Item_ProduktClone = CreateMenuItem( (System.Drawing.Image)resources.GetObject( "menuItem_NovyProdukt.Image" ) );
      Item_ProduktDelete = CreateMenuItem( ME.EShop.Properties.Resources.delete );
      Item_KategorieEdit = CreateMenuItem( ME.EShop.Properties.Resources.category );
      Item_AkceEdit = CreateMenuItem( ME.EShop.Properties.Resources.akce );
      Item_AkceNew = CreateMenuItem( ME.EShop.Properties.Resources.akce );
      Item_Kopirovat = CreateMenuItem( ME.EShop.Properties.Resources.copy );
      Item_Vyjmout = CreateMenuItem( ME.EShop.Properties.Resources.edit_cut );
      Item_Vlozit = CreateMenuItem( ME.EShop.Properties.Resources.paste );
      Item_VlozitJakoHTML = CreateMenuItem();
      Item_VlozitJakoProstyText = CreateMenuItem();
    }
    private ToolStripMenuItem_Action CreateMenuItem( System.Drawing.Image image = null ) =>
      new ToolStripMenuItem_Action( WebEngine ) { Image = image };


    /// <summary>
    /// Click handlers for the form-field, table, paste and link items. Every one runs its editor
    /// command through TryUndoFun.
    /// </summary>
    public void Format_Form() => TryUndoFun( () => ME.Editor.Dialog.Form_Form.MenuFormFormat( WebEngine ) );
    public void Format_TextField() => TryUndoFun( () => ME.Editor.Dialog.Form_TextField.MenuTextFieldFormat( WebEngine ) );
    public void Format_CheckBox() => TryUndoFun( () => ME.Editor.Dialog.Form_CheckBox.MenuCheckBoxFormat( WebEngine ) );
    public void Format_RadioButton() => TryUndoFun( () => ME.Editor.Dialog.Form_RadioButton.MenuRadioButtonFormat( WebEngine ) );
    public void Format_Button() => TryUndoFun( () => ME.Editor.Dialog.Form_Button.MenuButtonFormat( WebEngine ) );
    public void Format_Select() => TryUndoFun( () => ME.Editor.Dialog.Form_Select.MenuSelectFormat( WebEngine ) );
    public void Format_TextArea() => TryUndoFun( () => ME.Editor.Dialog.Form_TextArea.MenuTextAreaFormat( WebEngine ) );
    public void OdstranitRadky() => TryUndoFun( () => ME.Editor.Dialog.Table.MenuRemoveRows( WebEngine ) );
    public void RozdelitBunky() => TryUndoFun( () => ME.Editor.Dialog.Table.MenuSplitCells( WebEngine ) );
    public void SloucitBunky() => TryUndoFun( () => ME.Editor.Dialog.Table.MenuJoinCells( WebEngine ) );
    public void Tabulka_OdstranitSloupec() => TryUndoFun( () => ME.Editor.Dialog.Table.MenuRemoveColumns( WebEngine ) );
    public void Tabulka_VymazatObsahBunky() => TryUndoFun( () => ME.Editor.Dialog.Table.MenuClearCell( WebEngine ) );
    public void OdstranitTabulku() => TryUndoFun( () => ME.Editor.TableEdit.DeleteTable( WebEngine.Selection ) );
    public void VlozitBezFormatovani() => TryUndoFun( () => WebEngine.Clipboard.PasteWithoutFormatting() );
    public void FormatTextovehoBloku() => TryUndoFun( () => ME.Editor.Dialog.DivBlock.MenuFormat( WebEngine ) );
    public void HypertextovyOdkaz_Upravit() => TryUndoFun( () => ME.EShop.FormEdit.Anchor.MenuHypertextFormatEx( WebEngine ) );
    public void HypertextovyOdkaz_Vybrat() => TryUndoFun( () => ME.EShop.FormEdit.Anchor.MenuSelectHypertext( WebEngine ) );
    public void HypertextovyOdkaz_Kopirovat() => TryUndoFun( () => ME.EShop.FormEdit.Anchor.MenuCopyHypertext( WebEngine ) );
    public void HypertextovyOdkaz_Odebrat() => TryUndoFun( () => ME.EShop.FormEdit.Anchor.MenuRemoveHypertext( WebEngine ) );
    public void CreateAnchor() => TryUndoFun( () => ME.EShop.FormEdit.Anchor.MenuCreateAnchor() );

    /// <summary>
    /// Delegates to AppForm.TryUndoFunWait, the single path that all the handlers above share.
    /// </summary>
    private void TryUndoFun( Action action ) {
      WebEngine.AppForm.TryUndoFunWait(action);
    }
    /// <summary>
    /// Resets the strip and the separator counter. It must run before building a new menu;
    /// otherwise old items stay and separators are handed out past the ones already shown.
    /// </summary>
    private void Clear() {
      ContextMenuItems.Clear();
      SeparatorsUsed = 0;
    }

    /// <summary>
    /// Entry point for a right click at a screen point. The click is converted to AppForm client
    /// coordinates, and the resolved element decides between the editing menu and the data-object
    /// menu. Nothing is shown when no element is resolved.
    /// </summary>
    public void ShowContextMenu( Point pointMouseAbsolute,
                                 mshtml.IHTMLElement elemClick ) {
      Clear();
      var arrElems = GetClickedElement( elemClick );
      if( arrElems == null )
        return;
      var pointMouseInAppForm = AppForm.PointToClient( pointMouseAbsolute );
      if( arrElems.IsEditable() )
        ProcessContextMenu_HtmlEdit( pointMouseInAppForm );
      else
        ProcessContextMenu_DataExObjects( pointMouseInAppForm, elemClick );
    }
    Point GetPointInBrowser( Point pointMouseOrig ) =>
      Browser.PointToClient( pointMouseOrig );

    /// <summary>
    /// Chooses between the caret element and the clicked element. The range element replaces the
    /// caret element when IsParentOrMe holds for it over the caret element. The caret element is
    /// kept only if it shares a non-null editable container with the click and IsParentOrMe holds
    /// for it over the clicked element; otherwise the clicked element is used.
    /// </summary>
    mshtml.IHTMLElement GetClickedElement( mshtml.IHTMLElement elemClick ) {
      var elemCaret = Browser.AxDoc.GetElementUnderCaret();
      var elemRange = Browser.AxDoc.GetClickedElemFromRange();
      if( elemRange != null ) {
        if( elemRange.IsParentOrMe( elemCaret ) )
          elemCaret = elemRange;
      }
      var editableContainerClick = elemClick.GetEditableContainer();
      var containerCaret = elemCaret.GetEditableContainer();
      var elem = containerCaret != null && containerCaret == editableContainerClick && elemCaret.IsParentOrMe( elemClick ) ? elemCaret : elemClick;
      // The chosen element is stored in the selection as both the last context-click and the
      // just-clicked element before it is returned.
      WebEngine.Selection.ElemLastContextClick = elem;
      WebEngine.Selection.ElemJustClicked = elem;
      return elem;
    }
  }
}
