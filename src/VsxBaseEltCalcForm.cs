// Basisklasse für Versicherungselemente zur Berechnung

public abstract class VsxBaseEltCalcForm : PrjBaseEltCalc
{
    /// <summary>
    /// Common base for form (table) calculations, kept apart from graph calculations.
    /// </summary>
    public VsxBaseEltCalcForm()
        : base()
    {
    }
    ~VsxBaseEltCalcForm() { }
}
