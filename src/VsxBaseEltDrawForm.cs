using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using System.Printing;


// Basisklasse für Versicherungselemente zur Draw-Methode (WPF)

public class VsxBaseEltDrawForm : PrjBaseEltDrawForm
{
    // die Zeichnung von beiden Graphik- und Formulardaten vollzogen.

    public VsxBaseEltDrawForm()
        : base()
    { 
    }


    /// <summary>
    /// Base for WPF drawing of forms; it adds nothing to the base class.
    /// </summary>
    ~VsxBaseEltDrawForm() { }

   
}
