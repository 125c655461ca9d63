/*
 * Holds the inputs and computed results of one Mulden-Rigolen element. User inputs are kept as
 * strings, while calculated volumes, heights, lengths and times are doubles written back through
 * the public properties. The constructor attaches a VsxMuRiCalcForm and a VsxMuRiDrawForm, then
 * loads defaults, choosing preset or empty inputs depending on VsxSystem.setPresetValues. The copy
 * constructor, IsEqual and VsxMuRiEltXmlSer all cover the same input strings, flags and Typ, so a
 * new input has to be added to each of them. Typ decides whether the dialog's shared box feeds
 * HoeheRig or Laenge.
 */
using System;
using System.Windows;

public class VsxMuRiElt : VsxBaseElt
{
    /// <summary>
    /// Values for Typ. initDefault and the serializer's parameterless constructor both start with
    /// TYP_MURI_A_ZG_Laenge.
    /// </summary>
    public static short TYP_MURI_UNDEF = 0;
    public static short TYP_MURI_A_ZG_Laenge = 1;
    public static short TYP_MURI_B_ZG_Hoehe = 2;

    /// <summary>
    /// Inputs are held as text exactly as entered; calculations parse them, as the input dialog
    /// does with VsxSystem.ExStrtoDbl.
    /// </summary>
    private string m_strLaenge;
    private string m_strTiefeMul;
    private string m_strVolMul;
    private string m_strAredMul;
    private string m_strBreitRig;
    private string m_strHoeheRig;
    private string m_strDrosselRig;
    private string m_strDurchmRig;
    private string m_strKfMul;
    private string m_strKfRig;
    private string m_strPKiesRig;
    private string m_strRWStaerkeRig;
    private string m_strRHaeufMulStat;
    private string m_strRHaeufRigStat;

    /// <summary>
    /// m_bMulVorgeb and m_bMitRohr are user inputs. m_wMuldenVolMax and m_wRigolenHoeheMax are
    /// exposed as MuldenVolMax and IdxRigolenHoeheMax, and initDefault resets the first to 0.
    /// </summary>
    private bool m_bMulVorgeb;
    private int m_wMuldenVolMax;
    private int m_wRigolenHoeheMax;
    private bool m_bMitRohr;

    /// <summary>
    /// Computed results. They are not copied, compared or serialized, so they must be recalculated
    /// after loading or copying. initDefault zeroes most of them, but not VolRig, LaengeRig,
    /// IdxLMaxRig, SpeicherKoeffRig or MuldenVol_N1.
    /// </summary>
    private double m_dblEntLeerMul;
    private double m_dblMuldenVol;
    private double m_dblMuldenVol_N1;
    private double m_dblTRegenMul;
    private double m_dblTRegenRig;
    private double m_dblMuldenTiefe;
    private double m_dblRigolenHoehe;
    private double m_dblMuRiVol;
    private double m_dblMuRiVol_tat;
    private double m_dblLaengeRig;
    private int m_iLMaxRig;
    private double m_dblVolRig;
    private double m_dblSpeicherKoeffRig;
    private short m_sTyp; // Anlagetyp, A oder B

