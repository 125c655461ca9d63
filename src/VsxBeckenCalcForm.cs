using System;
using System.Collections.Generic;
using System.Linq;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;    // DragStartedEventArgs

// Die Klasse implementiert die Berechnung des erforderlichen Speichervolumen
// eines Versickerungsbeckens

public class VsxBeckenCalcForm : VsxBaseEltCalcForm
{
    private List<VsxBeckenCalcForm.VsxBeckenFormRes> m_listBeckenFormRes = new List<VsxBeckenFormRes>();


    // Konstruktor
    public VsxBeckenCalcForm()
        : base() { }


    // Destruktor
    ~VsxBeckenCalcForm() { }


    // create for new ListView to presentthe results of MessageBox form
    public List<VsxElementGridRes> copyListBeckenResForGrid(VsxBeckenElt elt)
    {
        // decl und def
        List<VsxElementGridRes> lst = new List<VsxElementGridRes>();

        // Duration is shown with 0 decimals; rain rate and volume are shown with 1 decimal.
        foreach (VsxBeckenFormRes cur in this.m_listBeckenFormRes)
        {
            VsxElementGridRes newRes = new VsxElementGridRes(
                string.Format("{0:f0}", cur.RegenDauer),
                string.Format("{0:f1}", cur.RegenSpende),
                string.Format("{0:f1}", cur.BeckenVol));
            lst.Add(newRes);
        }
        return lst;
    }

    // Hilfsmethoden
    public int getNumVals()
    {
        return m_listBeckenFormRes.Count;
    }
    public double getRegendauer(int idx)
    {
        return m_listBeckenFormRes[idx].RegenDauer;
    }
    public double getRegenspende(int idx)
    {
        return m_listBeckenFormRes[idx].RegenSpende;
    }
    public double getBeckenVol(int idx)
    {
        return m_listBeckenFormRes[idx].BeckenVol;
    }


    // Setter getter
    public List<VsxBeckenFormRes> ListBeckenFormRes
    {
        get { return m_listBeckenFormRes; }
        set { m_listBeckenFormRes = value; }
    }




    // overriden Methode
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {   // mode vom base klasse unnoetig

        //----- Allgemeines
        // decl
        string prefix = "Berechnung der Formulardaten für das Versickerungsbecken: ";


        // Element
        VsxBeckenElt eltBecken = null;

        // Only basin elements are handled; any other element type is logged and rejected.
        if (project.ActualWorkElt is VsxBeckenElt)
        {
            eltBecken = (VsxBeckenElt)project.ActualWorkElt;
        }
        else
        {
            VsxSystem.logMsg(prefix +
                    "das gegebene Element ist kein Versickerungsbeckenelement!", 0);
            return false;
        }

        // RegenStat

        VsxRegenreihe regenreihe = project.RegenDatenKostra.findRegStat(eltBecken.HaeufRegStat.ToString());
        if (regenreihe == null)
        {
            // failt unerwarteter Weise
            // Abbruch
            VsxSystem.logMsg(prefix + "Die Häufigkeit: <" + eltBecken.HaeufRegStat.ToString() +
                "> kann nicht ausgewählt werden!", 0);
            return false;
        }


        //------ Berechnung

        // wird vom Benutzer festgelegt
        double zuschlagsfaktor = VsxSystem.ExStrtoDbl(eltBecken.Zuschlagsfaktor);

        // kf and zuschlagsfaktor are parsed here but not used further in this method; the
        // calculation parses its inputs again.
        double kf = VsxSystem.ExStrtoDbl(eltBecken.DurchlaessigkeitKF);

        // Grenze: Gefaehrdungswahrscheinlichkeit AS
        eltBecken.AsLimit = 0.00;


        // die Bereakklinie I. der Berechnungsformel
        processCalcStatistik(project, regenreihe, true, eltBecken);


        return true;
    }




