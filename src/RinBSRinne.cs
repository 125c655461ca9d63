/*
 * Holds the string inputs of a Bordrinne or Spitzrinne element, plus the width result and a
 * message buffer, on top of the gutter fields of RinBaseElt. The default constructor attaches
 * RinBSRinneCalcForm and RinBSRinneDrawForm, which lets getBSRinneCalcForm cast the calculation
 * object back. initDefault fills type-dependent presets when VsxSystem.setPresetValues returns
 * true and clears everything otherwise, so RTyp must be set before it runs. createObjToSerialize
 * hands the element to RinBSRinneXmlSer.
 */
using System;

public class RinBSRinne : RinBaseElt
{
    private string m_strLGefaelle;
    private string m_strQGefaelle;
    private string m_strBreite;
	
    private double m_dblBreite;

    private string strBufferTextOut = "";
    public string StrBufferTextOut
    {
        get { return strBufferTextOut; }
        set { strBufferTextOut = value; }
    }

    public string LGefaelle
    {
        get { return m_strLGefaelle; }
        set { m_strLGefaelle = value; }
    }
    public string QGefaelle
    {
        get { return m_strQGefaelle; }
        set { m_strQGefaelle = value; }
    }
    public string Breite
    {
        get { return m_strBreite; }
        set { m_strBreite = value; }
    }
    public double BreiteErg
    {
        get { return m_dblBreite; }
        set { m_dblBreite = value; }
    }
        

    public RinBSRinne()
    {
        m_PrjBaseEltCalc = new RinBSRinneCalcForm();
        m_PrjBaseEltDraw = new VersickerungsExpert.RinBSRinneDrawForm(); 
    }

    /// <summary>
    /// RTyp is assigned between the default constructor and initDefault because the presets chosen
    /// there depend on it.
    /// </summary>
    public RinBSRinne(int typ) : this()
    {
        RTyp = typ;
	    initDefault();
    }
    /// <summary>
    /// Copies the three string inputs after the base copy; BreiteErg is not copied and starts at
    /// zero.
    /// </summary>
    public RinBSRinne(RinBSRinne elt) : base(elt)
    {
        LGefaelle = elt.LGefaelle;
        QGefaelle = elt.QGefaelle;
        Breite = elt.Breite;
    }

    /// <summary>
    /// Compares the three inputs as exact strings, so "2.0" and "2" count as different.
    /// </summary>
    public bool IsEqual(RinBSRinne elt)
    {
        return base.IsEqual(elt) &&
               LGefaelle.Equals(elt.LGefaelle) && QGefaelle.Equals(elt.QGefaelle) && Breite.Equals(elt.Breite);
    }

    public override string getVsxType()
    {
        if (RTyp == RinBaseElt.RT_BORDRINNE)
            return "Bordrinne";
        else
         return "Spitzrinne";
    }
    public RinBSRinneCalcForm getBSRinneCalcForm() { return ((RinBSRinneCalcForm)m_PrjBaseEltCalc); }

    public void initDefault()
    {
        base.initDefault();
        
        StrBufferTextOut = "";
        // Bordrinne presets leave Breite empty, which makes the calculation start from width zero;
        // Spitzrinne presets start at 0.4.
        if (VsxSystem.setPresetValues())
        {


            if (RTyp == RinBaseElt.RT_BORDRINNE)
            {
                m_strAred = "60";
                m_strPsiS = "0.9";
                m_strRSpende = "100.0";
                m_strTBemRegen = "10.0";
                m_strRau = "70.0";
                m_strLGefaelle = "2.0";
                m_strQGefaelle = "2.5";
                m_strBreite = "";
                m_strQBem = "0.7";
                m_strRHaeuf = "1";

            }
            else
            {
                m_strAred = "90";
                m_strPsiS = "0.9";
                m_strRSpende = "100.0";
                m_strTBemRegen = "10.0";
                m_strRau = "70.0";
                m_strLGefaelle = "0.5";
                m_strQGefaelle = "2.0";
                m_strBreite = "0.4";
                m_strQBem = "1.0";
                m_strRHaeuf = "1";
                
            }
        }
        else
        {
            setEmpty();
        }

    }

    public void setEmpty()
    {
        StrBufferTextOut = "";
        m_strAred = "";
        m_strPsiS = "";
        m_strRSpende = "";
        m_strTBemRegen = "";
        m_strRau = "";
        m_strLGefaelle = "";
        m_strQGefaelle = "";
        m_strBreite = "";
        m_strQBem = "";
        // RHaeuf is set to 0.2 rather than empty, so the rain frequency n stays nonzero after
        // clearing.
        m_strRHaeuf = "0.2";
        m_dblBreite = 0;
    }
    ~RinBSRinne()
    {
    }


    public override PrjBaseEltXmlSer createObjToSerialize() { return (new RinBSRinneXmlSer(this)); }
}
