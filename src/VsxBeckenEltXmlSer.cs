using System;
using System.Xml.Serialization;
using System.Windows;



/// <summary>
/// XML form of the basin element. It holds only the seven text inputs.
/// </summary>
public class VsxBeckenEltXmlSer : VsxBaseEltXmlSer
{
    //==========
    // Interface
    // Der public Konstruktor kann/darf keine Argumente besitzen, sonst geht die Serialisierung des Objekts schief (Exception).

    // spezifische Versickerungsleistung
    public String SpezVersickLeist;

    // Ermittelte Speichervolumen in m³/ha
    public String ErfordlVol;

    // Becken-Boeschung Durchlaessigkeitsbeiwert KF
    public String BoeschungKF;

    // Becken-Sohlbreite
    public String Sohlbreite;

    // Becken-Sohllaenge
    public String Sohllaenge;

    // Becken-Tiefe
    public String Beckentiefe;

    // Becken-Boeschungsneigung
    public String Boeschungsneigung;

    //========================
    // Klassen-Konstruktoren + Destructor
    public VsxBeckenEltXmlSer()
    {
        // Fields start as empty strings, so an element missing from the XML stays "" instead of
        // null.
        SpezVersickLeist = "";
        ErfordlVol = "";
        BoeschungKF = "";
        Sohlbreite = "";
        Sohllaenge = "";
        Beckentiefe = "";
        Boeschungsneigung = "";
    }

    /**
     * Copy Konstruktor
     * @param elt
     */
    public VsxBeckenEltXmlSer(VsxBeckenElt elt) : base(elt)
    {
        SpezVersickLeist = elt.SpezVersickLeist;
        ErfordlVol = elt.ErfordlVol;
        BoeschungKF = elt.BoeschungKF;
        Sohlbreite = elt.Sohlbreite;
        Sohllaenge = elt.Sohllaenge;
        Beckentiefe = elt.Beckentiefe;
        Boeschungsneigung = elt.Boeschungsneigung;
    }

    //=======================================================
    // Helper-functions von abstrakter Klasse VsxBaseEltXmlSer

    //======================================
    // Helper-functions für class VsxBeckenEltXmlSer

    /**
     * Das Objekt der Klasse VsxBeckenEltXmlSer wird in die Klasse VsxBeckenElt überführt
     *
     * @access public
     * @param void
     * @return prjElt Objekt wird als Rückgabewert zurückgegeben
     */
    public override PrjBaseElt getObjFromXmlSer()
    {
        // Builds a fresh element and then overwrites its defaults. The base data is read first and
        // the basin fields afterwards.
        var x = new VsxBeckenElt();
        getDataFromXmlSer(x);

        // The unit is forced to ha after the base data has been read, so a stored unit never takes
        // effect for a basin.
        x.UnitFlaeche = VsxSystem.UNIT_HA; // Flaechen-Einheit im Becken hat immer ha
        x.SpezVersickLeist = SpezVersickLeist;
        x.ErfordlVol = ErfordlVol;
        x.BoeschungKF = BoeschungKF;
        x.Sohlbreite = Sohlbreite;
        x.Sohllaenge = Sohllaenge;
        x.Beckentiefe = Beckentiefe;
        x.Boeschungsneigung = Boeschungsneigung;
        return x;
    }
}
