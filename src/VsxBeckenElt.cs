/*
 * Holds the inputs of an infiltration basin as strings, which consumers parse with ExStrtoDbl,
 * together with the results Volumen, IdxVolMax and AsLimit. The constructor pairs the element with
 * a VsxBeckenCalcForm and a VsxBeckenDrawForm and then fills defaults. Defaults are either presets
 * or empty strings, depending on VsxSystem.setPresetValues. Serialization goes through
 * VsxBeckenEltXmlSer, which copies the seven basin strings in both directions.
 */
using System;
using System.Windows;
using System.Xml.Serialization;


public class VsxBeckenElt : VsxBaseElt
{
    //==========
    // Interface
    private string m_strSpezVersickLeist;
    private string m_strErfordlVol;
    private string m_strBoeschungKF;
    private string m_strSohlbreite;
    private string m_strSohllaenge;
    private string m_strBeckentiefe;
    private string m_strBoeschungsneigung;
    private double m_dblVolumen;
    //--

    private int m_wVolMax; // Index von Volmax
    private double m_dblAsLimit;

    public double BottomWidth, BottomLength, SlopeFactorZ, SlopeRatioM; // Becken-Sohlbreite, Sohllänge, Böschungsneigung(z) 1:m
    /// <summary>
    /// The form prints TopWidth and TopLength as the top size of the basin; nothing in this class
    /// assigns these fields.
    /// </summary>
    public double TopLength, TopWidth, ChosenVolume; // Becken-Länge Geländeoberkante, Becken-Breite Geländeoberkante, Becken-gewähltes Volumen Vgew

    // spezifische Versickerungsleistung (in l/(s·ha))
    public string SpezVersickLeist
    {
        get { return m_strSpezVersickLeist; }
        set { m_strSpezVersickLeist = value; }
    }

    // Ermittelte Speichervolumen (in m³/ha)
    public string ErfordlVol
    {
        get { return m_strErfordlVol; }
        set { m_strErfordlVol = value; }
    }

    // Becken-Boeschungsdurchlaessigkeit KF
    public string BoeschungKF
    {
        get { return m_strBoeschungKF; }
        set { m_strBoeschungKF = value; }
    }

    // Becken-Sohlbreite
    public string Sohlbreite
    {
        get { return m_strSohlbreite; }
        set { m_strSohlbreite = value; }
    }

    // Becken-Sohllaenge
    public string Sohllaenge
    {
        get { return m_strSohllaenge; }
        set { m_strSohllaenge = value; }
    }

    // Becken-Tiefe
    public string Beckentiefe
    {
        get { return m_strBeckentiefe; }
        set { m_strBeckentiefe = value; }
    }

    // Becken-Boeschungsneigung
    public string Boeschungsneigung
    {
        get { return m_strBoeschungsneigung; }
        set { m_strBoeschungsneigung = value; }
    }

    // Becken-Volumen der SimulationsBerechnung
    public double Volumen
    {
        get { return m_dblVolumen; }
        set { m_dblVolumen = value; }
    }

    // Becken-Index des maximalen Volumens Vgerechnet (nur für die Ausgabe und im EG Flaechenelement)
    public int IdxVolMax
    {
        get { return m_wVolMax; }
        set { m_wVolMax = value; }
    }

    public double AsLimit
    {
        get { return m_dblAsLimit; }
        set { m_dblAsLimit = value; }
    }

    //========================
    // Klassen-Konstruktoren + Destructor

    public VsxBeckenElt() {
        // The calc object must exist before getBeckenCalcForm is called, because that method casts
        // this field to VsxBeckenCalcForm.
        m_PrjBaseEltCalc = new VsxBeckenCalcForm();
        m_PrjBaseEltDraw = new VsxBeckenDrawForm();

        initDefault();
    }

    // Destruktor
    ~VsxBeckenElt()
    {
    } // Ende VsxBeckenElt Destruktor

    // Copy-Konstruktor
    public VsxBeckenElt(VsxBeckenElt elt) : base(elt)
    {
        // Copies only the seven basin strings from this class; Volumen, IdxVolMax, AsLimit and the
        // public double fields keep their constructor values.
        SpezVersickLeist = elt.SpezVersickLeist;
        ErfordlVol = elt.ErfordlVol;
        BoeschungKF = elt.BoeschungKF;
        Sohlbreite = elt.Sohlbreite;
        Sohllaenge = elt.Sohllaenge;
        Beckentiefe = elt.Beckentiefe;
        Boeschungsneigung = elt.Boeschungsneigung;
    }