    public string TiefeMul
    {
        get { return m_strTiefeMul; }
        set { m_strTiefeMul = value; }
    }
    public string VolMul
    {
        get { return m_strVolMul; }
        set { m_strVolMul = value; }
    }
    public double MuldenVol
    {
        get { return m_dblMuldenVol; }
        set { m_dblMuldenVol = value; }
    }
    public double MuldenVol_N1
    {
        get { return m_dblMuldenVol_N1; }
        set { m_dblMuldenVol_N1 = value; }
    }
    public double MuldenTiefe
    {
        get { return m_dblMuldenTiefe; }
        set { m_dblMuldenTiefe = value; }
    }
    public double EntLeerMul
    {
        get { return m_dblEntLeerMul; }
        set { m_dblEntLeerMul = value; }
    }
    public double TRegenMul
    {
        get { return m_dblTRegenMul; }
        set { m_dblTRegenMul = value; }
    }
    public bool MulVorgeb
    {
        get { return m_bMulVorgeb; }
        set { m_bMulVorgeb = value; }
    }
    public int MuldenVolMax
    {
        get { return m_wMuldenVolMax; }
        set { m_wMuldenVolMax = value; }
    }
    public string RWStaerkeRig
    {
        get { return m_strRWStaerkeRig; }
        set { m_strRWStaerkeRig = value; }
    }
    public double SpeicherKoeffRig
    {
        get { return m_dblSpeicherKoeffRig; }
        set { m_dblSpeicherKoeffRig = value; }
    }
    public string DurchmRig
    {
        get { return m_strDurchmRig; }
        set { m_strDurchmRig = value; }
    }
    public string KfRig
    {
        get { return m_strKfRig; }
        set { m_strKfRig = value; }
    }
    /// <summary>
    /// Computed Rigole length, shown as the result for type A. It is separate from the Laenge input
    /// string used by type B.
    /// </summary>
    public double LaengeRig
    {
        get { return m_dblLaengeRig; }
        set { m_dblLaengeRig = value; }
    }
    public double VolRig
    {
        get { return m_dblVolRig; }
        set { m_dblVolRig = value; }
    }
    public int IdxLMaxRig
    {
        get { return m_iLMaxRig; }
        set { m_iLMaxRig = value; }
    }
    /// <summary>
    /// Computed Rigole height, shown as the result for type B. HoeheRig is the height input that
    /// type A uses instead.
    /// </summary>
    public double RigolenHoehe
    {
        get { return m_dblRigolenHoehe; }
        set { m_dblRigolenHoehe = value; }
    }
    public int IdxRigolenHoeheMax
    {
        get { return m_wRigolenHoeheMax; }
        set { m_wRigolenHoeheMax = value; }
    }
    /// <summary>
    /// Total volume. For type B the dialog derives the Rigole part as MuRiVol minus MuldenVol.
    /// </summary>
    public double MuRiVol
    {
        get { return m_dblMuRiVol; }
        set { m_dblMuRiVol = value; }
    }
    public double MuRiVol_tat
    {
        get { return m_dblMuRiVol_tat; }
        set { m_dblMuRiVol_tat = value; }
    }
    public double TRegenRig
    {
        get { return m_dblTRegenRig; }
        set { m_dblTRegenRig = value; }
    }
    public bool MitRohr
    {
        get { return m_bMitRohr; }
        set { m_bMitRohr = value; }
    }
    /// <summary>
    /// Input length as text. For type B the dialog writes the shared height/length box into it.
    /// </summary>
    public string Laenge
    {
        get { return m_strLaenge; }
        set { m_strLaenge = value; }
    }
    public string BreitRig
    {
        get { return m_strBreitRig; }
        set { m_strBreitRig = value; }
    }
    public string PKiesRig
    {
        get { return m_strPKiesRig; }
        set { m_strPKiesRig = value; }
    }
    public string AredMul
    {
        get { return m_strAredMul; }
        set { m_strAredMul = value; }
    }
    public string HoeheRig
    {
        get { return m_strHoeheRig; }
        set { m_strHoeheRig = value; }
    }
    public string DrosselRig
    {
        get { return m_strDrosselRig; }
        set { m_strDrosselRig = value; }
    }
    public string KfMul
    {
        get { return m_strKfMul; }
        set { m_strKfMul = value; }
    }
    public string RHaeufRigStat
    {
        get { return m_strRHaeufRigStat; }
        set { m_strRHaeufRigStat = value; }
    }
    public string RHaeufMulStat
    {
        get { return m_strRHaeufMulStat; }
        set { m_strRHaeufMulStat = value; }
    }
    public short Typ
    {
        get { return m_sTyp; }
        set { m_sTyp = value; }
    }

    /// <summary>
    /// The calc and draw forms are created before initDefault. getMuRiCalcForm later casts
    /// m_PrjBaseEltCalc back to VsxMuRiCalcForm.
    /// </summary>
    public VsxMuRiElt()
    {
        m_PrjBaseEltCalc = new VsxMuRiCalcForm();
        m_PrjBaseEltDraw = new VsxMuRiDrawForm();
        initDefault();
    }

    ~VsxMuRiElt()
    {
    }

    /// <summary>
    /// Copies every input string, both flags and Typ after the base copy. initDefault is not called
    /// and computed doubles are not copied, so in the new object they start at zero.
    /// </summary>
    public VsxMuRiElt(VsxMuRiElt elt)
        : base(elt)
    {
        Laenge = elt.Laenge;
        TiefeMul = elt.TiefeMul;
        VolMul = elt.VolMul;
        AredMul = elt.AredMul;
        BreitRig = elt.BreitRig;
        HoeheRig = elt.HoeheRig;
        DrosselRig = elt.DrosselRig;
        DurchmRig = elt.DurchmRig;
        KfMul = elt.KfMul;
        KfRig = elt.KfRig;
        PKiesRig = elt.PKiesRig;
        RWStaerkeRig = elt.RWStaerkeRig;
        RHaeufMulStat = elt.RHaeufMulStat;
        RHaeufRigStat = elt.RHaeufRigStat;
        MulVorgeb = elt.MulVorgeb;
        MitRohr = elt.MitRohr;
        Typ = elt.Typ;
    }

