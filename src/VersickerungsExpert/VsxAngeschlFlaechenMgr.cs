/*
 * Owns the ordered list of connected areas of a sub project together with an area unit code. It
 * sums A_E and A_u over the list and derives the mean runoff coefficient as ΣA_u / ΣA_E. The
 * constructor starts the list with one default area. Each calculation also has a static overload
 * that works on any list of areas. getListAngeschlFlaeche returns the live list, so changes made
 * through it change the manager.
 */
using System.Collections.Generic;

namespace VersickerungsExpert
{
    public class VsxAngeschlFlaechenMgr
    {
        private int m_iUnitFlaechen;
        public int IUnitFlaechen
        {
            get { return m_iUnitFlaechen; }
            set { m_iUnitFlaechen = value; }
        }
        private List<VsxAngeschlFlaeche> m_ListVsxAngeschlFlaeche;
        //------------------------- constructor ---------------------------------
        public VsxAngeschlFlaechenMgr()
        {
            m_ListVsxAngeschlFlaeche = new List<VsxAngeschlFlaeche>();
            // Only the unit code is stored here; the area values themselves are never converted by
            // the manager.
            m_iUnitFlaechen = VsxSystem.UNIT_M2;
            initDefault();
        }

        ~VsxAngeschlFlaechenMgr()
        { }

        //-------------------------  getListAngeschlFlaeche ----------------------
        public List<VsxAngeschlFlaeche> getListAngeschlFlaeche()
        {
            // Returns the list itself, not a copy.
            return m_ListVsxAngeschlFlaeche;
        }
        
        //--------------------------  removeAngeschlFlaechen ---------------------
        public void removeAngeschlFlaechen()
        {
            m_ListVsxAngeschlFlaeche.Clear();
        }

        public void addNewAngeschlFlaeche( string strAe, string strPsiM, string strBeschr )
        {
            VsxAngeschlFlaeche af = new VsxAngeschlFlaeche(strAe, strPsiM, strBeschr);
            m_ListVsxAngeschlFlaeche.Add(af);
        }

        public void addElement( VsxAngeschlFlaeche af )
        {
            m_ListVsxAngeschlFlaeche.Add(af);
        }

        public void deleteAll()
        {
            m_ListVsxAngeschlFlaeche.Clear();
        }

        public int getCount()
        {
            return m_ListVsxAngeschlFlaeche.Count;
        }

        /// <summary>
        /// Uses the List indexer, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public VsxAngeschlFlaeche getAtIndex(int idx)
        {
            return m_ListVsxAngeschlFlaeche[idx];
        }


        //---------- public function -----------
        public void initDefault()
        {
            deleteAll();

            // Both branches add the same area, so a new manager always starts with exactly one
            // entry.
            if (VsxSystem.setPresetValues() == true)
            {
                addNewAngeschlFlaeche("200,00", "1,0", "Fläche 1");
            }
            else
            {
                addNewAngeschlFlaeche("200,00", "1,0", "Fläche 1");
            }

        }


        //-------------------------  calcAngeschlFlaecheAeGes -----------------------------
        public double calcAngeschlFlaecheAeGes()
        {
            return calcAngeschlFlaecheAeGes(m_ListVsxAngeschlFlaeche);
        }

        //-------------------------  calcAngeschlFlaecheAeGes -----------------------------
        public static double calcAngeschlFlaecheAeGes(List<VsxAngeschlFlaeche> aList)
        {
            double AeGes = 0;

            foreach (VsxAngeschlFlaeche af in aList)
            {
                // Each A_E string is parsed on every call; nothing is cached.
                double Ae = VsxSystem.ExStrtoDbl(af.AngeschlFlaecheAe);
                AeGes += Ae;
            }

            return AeGes;
        }


        //-------------------------  calcUndurchlFlaecheAuGes -----------------------------
        public double calcUndurchlFlaecheAuGes()
        {
            return calcUndurchlFlaecheAuGes(m_ListVsxAngeschlFlaeche);
        }

        //-------------------------  calcUndurchlFlaecheAuGes -----------------------------
        public static double calcUndurchlFlaecheAuGes(List<VsxAngeschlFlaeche> aList)
        {
            double AuGes = 0;

            foreach (VsxAngeschlFlaeche af in aList)
            {
                // Computes each area's A_u from its strings here rather than through its
                // UndurchlFlaecheAu property.
                double Ae = VsxSystem.ExStrtoDbl(af.AngeschlFlaecheAe);
                double PsiM = VsxSystem.ExStrtoDbl(af.Abflussbeiwert);
                double Au = Ae * PsiM;
                AuGes += Au;
            }

            return AuGes;
        }

        //-------------------------  calcMittlAbflussbeiwertPsim -----------------------------
        public double calcMittlAbflussbeiwertPsim()
        {
            return calcMittlAbflussbeiwertPsim(m_ListVsxAngeschlFlaeche);
        }

        //calcMittlAbflussbeiwertPsim
        public static double calcMittlAbflussbeiwertPsim(List<VsxAngeschlFlaeche> aList)
        {
            // An empty list has no mean, so -1.0 is returned after logging.
            if (aList.Count == 0)
            {
                VsxSystem.logMsg("Fehler bei Berechnung Mittelwert der Abflussbeiwerte Psi,m: Anzahl der angeschl Flächen = 0!", 0);
                return -1.0;
            }

            double AuGes = calcUndurchlFlaecheAuGes(aList);
            double AeGes = calcAngeschlFlaecheAeGes(aList);

            // A total area below 1E-10 is treated as zero to avoid dividing by it.
            if (AeGes < 1E-10)
            {
                VsxSystem.logMsg("Fehler bei Berechnung Mittelwert der Abflussbeiwerte Psi,m: Summe der angeschl Teilflächen = 0!", 0);
                return -1.0;
            }

            // For example, 200 m² at 1.0 and 100 m² at 0.5 give ΣA_u = 250 and ΣA_E = 300, so
            // Psi_m ≈ 0.833.
            double dPsiM = AuGes / AeGes;

            return dPsiM;
        }

    } // class VsxAngeschlFlaechenMgr

} // nameSpace VersickerungsExpert
