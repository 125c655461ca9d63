using System;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace VersickerungsExpert
{
    /// <summary>
    /// Class VsxMuldeElt: Mulden-Element
    /// </summary>
    public class VsxMuldeElt : VsxBaseElt
    {
        //Mulden Formulardaten
        private string m_strVersickerungsflaeche;           //Versickerungsfläche
        /// <summary>
        /// Required minimum storage volume of the swale, in m³; the input dialog divides it by the
        /// infiltration area to get the water depth.
        /// </summary>
        private double m_dblMuldenVol;                      //Muldenvolumen: erforderlicher Mindestspeicherraum
        /// <summary>
        /// Index into the rain series of the frequency row that produced the largest swale volume.
        /// </summary>
        private int m_wMuldenVolMax;                        //Index der Regenhäufigkeit, für das, das max. Muldenvolumen berechnet wurde
        private double m_dblDauerBemRegenT;                 //Dauer des bemessungsrelevanten Regenereignisses Tr (min)
        /// <summary>
        /// Largest emptying time in seconds; the dialog divides it by 3600 to show hours.
        /// </summary>
        private double m_dblEntleerDauer;                   //größte Entleerungsdauer bei Berechnung des Muldenvolumens
        /// <summary>
        /// When false, the dialog shows a hint that the emptying-time check for n=1/a cannot be
        /// made, and leaves the value below unused.
        /// </summary>
        private bool m_bEntleerDauer_N1;                    // FlagEntleerDauer_N1= true, falls die Entleerungszeit für n = 0,5/a berechnet wurde
        private double m_dblEntleerDauer_N1;                //Berechnete größte Entleerungsdauer bzgl. des max-Muldenvolumens für n = 0,5/a

        /// <summary>
        /// Constructor VsxMuldeElt
        /// </summary>
        public VsxMuldeElt()
        {
            // The calc and draw forms are created before initDefault so that both exist for the
            // element's whole lifetime.
            this.m_PrjBaseEltCalc = new VsxMuldeCalcForm();
            this.m_PrjBaseEltDraw = new VsxMuldeDrawForm();
            this.m_strVersickerungsflaeche = "";
            initDefault();
        }
        /// <summary>
        /// Copy constructor VsxMuldeElt
        /// </summary>
        /// <param name="elt">Element source</param>
        public VsxMuldeElt(VsxMuldeElt elt)
            : base(elt)
        {
            // Only the infiltration area is copied here; everything else comes from the base copy
            // constructor, and the computed volumes and emptying times start at zero.
            this.Versickerungsflaeche = elt.getVersickerungsflaeche();
        }
        /// <summary>
        /// IsEqual method: checks if Muldenelement is equal to the parameter element
        /// </summary>
        /// <param name="elt">Element source</param>
        public bool IsEqual(VsxMuldeElt elt)
        {
            // The computed results are not compared, so two elements with equal inputs count as
            // equal even when their last calculation differs.
            bool bEqual = base.IsEqual(elt)
                          && this.Versickerungsflaeche.Equals(elt.getVersickerungsflaeche());
            return bEqual;
        }

        /// <summary>
        /// Destructor VsxMuldeElt
        /// </summary>
        ~VsxMuldeElt()
        {
        }
        /// <summary>
        /// Get the element type name that should be presented on gui  
        /// </summary>
        /// <returns>The Element type name as string</returns>
        public override string getVsxType()
        {
            return "Muldenversickerung";
        }
        /// <summary>
        /// Get the Mulden calculation form
        /// </summary>
        /// <returns>MuldeCalcForm</returns>
        public VsxMuldeCalcForm getMuldeCalcForm()
        {
            // This cast holds because the parameterless constructor always stores a
            // VsxMuldeCalcForm here.
            return ((VsxMuldeCalcForm)(this.m_PrjBaseEltCalc));
        }
        public double MuldenVol
        {
            get { return m_dblMuldenVol; }
            set { this.m_dblMuldenVol = value; }
        }
        public int IdxMuldenVol
        {
            get { return m_wMuldenVolMax; }
            set { this.m_wMuldenVolMax = value; }
        }
        public double DauerBemRegenT
        {
            get { return m_dblDauerBemRegenT; }
            set { this.m_dblDauerBemRegenT = value; }
        }
        public double EntleerDauer
        {
            get { return m_dblEntleerDauer; }
            set { this.m_dblEntleerDauer = value; }
        }
        public bool FlagEntleerDauer_N1
        {
            get { return m_bEntleerDauer_N1; }
            set { this.m_bEntleerDauer_N1 = value; }
        }
        public double EntleerDauer_N1
        {
            get { return m_dblEntleerDauer_N1; }
            set { this.m_dblEntleerDauer_N1 = value; }
        }
        public string Versickerungsflaeche
        {
            get { return this.m_strVersickerungsflaeche; }
            set { this.m_strVersickerungsflaeche = value; }
        }
        /// <summary>
        /// Get the element property Versickerungsflaeche converted to a string. 
        /// </summary>
        /// <returns>The property value as string</returns>
        public string getVersickerungsflaeche()
        {
            // Throws if the field is null; the constructors, initDefault and setEmpty only ever
            // assign strings to it.
            return (this.m_strVersickerungsflaeche.ToString());
        }
        /// <summary>
        /// Set the element property Versickerungsflaeche.  
        /// </summary>
        /// <param name="val">The property value</param>
        public void setVersickerungsflaeche(string val)
        {
            this.m_strVersickerungsflaeche = val;
        }
        /// <summary>
        /// Initialize VsxMuldeElt with default values 
        /// </summary>
        public void initDefault()
        {
            base.initDefault();
            // With preset values on, the dialog opens with a usable kf value and area; otherwise
            // the user must enter both before calculating.
            if (VsxSystem.setPresetValues())
            {
                this.m_strDurchlaessigkeitKF = "5.0e-5";
                this.m_strVersickerungsflaeche = "200.0";
            }
            else
            {
                this.m_strDurchlaessigkeitKF = "";
                this.m_strVersickerungsflaeche = "";
            }
            // The rain frequency defaults to 0.2 whether or not presets are on.
            this.m_strHaeufRegStat = "0.2";
            this.m_intNiederschlag = 1;
            // The results are reset together so the dialog never shows a volume from one input set
            // next to an emptying time from another.
            this.m_dblMuldenVol = 0.0;
            this.m_dblDauerBemRegenT = 0.0;
            this.m_dblEntleerDauer = 0.0;
            this.m_dblEntleerDauer_N1 = 0.0;
            this.m_bEntleerDauer_N1 = false;
        }
        /// <summary>
        /// Clears VsxMuldeElt properties: Versickerungsflaeche, MuldenVol, DauerBemRegenT, Entleerdauer
        /// </summary>
        public void setEmpty()
        {
            // Unlike initDefault, the frequency is cleared as well, so the dialog will find no
            // frequency to select until one is chosen.
            this.m_strVersickerungsflaeche = "";
            this.m_strDurchlaessigkeitKF = "";
            this.m_strVersickerungsflaeche = "";
            this.m_strHaeufRegStat = "";
            this.m_intNiederschlag = 1;
            this.m_dblMuldenVol = 0.0;
            this.m_dblDauerBemRegenT = 0.0;
            this.m_dblEntleerDauer = 0.0;
            this.m_dblEntleerDauer_N1 = 0.0;
            this.m_bEntleerDauer_N1 = false;
        }
        /// <summary>
        /// object serialization to Muldenelement xml format
        /// </summary>
        /// <returns>Muldenelement as PrjBaseEltXmlSer</returns>
        public override PrjBaseEltXmlSer createObjToSerialize()
        {
            // Only the fields listed in VsxMuldeEltXmlSer are saved; the computed results are not
            // written and have to be recalculated after loading.
            VsxMuldeEltXmlSer b = new VsxMuldeEltXmlSer(this);
            return b;
        }
    }
    /// <summary>
    /// Class VsxMuldeEltXmlSer: Muldenelement serialize from/to Xml format 
    /// </summary>
    public class VsxMuldeEltXmlSer : VsxBaseEltXmlSer
    {
        /// <summary>
        /// Public field so XmlSerializer writes it as an element of the element's record.
        /// </summary>
        public string Versickerungsflaeche;       //Versickerungsfläche

        /// <summary>
        /// Constructor VsxMuldeEltXmlSer
        /// </summary>
        public VsxMuldeEltXmlSer()
        {
            Versickerungsflaeche = "";
        }
        /// <summary>
        /// Constructor VsxMuldeEltXmlSer with Muldenelement as parameter
        /// </summary>
        /// <param name="elt">Muldenelement as source type</param>
        public VsxMuldeEltXmlSer(VsxMuldeElt elt)
            : base(elt)
        {
            this.Versickerungsflaeche = elt.getVersickerungsflaeche();
        }
        /// <summary>
        /// Copy object from serialized Xml format to Muldenelement class
        /// </summary>
        /// <returns>Muldenelement copy as PrjBaseElt</returns>
        public override PrjBaseElt getObjFromXmlSer()
        {
            // Starts from a default element, so any value the XML does not set keeps its
            // initDefault value.
            VsxMuldeElt elt = new VsxMuldeElt();
            getDataFromXmlSer(elt);
            // Set after getDataFromXmlSer so the stored area replaces the preset default.
            elt.setVersickerungsflaeche(this.Versickerungsflaeche);
            return elt;
        }
    }
}
