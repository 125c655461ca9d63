/*
 * Computes a fill height for every duration/yield row of the rain series chosen for the active
 * shaft element. The rows go into a list, and the element receives the largest height, that row's
 * index and the matching volume. Callers read the rows through getNumVals and the indexed getters,
 * or as formatted strings through copyListSchachtResForGrid. These show what the last successful
 * processCalc stored. Failed runs return before the list is cleared, so the earlier rows stay in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VersickerungsExpert
{
    public class VsxSchachtCalcForm : VsxBaseEltCalcForm
    {
        private List<VsxSchachtFormRes> m_listSchachtFormRes = new List<VsxSchachtFormRes>();
  

        public VsxSchachtCalcForm()
        {
        }
        ~VsxSchachtCalcForm()
        {
        }
        /// <summary>
        /// Formats each stored row as grid strings: the duration with no decimals, and the yield
        /// and height with one decimal each, using the current culture. For example, 15, 132.26 and
        /// 0.87 become "15", "132.3" and "0.9".
        /// </summary>
        public List<VsxElementGridRes> copyListSchachtResForGrid(VsxSchachtElt elt)
        {
            List<VsxElementGridRes> tmpList = new List<VsxElementGridRes>();
            foreach (VsxSchachtFormRes res in m_listSchachtFormRes)
            {
                VsxElementGridRes tmpGridRes =
                    new VsxElementGridRes((string.Format("{0:f0}", res.RegenDauer)),
                                              (string.Format("{0:f1}", res.RegenSpende)),
                                              (string.Format("{0:f1}", res.SchachtHoehe)));
                // Liste kopieren
                tmpList.Add(tmpGridRes);
            }

            return tmpList;
        }

        public int getNumVals()
        {
            return m_listSchachtFormRes.Count;
        }

        /// <summary>
        /// The index must lie between 0 and getNumVals() − 1; the List indexer throws otherwise.
        /// The same applies to the two getters below.
        /// </summary>
        public double getRegendauer(int idx)
        {
            return m_listSchachtFormRes[idx].RegenDauer;
        }
        public double getRegenspende(int idx)
        {
            return m_listSchachtFormRes[idx].RegenSpende;
        }
        public double getSchachtHoehe(int idx)
        {
            return m_listSchachtFormRes[idx].SchachtHoehe;
        }

        public List<VsxSchachtFormRes> ListSchachtFormRes
        {
            get {return m_listSchachtFormRes; }
            set { m_listSchachtFormRes = value; }
        }

        /// <summary>
        /// One table row: rain duration, rain yield and the fill height computed for that pair.
        /// </summary>
        public class VsxSchachtFormRes
        {
            private double m_dblRegenDauer;
            private double m_dblRegenSpende;
            private double m_dblSchachtHoehe;
            public VsxSchachtFormRes(double rd, double rs, double sh)
            {
                m_dblRegenDauer = rd;
                m_dblRegenSpende = rs;
                m_dblSchachtHoehe = sh;
            }
            public double RegenDauer
            {
                get { return m_dblRegenDauer; }
                set { m_dblRegenDauer = value; }
            }
            public double RegenSpende
            {
                get { return m_dblRegenSpende; }
                set { m_dblRegenSpende = value; }
            }
            public double SchachtHoehe
            {
                get { return m_dblSchachtHoehe; }
                set { m_dblSchachtHoehe = value; }
            }
        }

        /// <summary>
        /// Returns false after logging when the active element is not a shaft or no series matches
        /// its frequency. In both cases the list and the element are left unchanged.
        /// </summary>
        public override bool processCalc(VsxSubProject project, int mode = 0)
        {
            string txtFehler = "Berechnung der Formulardaten für die Schachtversickerung: ";
            VsxSchachtElt tmpSchacht = null;
            if (project.ActualWorkElt is VsxSchachtElt)
            {
                tmpSchacht = (VsxSchachtElt)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(txtFehler + "das gegebene Element ist kein Schachtelement!");
                return false;
            }

            // Regenstation
            VsxRegenreihe tmpRrStat = project.RegenDatenKostra.findRegStat(tmpSchacht.HaeufRegStat.ToString()); // Regenstation
            // The series is looked up by the string form of the element's frequency value.
            if (tmpRrStat == null)
            {
                VsxSystem.logMsg(txtFehler + "Die Häufigkeit: <" + tmpSchacht.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!");
                return false;
            }


            // Elementparameter
            double flund = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

            double tmp_elt_aussenRadius = VsxSystem.ExStrtoDbl(tmpSchacht.Durchmesser) / 1000.0 / 2.0;
            double tmp_elt_wandstaerkeSch = VsxSystem.ExStrtoDbl(tmpSchacht.WStaerke) / 1000.0;
            // Diameter and wall thickness are in mm. The outer diameter is the inner diameter plus
            // twice the wall, and both are then divided by 1000 to get metres. For example, 1000
            // and 100 give d_i = 1.0 m and d_a = 1.2 m.
            double tmp_elt_innendurchm = VsxSystem.ExStrtoDbl(tmpSchacht.Durchmesser);
            double tmp_elt_aussendurchm = tmp_elt_innendurchm + (VsxSystem.ExStrtoDbl(tmpSchacht.WStaerke) * 2);
            tmp_elt_innendurchm /= 1000.0;
            tmp_elt_aussendurchm /= 1000.0;
            double elt_kf = VsxSystem.ExStrtoDbl(tmpSchacht.DurchlaessigkeitKF);
            double elt_zuschlagsfaktor = VsxSystem.ExStrtoDbl(tmpSchacht.Zuschlagsfaktor);

            double volumen = 0.0;

            // Schachtvariablen setzen
            double erfV = 0.0;
            double erfhSch = 0.0;
            double schachtvol = 0.0;

            // Cleared so that the list holds exactly the rows of this run.
            m_listSchachtFormRes.Clear();
            // Reset with the maximum, so only the rain rows of this run can set it.
            tmpSchacht.IdxZiMax = 0;
            // Regenstation einlesen / falls Vol negativ ist -> auf null setzen
            int nNumRegenVals = tmpRrStat.getNumVals();
            for (int i = 0; i < nNumRegenVals; i++)
            {
                double regenE = VsxSystem.ExStrtoDbl(tmpRrStat.getRegendauerAt(i));
                double regenSpende = VsxSystem.ExStrtoDbl(tmpRrStat.getRegenspendeAt(i));
                erfV = 0.0; // Restvolumen im Schacht
                // The numerator is the inflow, A_u × r × 1e-7, where 1e-7 converts l/(s·ha) to
                // m/s, minus the seepage through the base area π·d_a²/4 at kf/2. The denominator
                // divides the inner area by the duration in seconds (D × 60) times the factor, and
                // adds π·d_a·kf/4. For example, A_u = 1000, r = 100, d_a = 1.2, d_i = 1.0, kf =
                // 1e-4, D = 15 and fz = 1.2 give 0.0099435 / 0.00082147, which is about 12.1 m.
                erfV = ((flund * 0.0000001 * regenSpende) - ((Math.PI * (tmp_elt_aussendurchm * tmp_elt_aussendurchm) / 4.0) * (elt_kf / 2.0))) /
                    (((Math.PI * tmp_elt_innendurchm * tmp_elt_innendurchm) / (4.0 * regenE * 60.0 * elt_zuschlagsfaktor)) + ((Math.PI * tmp_elt_aussendurchm * elt_kf) / 4.0));

                // A negative value means the seepage exceeds the inflow for this row.
                erfV = Math.Max(erfV, 0.0); // Vol ist negativ -> auf null setzen

                // volumen = size * m³
                volumen = (Math.PI) * (tmp_elt_innendurchm * tmp_elt_innendurchm / 4.0) * erfV;

                // Maximum der Einstauhöhe und zugehöriges Volumen merken
                if (erfV > erfhSch)
                {
                    // The comparison is strict, so ties keep the earliest row. If every height is
                    // 0, IdxZiMax stays 0 and both MaxWasserSt and Vol end up 0. With the example
                    // above, the volume is π/4 × 1.0² × 12.1, about 9.5 m³.
                    erfhSch = erfV;
                    tmpSchacht.IdxZiMax = i;
                    schachtvol = volumen;
                }

                VsxSchachtCalcForm.VsxSchachtFormRes tmpFormRes =
                    new VsxSchachtCalcForm.VsxSchachtFormRes(regenE, regenSpende, erfV);

                m_listSchachtFormRes.Add(tmpFormRes);
            }


            // The element keeps the volume and height of the maximum row; the per-row values stay
            // only in the list.
            tmpSchacht.Vol = schachtvol;
            tmpSchacht.MaxWasserSt = erfhSch;

            return true;
        }
    }
}
