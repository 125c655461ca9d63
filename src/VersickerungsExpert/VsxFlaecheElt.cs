/*
 * Holds the input and result values of one surface infiltration element on top of VsxBaseElt, and
 * converts it to and from an XML-serializable twin. A new element gets its calc and draw forms and
 * then its defaults from initDefault. VsxFlaecheEltXmlSer carries the base data plus the rain
 * duration only, so FlaechenVers and IdxAsMax come back from a load as 0.0 and 0.
 */
using System;

namespace VersickerungsExpert
{
    public class VsxFlaecheElt : VsxBaseElt
    {
        private string m_strDauerBemRegenT;
        private double m_dblFlaechenVers;
        private int m_iAsMax;

        public VsxFlaecheElt() : base()
        {
            m_PrjBaseEltCalc = new VsxFlaecheCalcForm();
            m_PrjBaseEltDraw = new VsxFlaecheDrawForm();

            m_strDauerBemRegenT = "";
            initDefault();
        }
        /// <summary>
        /// Copies the base data and the rain duration, while FlaechenVers and IdxAsMax keep their
        /// field defaults of 0.0 and 0.
        /// </summary>
        public VsxFlaecheElt(VsxFlaecheElt elt) : base(elt)
        {
            DauerBemRegenT = elt.getDauerBemRegenT();
        }
        /// <summary>
        /// Beyond the base comparison, only the rain duration string is compared; the two result
        /// values are not part of equality.
        /// </summary>
        public bool IsEqual(VsxFlaecheElt elt)
        {
            return base.IsEqual(elt) &&
                   DauerBemRegenT.Equals(elt.DauerBemRegenT);
        }
        public override string getVsxType()
        {
            return "Flächenversickerung";
        }
        public VsxFlaecheCalcForm getFlaecheCalcForm()
        {
            return (VsxFlaecheCalcForm)m_PrjBaseEltCalc;
        }
        public string DauerBemRegenT
        {
            get { return m_strDauerBemRegenT; }
            set { m_strDauerBemRegenT = value; }
        }
        public double FlaechenVers
        {
            get { return m_dblFlaechenVers; }
            set { m_dblFlaechenVers = value; }
        }
        public int IdxAsMax
        {
            get { return m_iAsMax; }
            set { m_iAsMax = value; }
        }
        public string getDauerBemRegenT()
        {
            return m_strDauerBemRegenT.ToString();
        }
        public void setDauerBemRegenT(string val)
        {
            m_strDauerBemRegenT = val;
        }
        /// <summary>
        /// The kf value "1.0e-4" and duration "20.0" are filled only when
        /// VsxSystem.setPresetValues() returns true, else both stay empty for the user to enter.
        /// The other three values are set in every case, and the constructor's earlier empty
        /// duration is always overwritten here.
        /// </summary>
        public void initDefault()
        {
            base.initDefault();
            if (VsxSystem.setPresetValues())
            {
                m_strDurchlaessigkeitKF = "1.0e-4";
                m_strDauerBemRegenT = "20.0";
            }
            else
            {
                m_strDurchlaessigkeitKF = "";
                m_strDauerBemRegenT = "";

            }
            m_strHaeufRegStat = "0.2";
            m_intNiederschlag = 1;
            m_dblFlaechenVers = 0.0;
        }
        /// <summary>
        /// Clears kf, duration and both results but leaves HaeufRegStat and the Niederschlag value
        /// as they were.
        /// </summary>
        public void setEmpty()
        {
            m_strDurchlaessigkeitKF = "";
            m_strDauerBemRegenT = "";
            m_dblFlaechenVers = 0.0;
            m_iAsMax = 0;
        }
        ~VsxFlaecheElt()
        {
        }
        public override PrjBaseEltXmlSer createObjToSerialize()
        {
            return new VsxFlaecheEltXmlSer(this);
        }
    }
    public class VsxFlaecheEltXmlSer : VsxBaseEltXmlSer
    {
        public string DauerBemRegen;

        public VsxFlaecheEltXmlSer()
        {
            DauerBemRegen = "";
        }
        public VsxFlaecheEltXmlSer(VsxFlaecheElt elt) : base(elt)
        {
            DauerBemRegen = elt.getDauerBemRegenT();
        }
        /// <summary>
        /// The new element first runs its constructor defaults, then getDataFromXmlSer overwrites
        /// the base fields, and the duration is set last.
        /// </summary>
        public override PrjBaseElt getObjFromXmlSer()
        {
            VsxFlaecheElt elt = new VsxFlaecheElt();
            getDataFromXmlSer(elt);
            elt.setDauerBemRegenT(DauerBemRegen);
            return elt;
        }
    }
}
