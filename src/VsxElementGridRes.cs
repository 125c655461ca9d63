/*
 * Holds one grid row of preformatted text: rain duration, rainfall intensity and result.
 * VsxBeckenCalcForm fills these rows, formatting duration with no decimals and the other two
 * values with one decimal.
 */
using System;

// Datenklasse für Grid-Kontrol-Box

public class VsxElementGridRes
{
    private string m_RegenDauer;        // Regendauer
    private string m_RegenSpende;       // Regenspende
    private string m_Ergebnis;          // Ergebnis

    public String RegenDauer
    {
        get { return m_RegenDauer; }
        set { m_RegenDauer = value; }
    }
    public String RegenSpende
    {
        get { return m_RegenSpende; }
        set { m_RegenSpende = value; }
    }
    public String Ergebnis
    {
        get { return m_Ergebnis; }
        set { m_Ergebnis = value; }
    }

    // Konstruktoren
    public VsxElementGridRes()
    {
        // The default constructor starts every cell as an empty string rather than null.
        RegenDauer = "";
        RegenSpende = "";
        Ergebnis = "";
    }
    public VsxElementGridRes(string rd, string rs, string res)
    {
        RegenDauer = rd;
        RegenSpende = rs;
        Ergebnis = res;

    }
}// end class