    /**
     *  Ist gleich
     *
     * @access public
     * @param elt
     * @return result
     */
    public bool IsEqual(VsxBeckenElt elt)
    {
        // Equals is called on this element's strings, so they must be non-null; initDefault and
        // setEmpty both leave them as strings.
        return base.IsEqual(elt)
            // Interface
            && SpezVersickLeist.Equals(elt.SpezVersickLeist)
            && ErfordlVol.Equals(elt.ErfordlVol)
            && BoeschungKF.Equals(elt.BoeschungKF)
            && Sohlbreite.Equals(elt.Sohlbreite)
            && Sohllaenge.Equals(elt.Sohllaenge)
            && Beckentiefe.Equals(elt.Beckentiefe)
            && Boeschungsneigung.Equals(elt.Boeschungsneigung);
    }

    //=======================================================
    // Helper-functions von abstrakter Klasse VsxBaseElt

    /**
     * Object Element Typ
     * @return
     */
    public override string getVsxType()
    {
        return "Versickerungsbecken";
    }

    /**
     * Calc VsxBaseEltCalcForm* for VsxBeckenCalcForm*
     * @return
     */
    public VsxBeckenCalcForm getBeckenCalcForm()
    {
        return (VsxBeckenCalcForm)m_PrjBaseEltCalc;
    }

    //======================================
    // Helper-functions für Klasse VsxBaseElt

    /**
     * Default Werte setzen
     *
     * @access public
     * @param void
     * @return void
     */
    public void initDefault()
    {
        base.initDefault();
        // With presets, the basin is 20 × 30 at the bottom, 2,2 deep, with slope 1:2 and kf 5.0e-5
        // for bottom and slope; without presets, every input is an empty string.
        if (VsxSystem.setPresetValues())
        {
            m_strSpezVersickLeist = "4";
            m_strErfordlVol = "";
            m_strSohlbreite = "20";
            m_strSohllaenge = "30";
            m_strBeckentiefe = "2,2";
            m_strBoeschungsneigung = "2";
            m_strDurchlaessigkeitKF = "5.0e-5";
            m_strBoeschungKF = "5.0e-5";
        }
        else
        {
            m_strSpezVersickLeist = "";
            m_strErfordlVol = "";
            m_strSohlbreite = "";
            m_strSohllaenge = "";
            m_strBeckentiefe = "";
            m_strBoeschungsneigung = "";
            m_strBoeschungKF = "";
            m_strDurchlaessigkeitKF = "";
        }
        // Precipitation setting 1, frequency "0.2", zero results and hectare area units are set in
        // both branches.
        m_intNiederschlag = 1;
        m_strHaeufRegStat = "0.2";

        m_dblVolumen = 0.0;
        m_dblAsLimit = 0.0; 
        UnitFlaeche = VsxSystem.UNIT_HA;
    }

    /// <summary>
    /// Clears all inputs regardless of presets and does not call base.initDefault, so inherited
    /// fields other than those set here keep their values.
    /// </summary>
    public void setEmpty()
    {
        m_strSpezVersickLeist = "";
        m_strErfordlVol = "";
        m_strSohlbreite = "";
        m_strSohllaenge = "";
        m_strBeckentiefe = "";
        m_strBoeschungsneigung = "";
        m_strBoeschungKF = "";
        m_strDurchlaessigkeitKF = "";
        m_intNiederschlag = 1;
        m_strHaeufRegStat = "0.2";

        m_dblVolumen = 0.0;
        m_dblAsLimit = 0.0;
        UnitFlaeche = VsxSystem.UNIT_HA;
    }

    //================================
    // Serialisierung/Deserialisierung

    /**
     * Object erzeugen, welches serialisiert wird
     * @return
     */
    public override PrjBaseEltXmlSer createObjToSerialize()
    {
        // Builds a serializable snapshot through the copy constructor of VsxBeckenEltXmlSer.
        var x = new VsxBeckenEltXmlSer(this);
        return x;
    }
}