    /// <summary>
    /// Compares the same inputs the copy constructor copies, after base.IsEqual. Computed results
    /// are ignored. String Equals is ordinal, so "1.0" and "1.00" count as different.
    /// </summary>
    public bool IsEqual(VsxMuRiElt elt)
    {
        return base.IsEqual(elt) &&
			   this.Laenge.Equals(elt.Laenge) &&
               this.TiefeMul.Equals(elt.TiefeMul) &&
               this.VolMul.Equals(elt.VolMul) &&
               this.AredMul.Equals(elt.AredMul) &&
               this.BreitRig.Equals(elt.BreitRig) &&
               this.HoeheRig.Equals(elt.HoeheRig) &&
               this.DrosselRig.Equals(elt.DrosselRig) &&
               this.DurchmRig.Equals(elt.DurchmRig) &&
               this.KfMul.Equals(elt.KfMul) &&
               this.KfRig.Equals(elt.KfRig) &&
               this.PKiesRig.Equals(elt.PKiesRig) &&
               this.RWStaerkeRig.Equals(elt.RWStaerkeRig) &&
               this.RHaeufMulStat.Equals(elt.RHaeufMulStat) &&
               this.RHaeufRigStat.Equals(elt.RHaeufRigStat) &&
               this.MulVorgeb.Equals(elt.MulVorgeb) &&
               this.MitRohr.Equals(elt.MitRohr) &&
			   this.Typ.Equals(elt.Typ);
    }

    /// <summary>
    /// Fixed label naming this element kind.
    /// </summary>
    public override String getVsxType()
    {
        return "Mulden-Rigolenversickerung";
    }

    /// <summary>
    /// Typed access to the calc form created in the constructor.
    /// </summary>
    public VsxMuRiCalcForm getMuRiCalcForm()
    {
        return ((VsxMuRiCalcForm)m_PrjBaseEltCalc);
    }

    /// <summary>
    /// The base defaults are set first, so values such as m_strDurchlaessigkeitKF are overridden
    /// here. TiefeMul stays empty in both branches, whether or not presets are on.
    /// </summary>
    public void initDefault()
    {
        base.initDefault();
        if (VsxSystem.setPresetValues())
        {
            m_strDurchlaessigkeitKF = "5.0e-5";
            m_strLaenge = "500.0";
            m_strTiefeMul = "";
            m_strVolMul = "23.0";
            m_strAredMul = "200.0";
            m_strHoeheRig = "1.0";
            m_strBreitRig = "1.0";
            m_strDrosselRig = "0.5";
            m_strKfMul = "1.0e-5";
            m_strKfRig = "1.0e-7";
            m_strPKiesRig = "0.35";
            m_strDurchmRig = "200";
            m_strRWStaerkeRig = "10";
        }
        else
        {
            m_strDurchlaessigkeitKF = "";
            m_strLaenge = "";
            m_strAredMul = "";
            m_strVolMul = "";
            m_strHoeheRig = "";
            m_strBreitRig = "";
            m_strDrosselRig = "";
            m_strKfMul = "";
            m_strKfRig = "";
            m_strPKiesRig = "";
            m_strDurchmRig = "";
            m_strRWStaerkeRig = "";
            m_strTiefeMul = "";
        }


        // These values apply whether or not presets are on. The two frequency strings "0.2" match
        // the serializer's parameterless defaults.
        m_strHaeufRegStat = "0.2";
        setZuschlagsfaktor("1.2");

        m_bMitRohr = true;
        m_intNiederschlag = 1;
        m_strRHaeufMulStat = "0.2";
        m_strRHaeufRigStat = "0.2";

        m_bMulVorgeb = false;
        m_wMuldenVolMax = 0;
        m_dblMuldenVol = 0.0;
        m_dblTRegenMul = 0.0;
        m_dblTRegenRig = 0.0;
        m_dblMuldenTiefe = 0.0;
        m_dblEntLeerMul = 0.0;
        m_dblRigolenHoehe = 0.0;
        m_dblMuRiVol = 0.0;
        m_dblMuRiVol_tat = 0.0;
        // New elements start as type A.
        m_sTyp = TYP_MURI_A_ZG_Laenge;
    }

    /// <summary>
    /// Serialization goes through VsxMuRiEltXmlSer, which carries only the input fields and Typ,
    /// not computed results.
    /// </summary>
    public override PrjBaseEltXmlSer createObjToSerialize()
    {
        return new VsxMuRiEltXmlSer(this);
    }

}