    // Hauptberechungsmethode für Formulardaten 
    // wird in der Methode processCalc sowie in der Methode in VsxBeckenCalcGraph benutzt
    public int processCalcStatistik(VsxSubProject project, VsxRegenreihe Regenreihe, bool bFillInResults, VsxBeckenElt eltBecken)
    {
        // decl = def
        double undurchFlaeche = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();	// [m^2]
        double kf = VsxSystem.ExStrtoDbl(eltBecken.DurchlaessigkeitKF);		// [m/s]
        double fz_gew = VsxSystem.ExStrtoDbl(eltBecken.Zuschlagsfaktor);

        // Anzahl der einbelegten Regendauer, kann von Dau/Spe abweichen
        int nRegreihe = Regenreihe.getNumVals();



        // Starts at 0, so when every duration gives V ≤ 0, idxMaxVol stays -1 and the element
        // keeps the zero volume it is reset to below.
        double vol_erf_max = 0.0;	// [m^3]
        int idxMaxVol = -1;	// Index des maximalen erfordl.Volumens

        double qs = VsxSystem.ExStrtoDbl(eltBecken.SpezVersickLeist);		// [l/(PR.s)]

        // hilfsgrose der Baurechnungsformel
        double preV = undurchFlaeche / 10000.0 * qs / 1000.0;         // [m^3/s]

        // The results list is rebuilt only when it is being filled; otherwise the previous results
        // are kept.
        if (bFillInResults == true) m_listBeckenFormRes.Clear();
        if ((bFillInResults == true) && (eltBecken != null))
        {
            eltBecken.IdxVolMax = 0;
            eltBecken.Volumen = 0.0;
            eltBecken.ErfordlVol = String.Format("{0:f1}", eltBecken.Volumen);
        }


        for (int i = 0; i < nRegreihe; i++)
        {
            double r_dauer = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
            double r = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));

            // V = (Au·r − Qs)·D·60·fz. Example: 0.5 ha, r 100 l/(s·ha) → 0.05 m³/s inflow; minus
            // 0.0025 gives 0.0475; for D 15 min this is ·900 = 42.75; with fz 1.2 the result is
            // 51.3 m³.
            double vol_erf = (undurchFlaeche / 10000.0 * 0.001 * r - preV) * r_dauer * 60 * fz_gew;    // [m³]

            // Die Groesse NB.47-Erfvolumen V ≥ 0
            vol_erf = Math.Max(0, vol_erf);

