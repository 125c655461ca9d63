/*
 * Holds one connected sub-area as three strings: area A_E, mean runoff coefficient Psi_m and a
 * description. The sealed area A_u is not stored. It is computed as A_E × Psi_m each time it is
 * read. The default constructor starts with empty strings, or with preset values when
 * VsxSystem.setPresetValues returns true. The three-argument constructor takes the given strings
 * as they are.
 */
namespace VersickerungsExpert
{
    public class VsxAngeschlFlaeche
    {
        private string m_strAe;
        private string m_strPsiM;
        private string m_strBeschr;

        //------------------------- constructor ---------------------------------
        public VsxAngeschlFlaeche()
        {
            allocMemory();
            initDefault();
        }

        ~VsxAngeschlFlaeche()
        { }

        private void allocMemory()
        {
            m_strAe = "";
            m_strPsiM = "";
            m_strBeschr = "";
        }


        //---------- constructor  -----------
        public VsxAngeschlFlaeche(string strAe, string strPsiM, string strBeschr)
        {
            // Both calls clear the fields, and the parameters then overwrite them, so the presets
            // are never applied here.
            allocMemory();
            setEmpty();

            m_strAe = strAe;
            m_strPsiM = strPsiM;
            m_strBeschr = strBeschr;
        }

        public static VsxAngeschlFlaeche copyAngeschlFlaeche(VsxAngeschlFlaeche af)
        {
            // The copy is built from the property strings, so it has the same text and its own A_u
            // calculation.
            return new VsxAngeschlFlaeche(af.AngeschlFlaecheAe.ToString(), af.Abflussbeiwert.ToString(), af.BeschreibungTF.ToString());
        }

        //------------------------- Functions: Interface OF variables ---------------------------------
        /// <summary>
        /// Property, get/set Angeschlossene Teilfläche in m² oder ha
        /// </summary>     
        public string AngeschlFlaecheAe
        {
            get
            {
                return m_strAe;
            }
            set
            {
                m_strAe = value;
            }
        }

        /// <summary>
        /// Property, get/set Mittlerer Abflussbeiwert
        /// </summary>     
        public string Abflussbeiwert
        {
            get
            {
                return m_strPsiM;
            }
            set
            {
                m_strPsiM = value;
            }
        }

        /// <summary>
        /// Property, get undurchlässige Fläche in m² 
        /// </summary>     
        public string UndurchlFlaecheAu
        {
            get
            {
                // Computed on each read from the current A_E and Psi_m, so it never goes stale
                // after a setter runs.
                return calUndurchlFlaecheAu();
            }

        }

        /// <summary>
        /// Property, get/set Beschreibung der angeschlossenen Fläche
        /// </summary>     
        public string BeschreibungTF
        {
            get
            {
                return m_strBeschr;
            }
            set
            {
                m_strBeschr = value;
            }
        }

        //---------- public function -----------
        private void initDefault()
        {
            setEmpty();

            // Presets apply only when setPresetValues returns true; otherwise the fields stay
            // empty.
            if (VsxSystem.setPresetValues() == true)
            {
                m_strAe = "100.0";
                m_strPsiM = "0.50";
                m_strBeschr = "Angeschl. Fläche";
            }
        }

        //---------- public function -----------
        private void setEmpty()
        {
            m_strAe = "";
            m_strPsiM = "";
            m_strBeschr = "";

        }

        /// <summary>
        /// calculate der undurchlässige Fläche
        /// </summary>
        public string calUndurchlFlaecheAu()
        {
            // Both strings are parsed with ExStrtoDbl; for example 100.0 and 0.50 give 50, which
            // is then formatted with two decimals for display.
            double dAbflussbiw = VsxSystem.ExStrtoDbl(m_strAe) * VsxSystem.ExStrtoDbl(m_strPsiM);
            return VsxSystem.FormatDblComma2repDecPnt(dAbflussbiw.ToString());
        }

    } // class VsxAngeschlFlaeche

} // nameSpace VersickerungsExpert
