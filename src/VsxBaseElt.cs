/*
 * Holds the user inputs that the basin and swale elements share: rain statistic ID, rainfall
 * series file name, kf permeability, surcharge factor, rainfall mode and area unit. Most inputs
 * are stored as strings and are turned into numbers only when used, through VsxSystem.ExStrtoDbl.
 * The default constructor blanks the strings and then calls initDefault, which runs setEmpty and
 * applies presets only when VsxSystem allows it. The copy constructor, IsEqual and
 * VsxBaseEltXmlSer read the string inputs through the get methods.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

// base element class for Versickerunsbecken and Mulde
public class VsxBaseElt : PrjBaseElt
{
    // contains all attributes of this element and functions relating to this

    // ------------- User inputs

    // methode for retriving runoff from Kostra
    protected string m_strHaeufRegStat;   // ID of RegenStatistik (KOSTRA)

    // location of rainfall
    protected string m_strDateinameRegenreihe;
    /// <summary>
    /// Permeability is kept as text, as typed or picked from the kf list, and is converted to a
    /// double at each calculation.
    /// </summary>
    protected string m_strDurchlaessigkeitKF;
    protected int m_intNiederschlag;      // rainfall mode
    /// <summary>
    /// Surcharge factor as text; the preset uses a decimal comma ("1,2"), so conversion relies on
    /// ExStrtoDbl reading that form.
    /// </summary>
    protected string m_strZuschlagsfaktor;

    // unit of area
    protected int m_iUnitFlaeche;


    // setting get/set methods

    // method for retriving runoff from Kostra
    public string HaeufRegStat
    {
        get { return m_strHaeufRegStat; }
        set { m_strHaeufRegStat = value; }
    }

     // location of rainfall
    public string DateinameRegenreihe
    {
        get { return m_strDateinameRegenreihe; }
        set { m_strDateinameRegenreihe = value; }
    }
    public string DurchlaessigkeitKF
    {
        get { return m_strDurchlaessigkeitKF; }
        set { m_strDurchlaessigkeitKF = value; }
    }

    public int  ModusNiederschlag
    {
        get { return m_intNiederschlag; }
        set { m_intNiederschlag = value; }
    }

    public string Zuschlagsfaktor
    {
        get { return m_strZuschlagsfaktor; }
        set { m_strZuschlagsfaktor = value; }
    }
    
    
    public string getHaeufRegStat()
    {
        return m_strHaeufRegStat;
    }

    public string getDateinameRegenreihe()
    {
        return m_strDateinameRegenreihe;
    }

    public string getDurchlaessigkeitKF()
    {
        return m_strDurchlaessigkeitKF;
    }

    public string getZuschlagsfaktor()
    {
        return m_strZuschlagsfaktor;
    }
    public double getZuschlagsfaktorAsDbl()
    {
        // Converted again on every call, so changes through the setter or the property take effect
        // at once.
        return VsxSystem.ExStrtoDbl(m_strZuschlagsfaktor);
    }
    public void setZuschlagsfaktor(string val)
    {
        m_strZuschlagsfaktor = val;
    }

    // unit of area
    public int UnitFlaeche
    {
        get { return m_iUnitFlaeche; }
        set { m_iUnitFlaeche = value; }
    }


    // Constructs
    public VsxBaseElt()
        : base()
    {
        m_strHaeufRegStat = "";
        m_strDateinameRegenreihe = "";
        m_strDurchlaessigkeitKF = "";
        m_strZuschlagsfaktor = "";
        // initDefault calls setEmpty, which sets the strings again and also sets rainfall mode 1
        // and the m² unit.
        initDefault();
    }
    public VsxBaseElt(VsxBaseElt elt)
        : base(elt)
    {
        // Base state is copied first by base(elt); here only the four string inputs are taken
        // over.
        this.HaeufRegStat = elt.getHaeufRegStat();
        this.DateinameRegenreihe = elt.getDateinameRegenreihe();
        this.DurchlaessigkeitKF = elt.getDurchlaessigkeitKF();
        this.Zuschlagsfaktor = elt.getZuschlagsfaktor();
    }
    public bool IsEqual(VsxBaseElt elt)
    {
        // Compares ordinally and case-sensitively; this element's four strings must not be null,
        // while a null value on elt's side simply gives false.
        return (base.IsEqual(elt) &&
            this.HaeufRegStat.Equals(elt.getHaeufRegStat()) &&
            this.DateinameRegenreihe.Equals(elt.getDateinameRegenreihe()) &&
            this.DurchlaessigkeitKF.Equals(elt.getDurchlaessigkeitKF()) &&
            this.Zuschlagsfaktor.Equals(elt.getZuschlagsfaktor())
            );
    }

    // -----------
    public override String getVsxType() { return "Versickerungsbasiselement"; }


    //-------------objective methods---------------

    // initiallize default value
    public void initDefault()
    {
        setEmpty();
        // Without presets the element keeps the setEmpty values; with presets the series name
        // becomes ".N.B." (the later assignment wins) and the factor becomes "1,2", while
        // HaeufRegStat stays empty.
        if (VsxSystem.setPresetValues() == true)
        {
            m_strDateinameRegenreihe = "";
            m_strDurchlaessigkeitKF = "";
            m_strDateinameRegenreihe = ".N.B.";
            m_intNiederschlag = 1;
            UnitFlaeche = VsxSystem.UNIT_M2;
            m_strZuschlagsfaktor = "1,2";
        }
    }


    // set empty values
    public void setEmpty()
    {
        m_strDateinameRegenreihe = "";
        m_strDurchlaessigkeitKF = "";
        m_strHaeufRegStat = "";
        m_strZuschlagsfaktor = "";
        // Even an "empty" element has rainfall mode 1 and the m² area unit.
        m_intNiederschlag = 1;
        UnitFlaeche = VsxSystem.UNIT_M2;
    }


    // destruct
    ~VsxBaseElt() { }


    // methods virtual overridden
    public override PrjBaseEltXmlSer createObjToSerialize()
    {
        // This base type yields no serializable object; callers get null.
        return null;
    }


}// end class
