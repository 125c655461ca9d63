/*
 * diese Klasse stellt den Zeichnungsplatzhalter für den Standard-Bemessungsplan zur Verfügung
 */
public class PrjBaseEltDrawForm : PrjBaseEltDraw
{
    protected VsxMainProject m_MainProject;

    public PrjBaseEltDrawForm() { }
    ~PrjBaseEltDrawForm() { }

    /* analysiert und zeichnet den Bauteil(en) bzw. deren Bestandteile.*/
    public virtual bool drawBemessung(VsxSubProject project)
    {
        return (true);
    }
    /* liefert die Anzahl der Seiten die für das Bemessungsformular benötigt werden */
    public virtual int getNumOfPages() { return 2; }
    
    // einfache in Unterklassen benutzbare Methoden
    public int XToLU(int Xmm)
    {
        // FACT is 96/25.4, which converts millimetres to 96-dpi units: 10 mm at FactEnlarge 1
        // gives 37. m_MainProject must be set before this is called.
        return ((int)(Xmm * FACT * m_MainProject.PaperLayout.FactEnlarge));
    }
    public int YToLU(int Ymm)
    {
        return ((int)(Ymm * FACT * m_MainProject.PaperLayout.FactEnlarge));
    }
    public int YToLU(double Ymm)
    {
        // Rounds half up for non-negative input: 12.4 gives 12 and 12.5 gives 13.
        int i = (int)Ymm;
        int j = (int)(Ymm + 0.5);
        int k;
        if (i == j) k = i; else k = j;
        return (YToLU(k));
    }
    static double FACT =  3.779527559055118;


}
