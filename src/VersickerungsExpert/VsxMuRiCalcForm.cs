/*
 * Sizes a combined trough and trench (Mulde/Rigole) infiltration element. processCalc takes the
 * project's current work element and sets the trough volume. That volume is either the given value
 * or the largest value over a rain series. From it, processCalc derives the trough depth and then
 * calls CalcRigStat, which finds the trench length or height for each rain record. Results go onto
 * the element and into three record lists. The selector methods point m_listMuRiFormRes at one of
 * those lists, and the index accessors and the grid copy read from whichever list is active.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace VersickerungsExpert
{
    /// <summary>
    /// Class VsxMuRiCalcForm
    /// </summary>
    public class VsxMuRiCalcForm : VsxBaseEltCalcForm
    {
        /// <summary>
        /// One rain record with its result: rain duration in minutes, rain yield, and a value that
        /// means trough volume, trench length or trench height, depending on which list holds the
        /// record.
        /// </summary>
        public class VsxMuRiFormRes
        {
            private double m_dblRegenDauer;
            private double m_dblRegenSpende;
            /// <summary>
            /// Its unit depends on the list: m³ for trough volume, m for trench length or height.
            /// </summary>
            private double m_dblMuRiResult;

            /// <summary>
            /// Constructor VsxMuRiFormRes
            /// </summary>
            /// <param name="rd">Regendauer in min</param>
            /// <param name="rs">Regenspende in l/s*ha</param>
            /// <param name="res">Mulden-Rigolen-Ergebnis</param>
            public VsxMuRiFormRes(double rd, double rs, double res)
            {
                this.m_dblRegenDauer = rd;
                this.m_dblRegenSpende = rs;
                this.m_dblMuRiResult = res;
            }
            /// <summary>
            /// Copy VsxMuRiFormRes object
            /// </summary>
            /// <param name="af">Mulden-Rigolen-Form-Result</param>
            /// <returns>Mulden-Rigolen-Form-Result</returns>
            public static VsxMuRiCalcForm.VsxMuRiFormRes copyElement(VsxMuRiCalcForm.VsxMuRiFormRes af)
            {
                // Builds a new record from the three property values of af, so later changes to
                // one record do not affect the other.
                VsxMuRiCalcForm.VsxMuRiFormRes fr = new VsxMuRiCalcForm.VsxMuRiFormRes(af.RegenDauer, af.RegenSpende, af.MuRiResult);
                return fr;
            }
            public double RegenDauer
            {
                get { return m_dblRegenDauer; }
                set { this.m_dblRegenDauer = value; }
            }
            public double RegenSpende
            {
                get { return m_dblRegenSpende; }
                set { this.m_dblRegenSpende = value; }
            }
            public double MuRiResult
            {
                get { return m_dblMuRiResult; }
                set { this.m_dblMuRiResult = value; }
            }

        }
        /// <summary>
        /// The active list, read by the index accessors. It has no initializer, so it is null until
        /// one of the selectors has run.
        /// </summary>
        private List<VsxMuRiFormRes> m_listMuRiFormRes;
        /// <summary>
        /// Filled by CalcRigStat with one trench length per rain record, for elements of type
        /// TYP_MURI_A_ZG_Laenge.
        /// </summary>
        private List<VsxMuRiFormRes> m_listMuRiFormResRigLaenge = new List<VsxMuRiFormRes>();
        /// <summary>
        /// Filled by CalcRigStat with one trench height per rain record, for elements of type
        /// TYP_MURI_B_ZG_Hoehe.
        /// </summary>
        private List<VsxMuRiFormRes> m_listMuRiFormResRigHoehe = new List<VsxMuRiFormRes>();
        /// <summary>
        /// Filled by processCalc with one trough volume per rain record, but only when the trough
        /// volume is not given.
        /// </summary>
        private List<VsxMuRiFormRes> m_listMuRiFormResMulVol = new List<VsxMuRiFormRes>();

        /// <summary>
        /// Holds one grid row as preformatted strings, so the grid shows the values exactly as
        /// copyListMuRiResForGrid formatted them.
        /// </summary>
        public class VsxMuRiGridRes
        {
            private string m_RegenDauer;
            private string m_RegenSpende;
            private string m_Ergebnis;

            public string RegenDauer
            {
                get { return m_RegenDauer; }
                set { this.m_RegenDauer = value; }
            }
            public string RegenSpende
            {
                get { return m_RegenSpende; }
                set { this.m_RegenSpende = value; }
            }
            public string Ergebnis
            {
                get { return m_Ergebnis; }
                set { this.m_Ergebnis = value; }
            }
            /// <summary>
            /// Constructor VsxMuRiGridRes with parameters
            /// </summary>
            /// <param name="rd">Regendauer as string</param>
            /// <param name="rs">Regenspende as string</param>
            /// <param name="res">Ergebnis as string</param>
            public VsxMuRiGridRes(string rd, string rs, string res)
            {
                this.RegenDauer = rd;
                this.RegenSpende = rs;
                this.Ergebnis = res;
            }
        }

        /// <summary>
        /// Constructor VsxMuRiCalcForm
        /// </summary>
        public VsxMuRiCalcForm()
        {
        }
        /// <summary>
        /// Destructor VsxMuRiCalcForm
        /// </summary>
        ~VsxMuRiCalcForm()
        {
        }
        /// <summary>
        /// Assigning a new list replaces the field. If m_listMuRiFormRes already points to the old
        /// list, it keeps pointing there until a selector runs again.
        /// </summary>
        public List<VsxMuRiFormRes> ListMuldeFormResRigLaenge
        {
            get { return this.m_listMuRiFormResRigLaenge; }
            set { this.m_listMuRiFormResRigLaenge = value; }
        }

        public List<VsxMuRiFormRes> ListMuldeFormResRigHoehe
        {
            get { return this.m_listMuRiFormResRigHoehe; }
            set { this.m_listMuRiFormResRigHoehe = value; }
        }

        public List<VsxMuRiFormRes> ListMuldeFormResMulVol
        {
            get { return this.m_listMuRiFormResMulVol; }
            set { this.m_listMuRiFormResMulVol = value; }
        }

        /// <summary>
        /// The selectors assign a reference, not a copy, so later Clear and Add calls on the
        /// selected list show up through the index accessors.
        /// </summary>
        public void setMuRiFormRes_MulVol()
        {
            this.m_listMuRiFormRes = this.m_listMuRiFormResMulVol;
        }
        public void setMuRiFormRes_RigHoehe()
        {
            this.m_listMuRiFormRes = this.m_listMuRiFormResRigHoehe;
        }
        public void setMuRiFormRes_RigLaenge()
        {
            this.m_listMuRiFormRes = this.m_listMuRiFormResRigLaenge;
        }
        /// <summary>
        /// Any type other than A or B leaves the previous selection in place, which may be the
        /// trough volume list or null.
        /// </summary>
        public void setMuRiFormRes(VsxMuRiElt elt)
        {
            if (elt.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            {
                setMuRiFormRes_RigLaenge();
            }
            else if (elt.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                setMuRiFormRes_RigHoehe();
            }
        }

        /// <summary>
        /// Like the accessors below, this throws a NullReferenceException if no selector has run
        /// yet.
        /// </summary>
        public int getMuRiFormResNumVals()
        {
            return this.m_listMuRiFormRes.Count;
        }
        /// <summary>
        /// Get the Regendauer of the record at index
        /// </summary>
        /// <param name="idx">index of records </param>
        /// <returns>Regendauer in min</returns>
        public double getRegendauer(int idx)
        {
            // idx must lie in 0 to getMuRiFormResNumVals()-1, or the List indexer throws
            // ArgumentOutOfRangeException.
            return this.m_listMuRiFormRes[idx].RegenDauer;
        }
        /// <summary>
        /// Get the Regenspende of the record at index
        /// </summary>
        /// <param name="idx">index of records</param>
        /// <returns>Regenspende in l/s*ha</returns>
        public double getRegenspende(int idx)
        {
            return this.m_listMuRiFormRes[idx].RegenSpende;
        }
        public double getMuRiResult(int idx)
        {
            return this.m_listMuRiFormRes[idx].MuRiResult;
        }
        /// <summary>
        /// Copy the result list of the element type for the grid
        /// </summary>
        /// <returns>list of VsxMuRiGridRes</returns>
        public List<VsxMuRiCalcForm.VsxMuRiGridRes> copyListMuRiResForGrid(VsxMuRiElt elt)
        {
            List<VsxMuRiCalcForm.VsxMuRiGridRes> listFormResGrid = new List<VsxMuRiGridRes>();
            // Selects the list that matches the element type before copying, so callers need not
            // call a selector themselves.
            setMuRiFormRes(elt);
            foreach (VsxMuRiFormRes af in this.m_listMuRiFormRes)
            {
                // Duration is shown with 0 decimals, yield with 1 and result with 2, using the
                // current culture. For example, 10, 123.44 and 16.3612 become "10", "123.4" and
                // "16.36".
                VsxMuRiCalcForm.VsxMuRiGridRes afg = 
                    new VsxMuRiCalcForm.VsxMuRiGridRes(String.Format("{0:f0}", af.RegenDauer), 
                        String.Format("{0:f1}", af.RegenSpende),                       
                        String.Format("{0:f2}", af.MuRiResult));
                listFormResGrid.Add(afg);
            }
            return listFormResGrid;
        }

        /// <summary>
        /// Used when the trough volume is given: parses the element's VolMul string instead of
        /// computing it.
        /// </summary>
        public static double GetMulVol(VsxMuRiElt eltMuRi)
        {
            double MulVol = VsxSystem.ExStrtoDbl(eltMuRi.VolMul);
            return MulVol;
        }

        public double GetMulVol(VsxSubProject project, VsxMuRiElt eltMuRi, VsxRegenreihe Regenreihe, int iNumRec, double Ared, double As, double kf)
        {
            //          Benötigtes Muldenvolumen
            double TRegen = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(iNumRec));
            double qr = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(iNumRec));
            double fz = eltMuRi.getZuschlagsfaktorAsDbl();
            // 1e-7 turns yield in l/(s·ha) times area in m² into m³/s, and As·kf·0.5 is the
            // seepage rate through the trough floor. The net rate times the duration in seconds
            // times fz gives the volume. For example, Ared=1000, As=200, qr=100, kf=5e-5, T=10,
            // fz=1.2 gives (0.012-0.005)·600·1.2 = 5.04 m³.
            double MulVol = (0.0000001 * (Ared + As) * qr - As * kf * 0.5) * TRegen * 60 * fz;
            // When seepage exceeds inflow the net volume would be negative, so it is clamped to 0.
            MulVol = Math.Max(0.0, MulVol);
            return MulVol;
        }

        private double GetMulTiefe(double MulVol, double As)
        {
            double h;
            // A trough area of almost zero shows a message box and returns depth 0 instead of
            // dividing by it.
            if (Math.Abs(As) < VsxSystem.EPS_FLOAT)
            {
                VsxSystem.MsgBox("Fehler GetMulTiefe: GetMulTiefe = 0.0");
                return 0.0;
            }

            //           Tiefe der Mulde
            h = MulVol / As;
            return h;
        }
        /// <summary>
        /// Computes one trench result per record of Regenreihe and writes the maximum values onto
        /// eltMuRi. Type A solves for trench length. Type B steps the trench height up in 1 cm
        /// increments until stored volume covers the net inflow. It returns the largest combined
        /// trench-plus-trough volume for type B.
        /// </summary>
        private double CalcRigStat(VsxSubProject project, VsxMuRiElt eltMuRi, double fz, VsxRegenreihe Regenreihe, double _QDrossel, double Rigkf, int mode, double MulVol, double MulTiefe, bool bDoMsg)
        {
            //          B e r e c h n u n g   d e r   R i g o l e n s t a t i s t i k
            //          Einmessung Durchmesser Rigolenrohr
            double Durchm_X;
            double RohrStaerke;
            double QDrossel;
            // Diameter and wall thickness are entered in mm and converted to m. Without a pipe,
            // the throttle outflow is forced to 0 as well.
            if (eltMuRi.MitRohr == true)
            {
                Durchm_X = VsxSystem.ExStrtoDbl(eltMuRi.DurchmRig) / 1000d;
                RohrStaerke = VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig) / 1000d;
                QDrossel = _QDrossel;
            }
            else
            {
                Durchm_X = 0;
                RohrStaerke = 0;
                QDrossel = 0;
            }

            double laenge = VsxSystem.ExStrtoDbl(eltMuRi.Laenge);
            double breite = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
            double por = VsxSystem.ExStrtoDbl(eltMuRi.PKiesRig);            //Porenraum Porenfuellung
            double AE = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
            double KfMul = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
            double ATatMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);

            double r;
            double rb = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
            double rh = VsxSystem.ExStrtoDbl(eltMuRi.HoeheRig);

            // The diameter goes back to mm so the outer diameter can be built from the wall
            // thickness in mm, and both are then divided back into m.
            double rohrdurch = Durchm_X * 1000.0;
            double rohraussendurchm = (rohrdurch + (2.0 * VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig)));

            rohrdurch /= 1000.0;
            rohraussendurchm /= 1000.0;

            if (Durchm_X > 0.0)
            {
                // Equals pores of the gravel cross-section minus the pipe's outer area, plus the
                // full pipe interior, divided by the cross-section area. With no pipe, for
                // example, rb=1 and rh=0.5 simply give r=por, such as 0.35.
                r = por / (rb * rh) * (rb * rh + Math.PI / 4.0 * ((1.0 / por) * (rohrdurch * rohrdurch) -
                                                        (rohraussendurchm * rohraussendurchm)));
            }
            else
            {
                r = por;
            }
            eltMuRi.SpeicherKoeffRig = r;

            double HH;                                  // Rigolenhöhe
            double ATatMulRig = ATatMul;                // angeschl. Fläche der Mulde für den Zufluss
            double Volh, Vol = 0;					    // Rigolenvolumen
            double e1Vol = -1;                          // Zuflussvolumen abzgl. Abfluss
            double laengeMax = 0, rimhMax = -1, rimlMax = -1, e1VolMax = -1;    //max. Länge, max. Höhe, max. Speichervolumen
            int k3 = -1;			                    // Index der max. Rigolenhöhe

            // Results from an earlier run are reset and both record lists cleared, so they only
            // ever hold records for this rain series.
            eltMuRi.IdxLMaxRig = 0;
            eltMuRi.LaengeRig = 0;
            eltMuRi.VolRig = 0;
            eltMuRi.TRegenRig = 0;
            m_listMuRiFormResRigLaenge.Clear();
            m_listMuRiFormResRigHoehe.Clear();

            int numRec = Regenreihe.getNumVals();

            for (int i = 0; i < numRec; i++)
            {
                double vol;
                double RegenDauer = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
                double RegenSpende = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));

                if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
                {
                    Volh = eltMuRi.MuldenVol;						// Volh = erfoderliches Muldenvolumen für Tr, n

                    // Solves (inflow − throttle)·t − Volh = L·(rb·rh·r + (rb+rh/2)·kf/2·t) for L,
                    // with t = duration·60·fz. For example, AE=1000, ATatMul=200, q=100,
                    // Volh=5.04, t=720, rb=1, rh=0.5, r=0.35, kf=1e-4 gives 0.005/0.000306 ≈ 16.4
                    // m.
                    vol = (((AE + ATatMul) * 0.0000001 * RegenSpende) - (QDrossel) - (Volh / (RegenDauer * 60 * fz))) / ((rb * rh * r / (RegenDauer * 60 * fz)) + (rb + (rh / 2.0)) * Rigkf / 2.0);
                    // Berechne die erfoderliche Rigolenlänge für Regendauer tr
                    if (vol < 0)
                    {
                        // A negative length means the trough alone holds the water, so the trench
                        // needs no length.
                        vol = 0;    // Länge ist durch das Wasser in der Rigole negativ; daher hat ist die Mindestlänge 0 m
                    }

                    // The comparison is strict and laengeMax starts at 0, so the first maximum
                    // wins. If every length is 0, the element keeps the reset values.
                    if (vol > laengeMax)							// Regendauer für die max. Rigolenlänge
                    {
                        laengeMax = vol;
                        eltMuRi.IdxLMaxRig = i;
                        eltMuRi.LaengeRig = vol;
                        eltMuRi.TRegenRig = RegenDauer;
                        eltMuRi.VolRig = rb * rh * vol * r;

                    }
                    m_listMuRiFormResRigLaenge.Add(new VsxMuRiFormRes(RegenDauer, RegenSpende, vol));
                }
                else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
                {
                    bool bVolSmallerVol;

                    //                     rigolenlaenge is known here
                    bVolSmallerVol = false;

                    //                   Berechnungskriterium
                    //          Rigolenvolumen = Musldenvolumen
                    //                   Iterationsverfahren
                    HH = Durchm_X + 2 * RohrStaerke;
                    // With no trough volume, the trough area is removed from the inflow for this
                    // and all later records, since ATatMulRig is declared outside the loop.
                    if (MulVol <= 0)
                    {
                        MulTiefe = 0;
                        ATatMulRig = 0;
                    }
                    // The height starts at the pipe's outer height, or at 0 without a pipe. The
                    // loop checks at most 10000 steps of 1 cm and stops on the iteration after the
                    // stored volume first reaches the inflow.
                    for (int k1 = 0; k1 < 10000; k1++)
                    {
                        if (bVolSmallerVol == true)
                        {
                            break;
                        }
                        if (Durchm_X > 0)
                        {
                            // This is the pipe interior plus the pores of the remaining
                            // cross-section, divided by the area at the current height HH.
                            r = (Durchm_X * Durchm_X * Math.PI / 4 + por * (breite * HH - (Durchm_X + 2 * RohrStaerke) * (Durchm_X + 2 * RohrStaerke) * Math.PI / 4)) / (breite * HH);
                        }
                        else
                        {
                            r = por;
                        }


                        double r_GV = breite * HH * r;			// Gesamtvolumen (incl. Rohr)
                        Volh = r_GV * laenge;					// Summe: Rigolenvolumen

                        eltMuRi.VolRig = Volh;

                        Vol = Volh + MulVol;                // Summe: Rigolenvolumen + Muldenvolumen

                        // Inflow and outflow over the whole rain duration in m³. Seepage uses half
                        // of Rigkf over the bottom plus half the height.
                        double volinflow = 0.0000001 * RegenSpende * (AE + ATatMulRig) * RegenDauer * 60;
                        double voloutflow = ((Rigkf / 2) * laenge * (breite + (HH / 2)) + QDrossel) * RegenDauer * 60;
                        e1Vol = (volinflow - voloutflow);
                        e1Vol = e1Vol * fz;
                        // The check passes once the net inflow times fz is no more than the trench
                        // volume plus the trough volume.
                        if (e1Vol > Vol)
                        {
                            bVolSmallerVol = false;
                        }
                        else
                        {
                            bVolSmallerVol = true;
                        }
                        // HH is raised even on the passing step, which is why it is lowered by one
                        // step after the loop.
                        HH = HH + 0.01;
                    }		// Iterationsschleife Ende
                    // Returns HH to the height that passed. If no step ever passed, HH ends 99.99
                    // m above its start.
                    HH = HH - 0.01;

                    // The maxima start at -1, so the first type B record always sets them, and k3
                    // records which rain record needs the greatest height.
                    if (HH > rimhMax)
                    {
                        rimhMax = HH;			// tmax für Rigolenmittelhöhe
                        k3 = i;
                    }

                    if (Vol > rimlMax)		// = MaxVolSpeicher
                    {
                        rimlMax = Vol;
                    }

                    if (e1Vol > e1VolMax)
                    {
                        e1VolMax = e1Vol;
                    }
                    
                    m_listMuRiFormResRigHoehe.Add(new VsxMuRiFormRes(RegenDauer, RegenSpende, HH));
                }
            }

            // For type A elements no maximum is updated, so these fields get -1 and the method
            // returns -1.
            eltMuRi.RigolenHoehe = rimhMax;				// = max. erforderliche Rigolenhöhe
            eltMuRi.IdxRigolenHoeheMax = k3;
            eltMuRi.MuRiVol_tat = e1VolMax;				// = Volumen, dass dem Versickerungsteil zusätzlich zufließt

            return rimlMax;
        }

        /// <summary>
        /// Works in a fixed order: trough volume, then trough depth, then throttle outflow, then
        /// trench statistics. The trench step reads the trough volume set before it. Returns false,
        /// after logging, when the work element or a required rain series is missing.
        /// </summary>
        public override bool processCalc(VsxSubProject project, int mode = 0)
        {
            string str = "Berechnung der Formulardaten für die Mulden-Rigolenversickerung: ";
            VsxMuRiElt eltMuRi = null;
            if (project.ActualWorkElt is VsxMuRiElt)
            {
                eltMuRi = (VsxMuRiElt)(project.ActualWorkElt);
            }
            else
            {
                VsxSystem.logMsg(str + "das gegebene Element ist kein Mulden-Rigolenelement!");
                return false;
            }

            VsxRegenDatenKostra regenStation = project.RegenDatenKostra;
            double kf = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
            double AE = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();	// angeschl. Fläche
            double AredMuRi;

            double fz = eltMuRi.getZuschlagsfaktorAsDbl();
            VsxRegenreihe Regenreihe;
            VsxRegenreihe Regenreihe1;
            VsxRegenreihe Regenreihe1a;

            //                      MULDE
            //
            //                  Berechnung des Muldenvolumens:

            AredMuRi = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
            double QDrossel;

            //      Anzahl der Datensätze der Regenhäufigkeiten

            Regenreihe = regenStation.findRegStat(eltMuRi.RHaeufRigStat.ToString());
            // The trench and trough series are looked up by their own frequencies, and both must
            // exist.
            if (Regenreihe == null)
            {
                VsxSystem.logMsg(str + "Mulde-Rigolen Element: Rigole: Die Häufigkeit: <" + eltMuRi.RHaeufRigStat.ToString() + "> kann nicht ausgewählt werden!");
                return false;
            }
            Regenreihe1 = regenStation.findRegStat(eltMuRi.RHaeufMulStat.ToString());
            if (Regenreihe1 == null)
            {
                VsxSystem.logMsg(str + "Mulde-Rigolen Element: Mulde:Die Häufigkeit: <" + eltMuRi.RHaeufMulStat.ToString() + "> kann nicht ausgewählt werden!");
                return false;
            }

            // The series for frequency 1.0 is optional. If it is missing, MuldenVol_N1 stays at
            // -1.
            Regenreihe1a = regenStation.findRegStat(1.0);

            double max = 0;
            double MulVol;
            double MulTiefe;

            // A given volume skips both runs, so the trough volume list is not cleared or refilled
            // in this branch.
            if (eltMuRi.MulVorgeb == true)
            {
                eltMuRi.MuldenVol = GetMulVol(eltMuRi);
            }
            else
            {
                ///                  RUN 1a
                /// Bemessung der Mulde für die 1-jährige Regenspende
                /// und einer Regendauer, BEI der das MAXIMALE Muldenvolumen bestimmt wird
                eltMuRi.MuldenVol_N1 = -1.0;
                if (Regenreihe1a != null)
                {
                    int numRec1a = Regenreihe1a.getNumVals();
                    for (int i = 0; i < numRec1a; i++)
                    {
                        double TRegen = VsxSystem.ExStrtoDbl(Regenreihe1a.getRegendauerAt(i));
                        double qr1a = VsxSystem.ExStrtoDbl(Regenreihe1a.getRegenspendeAt(i));
                        double MulVol1a = GetMulVol(project, eltMuRi, Regenreihe1a, i, AE, AredMuRi, kf);
                        // Because GetMulVol never returns a negative value, any record at all
                        // lifts MuldenVol_N1 from -1 to at least 0.
                        if (MulVol1a > eltMuRi.MuldenVol_N1)
                        {
                            eltMuRi.MuldenVol_N1 = MulVol1a;
                        }
                    }
                }

                ///                  RUN 1
                /// Bemessung der Mulde für die gewählte Regenhäufigkeit
                ///
                eltMuRi.MuldenVolMax = 0;
                // Results are reset before the run. If every volume is 0, the strict comparison
                // below never fires and these stay at 0.
                eltMuRi.MuldenVol = 0.0;
                eltMuRi.TRegenMul = 0;
                eltMuRi.EntLeerMul = 0.0;
                m_listMuRiFormResMulVol.Clear();
                max = 0;
                int numRec2 = Regenreihe1.getNumVals();
                for (int i = 0; i < numRec2; i++)
                {
                    double TRegen = VsxSystem.ExStrtoDbl(Regenreihe1.getRegendauerAt(i));
                    double qr = VsxSystem.ExStrtoDbl(Regenreihe1.getRegenspendeAt(i));
                    MulVol = this.GetMulVol(project, eltMuRi, Regenreihe1, i, AE, AredMuRi, kf);
                    // Time in seconds to drain the trough through its floor. For example,
                    // 5.04/(200·5e-5·0.5) = 1008 s.
                    double EntLeer = MulVol / (AredMuRi * kf * 0.5);
                    if (MulVol > max)
                    {
                        // Stores the index of the record with the largest volume, not the volume
                        // itself.
                        eltMuRi.MuldenVolMax = i;
                        max = MulVol;
                        eltMuRi.MuldenVol = MulVol;
                        eltMuRi.TRegenMul = TRegen;
                        eltMuRi.EntLeerMul = EntLeer;
                    }
                    m_listMuRiFormResMulVol.Add(new VsxMuRiFormRes(TRegen, qr, MulVol));
                }
            }            

            // Uses the given or computed volume, whichever branch ran. A zero trough area leads to
            // depth 0 and a message box.
            MulTiefe = GetMulTiefe(eltMuRi.MuldenVol, AredMuRi);
            eltMuRi.MuldenTiefe = MulTiefe;

            //              RIGOLE
            //
            //
            //      Bestimmung des Drosselabfluss
            //--------------------------------------------------------------------
            QDrossel = VsxSystem.ExStrtoDbl(eltMuRi.DrosselRig) / 1000.0;
            // DrosselRig is divided by 1000 to turn l/s into m³/s. Without a pipe, the throttle is
            // ignored.
            if (eltMuRi.MitRohr == false)
            {
                QDrossel = 0;
            }

            double rigolenkf = VsxSystem.ExStrtoDbl(eltMuRi.KfRig);

            // The trough volume and depth must already be set here, because CalcRigStat uses them
            // as its starting point.
            eltMuRi.MuRiVol = CalcRigStat(project, eltMuRi, fz, Regenreihe, QDrossel, rigolenkf, mode, eltMuRi.MuldenVol, eltMuRi.MuldenTiefe, true);

            return true;
        }
    }
}
