using System;
using System.Diagnostics;

namespace FentaNex.Sys {
  /// <summary>
  /// Objekty které implementují tuto jednoduchou třídu 
  /// procházejí kontrolou proti rekurzi, která v aplikaci j.ewb může nastat
  /// když jeden objekt proceses "Update()" volá v sobě objektu v jeho konstruktoru.
  /// 
  /// Dislled, příštípadě shora definovaného datového stromu končí interface s exceptionou kvůli ochraně proti
  /// chybé a nekontrolované rekurzi.
  /// 
  /// Parametr 'exceptionWhenNoInterface' určuje zda je dovoleno volat update i v případě,
  /// kdy objekt nemá interface 'IHasUpdate' ani. 'IHasUpdateSmart'
  /// </summary>
  public class UpdateDeleteRecursionProtection {
    /// <summary>
    /// When bSuppressRecursion is set, a nested call on the same instance while one is already
    /// running is ignored.
    /// </summary>
    public UpdateDeleteRecursionProtection(Boolean bExceptionWhenNoInterface, Boolean bSuppressRecursion) {
      ExceptionWhenNoInterface = bExceptionWhenNoInterface;
      SuppressRecursion = bSuppressRecursion;
    } 

    /// <param name="objID"></param>
    /// <exception cref="Exception">Není implementován ani jeden interface</exception>
    /// <exception cref="Exception">Jeden z override metod vrací nesmysl</exception>
    public void UpdateAnyhow (IHasID objID) {
      // The choice happens on every call, so the protected path guards only calls that go through
      // this instance.
      if (SuppressRecursion) {
        UpdateProtected(objID);
      }
      else {
        UpdateDirect(objID);
      }
    } //------------------------------------

    public void DeleteAnyhow(IHasID objID) {
      if (SuppressRecursion) {
        DeleteProtected(objID);
      }
      else {
        DeleteDirect(objID);
      }
    } //------------------------------------


    //-------------------------------------------------
    //-------------------------------------------------

    Boolean ExceptionWhenNoInterface { get; }

    Boolean SuppressRecursion { get; }

    Boolean JustUpdating { get; set; } 

    Boolean JustDeleting { get; set; }


    /// <summary>
    /// A flag for each operation means an update does not block a delete, and a delete does not
    /// block an update.
    /// </summary>
    void UpdateProtected(IHasID objID) {
      if (!JustUpdating) {
        try {
          JustUpdating = true;
          UpdateDirect(objID);
        }
        finally {
          // The finally block clears the flag even if the update throws, so later calls are not
          // silently skipped.
          JustUpdating = false;
        }
      }
      else
        Debug.WriteLine("Rekurze potlačena");
    }

    void DeleteProtected (IHasID objID) { 
      if (!JustDeleting) {
        try {
          JustDeleting = true;
          DeleteDirect(objID);
        }
        finally {
          // The flag is reset in finally for the same reason as for update.
          JustDeleting = false;
        }
      }
      else
        Debug.WriteLine("Rekurze potlačena");
    }

    /// <param name="objID"></param>
    /// <exception cref="Exception">Není implementován ani jeden interface</exception>
    /// <exception cref="Exception">Jeden z override metod vrací nesmysl</exception>
    void UpdateDirect(IHasID objID) {
      // prefered use 'IHasUpdateSmart'
      if (objID is IHasUpdateSmart objUpdateSmart) {
        // The smart variant wins when the object implements both interfaces.
        objUpdateSmart.UpdateSmart();
      }
      else {
        // I agree to effective 'IHasUpdate' use
        if (objID is IHasUpdate objUpdate) {
          objUpdate.Update();
        }
        // interfaces not implementd
        else {
          // If neither interface is present and the exception is not requested, the call does
          // nothing.
          if (ExceptionWhenNoInterface)
            throw new ArgumentException();
        }
      }
    } //------------------------------------------
    
    /// <summary>
    /// An object with ID 0 is treated as never stored, so deleting it does nothing.
    /// </summary>
    void DeleteDirect(IHasID objID) {

      // is not yet stored
      if (objID.ID == 0)
        return;      

      // prefered use 'IHasDeleteSmart'
      if (objID is IHasDeleteSmart objDeleteSmart) {
        // The smart variant is preferred here as well.
        objDeleteSmart.DeleteSmart();
      }
      else {
        // I agree to effective 'IHasDelete' use
        if (objID is IHasDelete objDelete) {
          objDelete.Delete();
        }
        // interfaces not implementd
        else {
          // Without the exception, an object lacking both interfaces is quietly skipped.
          if (ExceptionWhenNoInterface)
            throw new ArgumentException();
        }
      }
    } //------------------------------------------

  } //========================================
}
