/*
 * An exception type that adds nothing to Exception.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace ME.EShop
{
 public class ExceptionCloseApplication : Exception
 {

 }

}
