// Basisklasse für Versicherungselemente zur Draw-Methode (WPF)

public class VsxBaseEltDrawGraph : PrjBaseEltDraw
{
    // die Zeichnung von beiden Graphik- und Formulardaten vollzogen.

    public VsxBaseEltDrawGraph()
        : base()
    {
    }
    /// <summary>
    /// Base for WPF drawing of graphs; it adds nothing to the base class.
    /// </summary>
    ~VsxBaseEltDrawGraph() { }
}
