/*
 * Data element for a swale gutter, either a Muldenrinne or a Strassenmulde as chosen by RTyp. It
 * adds longitudinal slope, width and depth inputs (stored as strings) and a computed depth (a
 * double) to the fields of RinBaseElt. The default constructor attaches the calculation and
 * drawing forms, and the type constructor then fills presets or empty values through initDefault.
 * createObjToSerialize passes the inputs to RinMuRinneXmlSer, whose getObjFromXmlSer builds a new
 * element from them.
 */
using System;

namespace VersickerungsExpert
{
    public class RinMuRinne : RinBaseElt
    {
        private string m_strLGefaelle;
        private string m_strTiefe;
        private string m_strBreite;
        /// <summary>
        /// Computed depth, exposed as TiefeErg; nothing in this file copies, compares or serializes
        /// it.
        /// </summary>
        private double m_dblTiefe;

        private string strBufferTextOut = "";
        public string StrBufferTextOut { get { return this.strBufferTextOut; } set { this.strBufferTextOut = value; } }
        public string LGefaelle { get { return m_strLGefaelle; } set { m_strLGefaelle = value; } }
        public string Tiefe { get { return m_strTiefe; } set { m_strTiefe = value; } }
        public string Breite { get { return m_strBreite; } set { m_strBreite = value; } }
        public double TiefeErg { get { return m_dblTiefe; } set { m_dblTiefe = value; } }

        public RinMuRinne()
            : base()
        {
            m_PrjBaseEltCalc = new RinMuRinneCalcForm();
            m_PrjBaseEltDraw = new RinMuRinneDrawForm();
        }

        public RinMuRinne(int typ)
            : this()
        {
            // RTyp has to be set before initDefault, because the preset values depend on it.
            RTyp = typ;
            initDefault();
        }

        public RinMuRinne(RinMuRinne elt)
            : base(elt)
        {
            // Only the three input strings are copied on top of the base copy; TiefeErg and
            // StrBufferTextOut keep their initial 0.0 and empty string.
            this.LGefaelle = elt.LGefaelle;
            this.Tiefe = elt.Tiefe;
            this.Breite = elt.Breite;
        }

        // nur für die Wiederholungsprüfung
        public bool IsEqual(RinMuRinne elt)
        {
            if (!base.IsEqual(elt))
                return false;

            // Equals is called on this element's strings, so they must be non-null; initDefault
            // and setEmpty both set all three.
            if (!(LGefaelle.Equals(elt.LGefaelle)))
                return false;

            if (!(Tiefe.Equals(elt.Tiefe)))
                return false;

            if (!(Breite.Equals(elt.Breite)))
                return false;
            return true;
        }

        public override string getVsxType()
        {
            // Any RTyp other than RT_MULDENRINNE reports as Strassenmulde.
            if (RTyp == RinBaseElt.RT_MULDENRINNE)
                return "Mulderinne";
            else
                return "Strassenmulde";
        }

        public RinMuRinneCalcForm getMuRinneCalcForm()
        {
            // The cast holds for elements built through the default constructor, which creates a
            // RinMuRinneCalcForm.
            return (RinMuRinneCalcForm)m_PrjBaseEltCalc;

        }

        public void initDefault()
        {
            base.initDefault();

            this.StrBufferTextOut = "";

            // With presets enabled, the two types differ in area (200 vs 2000), roughness (50 vs
            // 40), width (0.5 vs 1.0) and given discharge (2.0 vs 90.0). Depth is left empty in
            // both.
            if (VsxSystem.setPresetValues())
            {
                if (RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    m_strAred = "200";
                    m_strPsiS = "0.9";
                    m_strRSpende = "100.0";
                    m_strTBemRegen = "10.0";
                    m_strRau = "50.0";
                    m_strLGefaelle = "0.5";
                    m_strBreite = "0.5";
                    m_strTiefe = "";
                    m_strQBem = "2.0";
                    m_strRHaeuf = "1";
                }
                else
                {
                    m_strAred = "2000";
                    m_strPsiS = "0.9";
                    m_strRSpende = "100.0";
                    m_strTBemRegen = "10.0";
                    m_strRau = "40.0";
                    m_strLGefaelle = "0.5";
                    m_strBreite = "1.0";
                    m_strTiefe = "";
                    m_strQBem = "90.0";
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
            this.StrBufferTextOut = "";
            m_strAred = "";
            m_strPsiS = "";
            m_strRSpende = "";
            m_strTBemRegen = "";
            m_strRau = "";
            m_strLGefaelle = "";
            m_strBreite = "";
            m_strTiefe = "";
            m_strQBem = "";
            // RHaeuf is the one input not emptied: it is set to "0.2". setEmpty also zeroes the
            // computed depth, which the preset path leaves unchanged.
            m_strRHaeuf = "0.2";
            m_dblTiefe = 0.0;
        }
        ~RinMuRinne()
        {
        }

        public override PrjBaseEltXmlSer createObjToSerialize()
        {
            return new RinMuRinneXmlSer(this);
        }
    }

    public class RinMuRinneXmlSer : RinBaseEltXmlSer
    {
        public string LaengsGefaelle;
        public string RinnenBreite;
        public string RinnenTiefe;

        public RinMuRinneXmlSer()
        {
            // Without an element, all three fields start as empty strings rather than null.
            LaengsGefaelle = "";
            RinnenTiefe = "";
            RinnenBreite = "";
        }

        public RinMuRinneXmlSer(RinMuRinne elt)
            : base(elt)
        {
            LaengsGefaelle = elt.LGefaelle;
            RinnenTiefe = elt.Tiefe;
            RinnenBreite = elt.Breite;
        }

        // Für den Fall dass die Methode im Basisobjekt von einem
        // abgeleitetem Objekt aus aufgerufen wird !
        // Es darf nicht die Methode vom Basisobjekt aufgerufen
        // werden, sondern muß die virtuelle Methode vom
        // abgeleiteten Objekt aufgerufen werden !
        public override PrjBaseElt getObjFromXmlSer()
        {
            // Built with the default constructor, so initDefault does not run: the base fields
            // come from getDataFromXmlSer, and TiefeErg stays 0.0.
            RinMuRinne newObj = new RinMuRinne();

            // folgende Methode ruft sich aus PrjBaseEltXmlSer wieder auf
            getDataFromXmlSer(newObj);

            // RinnenBauelement
            newObj.LGefaelle = LaengsGefaelle;
            newObj.Tiefe = RinnenTiefe;
            newObj.Breite = RinnenBreite;

            return newObj;
        }
    }
}
