namespace ME.BaseForms {
    /// <summary>
    ///   Třída prostředku, která je silně typována pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky generována třídou StronglyTypedResourceBuilder
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a pak znovu spustťte ResGen
    // se zadaným parametrem /str nebo přesuňte znovu projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Res {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res() {
        }
        
        /// <summary>
        ///   Vrátí nakešovanou instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ME.BaseForms.Res", typeof(Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost aktuálního vlákna CurrentUICulture pro všechna
        ///   vyhledávání prostředků s využitím této třídy silného typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který je podobný Hodnota v poli \&apos;{0}\&apos; musí být celé nebo desetinné číslo.
        /// </summary>
        internal static string ValueMustBeBool {
            get {
                return ResourceManager.GetString("ValueMustBeBool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který je podobný Hodnota v poli \&apos;{0}\&apos; musí být parsovatelné na běžný nebo americký formát data.
        /// </summary>
        internal static string ValueMustBeDate {
            get {
                return ResourceManager.GetString("ValueMustBeDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který je podobný Hodnota v poli \&apos;{0}\&apos; musí být desetinné číslo.
        /// </summary>
        internal static string ValueMustBeDecimal {
            get {
                return ResourceManager.GetString("ValueMustBeDecimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který je podobný Hodnota v poli \&apos;{0}\&apos; musí být celé číslo.
        /// </summary>
        internal static string ValueMustBeInt {
            get {
                return ResourceManager.GetString("ValueMustBeInt", resourceCulture);
            }
        }
    }
}
