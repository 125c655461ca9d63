/*
 * Stores the inputs shared by all gutter elements as strings, together with the gutter type and
 * the numeric results QBemBer, BemRSpende and QRinne that a calculation writes back. The strings
 * stay unparsed here; calculation forms convert them and derived elements fill presets. setEmpty
 * clears every input and result and selects QBEM_BER, so a fresh element computes the design flow
 * unless QBemMode is changed. The copy constructor and IsEqual cover the inputs and RTyp but not
 * the three results.
 */
using System;
/*
* basisklasse aller rinnenbasierten Elemente
 */
public class RinBaseElt : PrjBaseElt
{

    // Rinnentyp
    public static int RT_BORDRINNE = 1;
    /// <summary>
    /// These type codes are compared by value; RinBSRinne treats every code other than RT_BORDRINNE
    /// as Spitzrinne.
    /// </summary>
    public static int RT_SPITZRINNE = 2;
    public static int RT_MULDENRINNE = 3;
    public static int RT_STRASSENMULDE = 4;
   

    /* -------------------------------------------------------------- */
    /* ATTRIBUTEN                                                     */
    /* -------------------------------------------------------------- */

    int m_iRTyp;
    protected string m_strAred;
    protected string m_strPsiS;
    protected string m_strRSpende;
    protected string m_strRHaeuf;
    protected string m_strTBemRegen;
    protected string m_strRau;
    protected string m_strQBem;
    /// <summary>
    /// The calculation compares this only against QBEM_BER; any other value makes it parse QBem as
    /// the design flow.
    /// </summary>
    protected int m_iQBemMode;

    public int RTyp
    {
        get { return m_iRTyp; }
        set { m_iRTyp = value; }
    }
    public string Ared
    {
        get { return m_strAred; }
        set { m_strAred = value; }
    }       
    public string PsiS
    {
        get { return m_strPsiS; }
        set { m_strPsiS = value; }
    }
    public string RSpende
    {
        get { return m_strRSpende; }
        set { m_strRSpende = value; }
    }
    public string RHaeuf
    {
        get { return m_strRHaeuf; }
        set { m_strRHaeuf = value; }
    }
    public string TBemRegen
    {
        get { return m_strTBemRegen; }
        set { m_strTBemRegen = value; }
    }
    public string Rau
    {
        get { return m_strRau; }
        set { m_strRau = value; }
    }
    public string QBem
    {
        get { return m_strQBem; }
        set { m_strQBem = value; }
    }
    public int QBemMode
    {
        get { return m_iQBemMode; }
        set { m_iQBemMode = value; }
    }

    //
    // weitere Calculation-Daten
    //
    double m_dblQBem;
    double m_dblBemRSpende; 	    // max Regenspende in l/(s*ha) für die angegebene Regenhäufigkeit und die Dauer des Bemessungsregens
    double m_dblQRinne;

    public static int		QBEM_VORGEB     = 0;
    public static int		QBEM_BER		= 1; 

    /// <summary>
    /// Tolerance under which the calculation treats T, n or q as zero and stops.
    /// </summary>
    public static double EPS = 0.000000001;

    // Zugriffsmethoden //
    public double QBemBer
    {
        get { return m_dblQBem; }
        set { m_dblQBem = value; }
    }
    public double BemRSpende
    {
        get { return m_dblBemRSpende; }
        set { m_dblBemRSpende = value; }
    }
    public double QRinne
    {
        get { return m_dblQRinne; }
        set { m_dblQRinne = value; }
    }



    /// <summary>
    /// Calls the non-virtual initDefault of this class, after the base constructor has already run
    /// its own.
    /// </summary>
    public RinBaseElt()
    {
        initDefault();

    }
    public RinBaseElt(RinBaseElt elt) : base(elt)
    {

        RTyp = elt.RTyp;
        Ared = elt.Ared;
        PsiS = elt.PsiS;
        RSpende = elt.RSpende;
        RHaeuf = elt.RHaeuf;
        TBemRegen = elt.TBemRegen;
        Rau = elt.Rau;
        QBem = elt.QBem;
        QBemMode = elt.QBemMode;
    }
    public bool IsEqual(RinBaseElt elt)
    {
        // Short-circuits on the first mismatch; the base check always passes.
        return base.IsEqual(elt) && 
            RTyp == elt.RTyp && Ared.Equals(elt.Ared) && PsiS.Equals(elt.PsiS) && RSpende.Equals(elt.RSpende) &&
            RHaeuf.Equals(elt.RHaeuf) && TBemRegen.Equals(elt.TBemRegen) && Rau.Equals(elt.Rau) && QBem.Equals(elt.QBem) &&
            QBemMode == elt.QBemMode;
    }
    
    public override string getVsxType()
    {
        return "Rinnenbasiselement";
    }
    public void initDefault()
    {
        setEmpty();
        
        VsxSystem.setPresetValues();
    }
    public void setEmpty()
    {
        m_strAred = "";
        m_strPsiS = "";
        m_strRSpende = "";
        m_strRHaeuf = "";
        m_strTBemRegen = "";
        m_strRau = "";
        m_strQBem = "";
        // New elements therefore compute QBemBer from rain data by default.
        m_iQBemMode = QBEM_BER;
        m_dblQBem = 0.0;
        m_dblBemRSpende = 0.0;
        m_dblQRinne = 0.0;
    }
    ~RinBaseElt()
    {
    }


    public override PrjBaseEltXmlSer createObjToSerialize() { return (null); } // von Konrektor durch Abgeleitete definiert
}