            // Strict >, so on equal volumes the shortest duration keeps the maximum.
            if (vol_erf > vol_erf_max)
            {
                vol_erf_max = vol_erf;

                idxMaxVol = i;

                if ((bFillInResults == true) && (eltBecken != null))
                {
                    eltBecken.IdxVolMax = i;
                    eltBecken.Volumen = vol_erf;						// [m^3]
                    eltBecken.ErfordlVol = String.Format("{0:f1}", eltBecken.Volumen);
                }

            }
            // Speicherung der Regendauer und die zugehörigen berechneten Daten nach "i"-ter iter.
            if (bFillInResults == true)
            {
                // Every duration is stored, not only the maximum, with its volume clipped at 0.
                m_listBeckenFormRes.Add(new VsxBeckenFormRes(r_dauer, r, vol_erf));
            }
        } // endfor

        return idxMaxVol;
    }


    // static Methode zur Iterationsberechnung das erfordl Speichervolumn bei gegebenem Qs
    public static double CalcErfSpeichVol(VsxSubProject project, string strHaeufRegStat, double qs,
                                                        double fz, out double pQs)
    {
        // DecL
        VsxRegenreihe Regenreihe = project.RegenDatenKostra.findRegStat(strHaeufRegStat);
        if (Regenreihe == null)
        {
            // -1 signals that no rain series was found for the given frequency.
            pQs = -1;
            return -1.0;
        }

        int nRegReihe = Regenreihe.getNumVals();
        double erfordl_Stauvolumen = 0.0;
        double undurchFlaeche = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();	// [m^2]
        double preV = undurchFlaeche / 10000.0 * qs / 1000.0;         // [m^3/s]
        // Returned through the out parameter so the caller can use it as the x value in m³/s.
        pQs = preV;


        for (int i = 0; i < nRegReihe; i++)
        {
            double r_dauer = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
            double r = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));
            // Not clipped here; because the maximum starts at 0, the result is never negative
            // except for the -1 failure return.
            double vol_erf = (undurchFlaeche / 10000.0 * 0.001 * r - preV) * r_dauer * 60.0 * fz;    // V ≥ 0 [in der Methode ChartData.addY(Math.Max(0, 'vol_erf'));]

            if (vol_erf > erfordl_Stauvolumen)
            {
                erfordl_Stauvolumen = vol_erf;
            }
        }

        // zugewiesene Werte Speichervolumn
        return erfordl_Stauvolumen;
    }



    // static Methode
    public static double CalVolGew(VsxBeckenElt elt)
    {
        // def   // DIN 1986
        elt.BottomWidth = VsxSystem.ExStrtoDbl(elt.Sohlbreite);
        elt.BottomLength = VsxSystem.ExStrtoDbl(elt.Sohllaenge);
        // The depth string is stored in SlopeFactorZ; the volume formula uses it as the height.
        elt.SlopeFactorZ = VsxSystem.ExStrtoDbl(elt.Beckentiefe);
        elt.SlopeRatioM = VsxSystem.ExStrtoDbl(elt.Boeschungsneigung);
        //
        elt.TopLength = elt.BottomLength + 2.0 * elt.SlopeFactorZ * elt.SlopeRatioM;
        elt.TopWidth = elt.BottomWidth + 2.0 * elt.SlopeFactorZ * elt.SlopeRatioM;
        //
        elt.ChosenVolume = (1.0 / 3.0) * elt.SlopeFactorZ * (elt.BottomLength * elt.BottomWidth +
                                Math.Sqrt(elt.BottomLength * elt.BottomWidth * elt.TopLength * elt.TopWidth) +
                                elt.TopLength * elt.TopWidth);


        return elt.ChosenVolume;
    }

    // Methode mit gegebenen Abmessungen
    public double CalVolGew(VsxBeckenElt elt, double bs, double ls, double z, double m)
    {
        // def   // DIN 1986
        elt.BottomWidth = bs;
        elt.BottomLength = ls;
        elt.SlopeFactorZ = z;
        elt.SlopeRatioM = m;
        //
        elt.TopLength = elt.BottomLength + 2.0 * elt.SlopeFactorZ * elt.SlopeRatioM;
        elt.TopWidth = elt.BottomWidth + 2.0 * elt.SlopeFactorZ * elt.SlopeRatioM;
        //
        elt.ChosenVolume = (1.0 / 3.0) * elt.SlopeFactorZ * (elt.BottomLength * elt.BottomWidth +
                                Math.Sqrt(elt.BottomLength * elt.BottomWidth * elt.TopLength * elt.TopWidth) +
                                elt.TopLength * elt.TopWidth);


        return elt.ChosenVolume;
    }


    // static Methode
    public static double ermittle_z (double ls, double bs,
                            double m, double vvorh, double verf, double z)
    {

        // Berechnung des nutzbaren Beckenvolumens eines symmetrischen, 
        // trapezförmigen Aushubbeckens

        if (verf > vvorh)
           {return z;}

        double xu = 0.0 ;
        double xo = z ;
        // Bisection on [0, z]; the volume grows with depth, so the sign of the error picks the
        // half to keep.
        double x = z/2.0 ;

        double fu = 0.0 ;
        double fo = 0.0 ;
        double fx = calFehler(ls, bs, m, verf, x);

        double tol = 1E-8;            // Genanuigkeit

        // No iteration cap: the loop ends only when |f| ≤ 1e-8 m³. If verf exceeds the volume at
        // depth z, the bracket contains no root.
        while (Math.Abs(fx) > tol)    // Abfrage bei Genanuigkeit

        {
           // A positive error means the volume at x is too large, so the upper bound moves down to
           // x.
           if (fx > 0.0)                       // Fall grosser als Null
              {
              fu = xu ;
              fo = x ;
              }
           else                                // Fall kleiner als Null
              {
              fu = x ;
              fo = xo ;
              }

           xu = fu ;                           // Austausch Mittelwert
           xo = fo ;
           x = (fu + fo)/2.0 ;                 // Ergebnis
           fx = calFehler(ls, bs, m, verf, x);     // zurueck fuer next Iteration

        } // end while

       return x ;
    }// end methode



    // Methode für ermittle_z -->  static Methode
    public static double calFehler(double ls, double bs, double m, double verf, double x)
    {
        // Returns the frustum volume at depth x minus the required volume; it is zero at the
        // sought depth.
        double f1 = ls*bs;
        double f2 = (ls+2*m*x)*(bs+2*m*x);
        double f3 = f1 + f2 + Math.Sqrt(f1*f2);
        double f = (x*f3/3.0) - verf ;

        return f;
    }


    // internal class
    public class VsxBeckenFormRes
    {
        private double m_dblRegenDauer;
        private double m_dblRegenSpende;
        private double m_dblBeckenVol;

        // Konstruktor
        public VsxBeckenFormRes(double rd, double rs, double bv)
        {
            m_dblRegenDauer = rd;
            m_dblRegenSpende = rs;
            m_dblBeckenVol = bv;
        }

        // setter getter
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
        public double BeckenVol
        {
            get { return m_dblBeckenVol; }
            set { m_dblBeckenVol = value; }
        }

    }// end internalclass



}// end class
