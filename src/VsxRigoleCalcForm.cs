/*
 * Sizes an infiltration trench against a rain series, then prepares the results for a grid and for
 * charts. For each rain entry, the required length is the inflow minus the throttle discharge,
 * divided by the storage rate per metre plus the seepage per metre; the largest length governs.
 * VsxRigoleCalcForm.processCalc writes the storage coefficient, the governing length, its index
 * and the storage volume back into the element. It also keeps one result per rain entry for the
 * grid copy and the index getters. VsxRigoleCalcGraph repeats the same formula, calling
 * processCalcStatistik for each surcharge factor and permeability value, to fill ChartData with
 * curves or a bar chart per rain entry.
 */
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Animations;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the per-entry results of the last processCalc call. The getters and the grid copy read
/// that list, so before processCalc runs they see an empty list: Count is 0, and an index throws.
/// </summary>
public class VsxRigoleCalcForm : VsxBaseEltCalcForm
{
    //---------------------------------------------------------------------------
    //Daten für die Formularberechnung:
    private List<VsxRigoleFormRes> m_listRigoleFormRes = new List<VsxRigoleFormRes>();
    public VsxRigoleCalcForm()
    {

    }        
    //---------------------------------------------------------------------------
    ~VsxRigoleCalcForm()
    {


    }
    //---------------------------------------------------------------------------
    public List<VsxElementGridRes> copyListRigoleResForGrid(VsxRigoleElt elt)
    {
        // One grid row per stored result, in rain-series order. Duration has no decimals and rate
        // and length have one, with the separator taken from the current culture; for example 15,
        // 133.33 and 30.17 become 15, 133.3 and 30.2.
        List<VsxElementGridRes> list = new List<VsxElementGridRes>();

        foreach (VsxRigoleFormRes formRes in this.m_listRigoleFormRes)
        {            
            VsxElementGridRes res = new VsxElementGridRes(string.Format("{0:f0}", formRes.RegenDauer),
                string.Format("{0:f1}", formRes.RegenSpende), string.Format("{0:f1}", formRes.RigolenLaenge));

            list.Add(res);
        }

        return list;
    }
    //---------------------------------------------------------------------------
    public static double calEntleerungszeit(VsxRigoleElt eltRigole)
    {
        // Emptying time in hours is the stored volume divided by the outflow. Outflow is seepage
        // (half of k_f times (B + H/2) times the length) plus the throttle discharge converted
        // from l/s to m³/s. Laenge and SpeicherVol are read from the element, so processCalc must
        // have set them. Example: volume 10.6, L 30.2, B=H=1, k_f 1e-5 and no throttle give 10.6 /
        // 2.265e-4 / 3600 ≈ 13 h; zero outflow yields infinity or NaN.
        double k_f = VsxSystem.ExStrtoDbl(eltRigole.DurchlaessigkeitKF);        
        double B = VsxSystem.ExStrtoDbl(eltRigole.Breite);
		double H = VsxSystem.ExStrtoDbl(eltRigole.Hoehe);
        double Q_ = VsxSystem.ExStrtoDbl(eltRigole.Drosselabfluss) / 1000.0;

        return eltRigole.SpeicherVol / ((k_f / 2.0) * (B + H / 2.0) * eltRigole.Laenge + Q_) / 3600.0; // [h]
    }    
    //---------------------------------------------------------------------------
    public int getNumVals()
    {
        // Count of results from the last processCalc, one per rain-series entry; the index getters
        // accept 0 up to this count minus one.
        return this.m_listRigoleFormRes.Count;
    }
    //---------------------------------------------------------------------------
    public double getRegendauer(int idx)
    {
        return this.m_listRigoleFormRes[idx].RegenDauer;
    }
    //---------------------------------------------------------------------------
    public double getRegenspende(int idx)
    {
        return this.m_listRigoleFormRes[idx].RegenSpende;
    }
    //---------------------------------------------------------------------------
    public double getRigolenLaenge(int idx)
    {
        // This is the clamped length of that single rain entry, not the governing maximum stored
        // in the element.
        return this.m_listRigoleFormRes[idx].RigolenLaenge;
    }

    //---------------------------------------------------------------------------
    public class VsxRigoleFormRes
    {
        //---------------------------------------------------------------------------
        private double m_dblRegenDauer;
        //---------------------------------------------------------------------------
        private double m_dblRegenSpende;
        //---------------------------------------------------------------------------
        private double m_dblRigolenLaenge;
        //---------------------------------------------------------------------------
        public VsxRigoleFormRes(double rd, double rs, double rl)
        {
            // Takes rain duration in minutes, rain rate and required length, stored as given.
            this.m_dblRegenDauer = rd;
            this.m_dblRegenSpende = rs;
            this.m_dblRigolenLaenge = rl;            
        }
        //---------------------------------------------------------------------------
        public double RegenDauer
        {
            get
            {
                return this.m_dblRegenDauer;
            }
            set
            {
                m_dblRegenDauer = value;
            }
        }
        //---------------------------------------------------------------------------
        public double RegenSpende
        {
            get
            {
                return this.m_dblRegenSpende;
            }
            set
            {
                m_dblRegenSpende = value;
            }
        }
        //---------------------------------------------------------------------------
        public double RigolenLaenge
        {
            get
            {
                return this.m_dblRigolenLaenge;
            }
            set
            {
                m_dblRigolenLaenge = value;
            }
        }
    }

    //---------------------------------------------------------------------------
    public List<VsxRigoleFormRes> ListRigoleFormRes
    {
        get
        {
            // The setter swaps the list instance, and processCalc later clears and refills
            // whatever list is set here, so a caller holding it sees its contents replaced.
            return m_listRigoleFormRes;
        }
        set
        {
            m_listRigoleFormRes = value;
        }
    }
    //---------------------------------------------------------------------------
    public static double processCalcStatistik(VsxSubProject project, VsxRegenreihe Regenreihe,
                                VsxRigoleElt eltRigole,
                                double s_RR, double fz, double kf, out double Vol)
    {
        // Runs the same sizing loop as processCalc, but with the storage coefficient, fz and kf
        // passed in, and writes nothing to the element. It returns the largest length over the
        // series and sets Vol to B·H·L·s_RR for that length; both stay 0 when the series is empty
        // or every length clamps to zero.
        double Au = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
     
        double B = VsxSystem.ExStrtoDbl(eltRigole.Breite);
        double H = VsxSystem.ExStrtoDbl(eltRigole.Hoehe);

        double L_max = 0;
        double L = 0;
        Vol = 0;

        for (int i_reiter = 0; i_reiter < Regenreihe.getNumVals(); i_reiter++)
        {
            double t = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i_reiter));
            double r_15 = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i_reiter));
            double Q_ = VsxSystem.ExStrtoDbl(eltRigole.Drosselabfluss) / 1000.0;

            // Storage one metre of trench offers per second of rain: cross-section times storage
            // coefficient over the duration in seconds (minutes times 60), reduced by the
            // surcharge factor fz.
            double V = B * H * s_RR / (t * 60.0 * fz);

            // Length is net inflow over per-metre capacity. Au·1e-7·r gives m³/s for a rate in
            // l/(s·ha) on an area in m², since 1 l/(s·ha) is 1e-7 m³/(s·m²). Seepage counts half
            // of kf over the base plus half the height.
            L = (Au * 0.0000001 * r_15  - Q_) / (V + ((B + H / 2.0) * kf) / 2.0);

            if (L < 0)
                L = 0;

            // The strict comparison keeps the first of equal maxima, and Vol changes only with a
            // new maximum.
            if (L > L_max)
            {
                L_max = L;
                Vol = B * H * L * s_RR;
            }
        }

        return L_max;
    }
    
    //---------------------------------------------------------------------------
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {        
        string _strErrMsg = "Berechnung der Formulardaten für die Rigolenversickerung: ";
       
        //--------------------------------------------------------------------------------------------
        VsxRigoleElt eltRigole = null;

        // Works only on the project's current element; any other element type is logged and
        // rejected.
        if (project.ActualWorkElt is VsxRigoleElt)
            eltRigole = (VsxRigoleElt)project.ActualWorkElt;
        else
        {
            VsxSystem.logMsg(_strErrMsg + "das gegebene Element ist kein Rigolenelement!");
            return false;
        }

        //Die Regenreihe auswählen.
        VsxRegenreihe Regenreihe = project.RegenDatenKostra.findRegStat(eltRigole.HaeufRegStat.ToString());

        // The rain series is looked up by the element's frequency as text; no match ends the
        // calculation before the element or the list is touched.
        if (Regenreihe == null)
        {
            VsxSystem.logMsg(_strErrMsg + "Die Häufigkeit: <" + eltRigole.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!");
            return false;
        }

        //////////////////////////////////////////////////////////////////
        //Parameterübernahme

        //Durchlässigkeitsbeiwert des Erdreiches
        double k_f = VsxSystem.ExStrtoDbl(eltRigole.DurchlaessigkeitKF);

        double Au = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
        
        double fz = VsxSystem.ExStrtoDbl(eltRigole.Zuschlagsfaktor);

        double s = 0;
        // With pipes, s holds the inner diameter in metres and only decides below whether the pipe
        // formula applies; without pipes it stays 0.
        if (eltRigole.MitRohr)
        {

            //Innendurchmesser der Rohre :[m]
            s = VsxSystem.ExStrtoDbl(eltRigole.Durchmesser) / 1000.0;
            //Wandstärke des Rohres in [m]
            double s_w = VsxSystem.ExStrtoDbl(eltRigole.RohrWStaerke) / 1000.0;
        }
        else
            s = 0;    
        //Porenanteil des Füllmaterials
        double n = VsxSystem.ExStrtoDbl(eltRigole.PorKies);
        double B = VsxSystem.ExStrtoDbl(eltRigole.Breite);
        double H = VsxSystem.ExStrtoDbl(eltRigole.Hoehe);

        //---------------------------
        //Prüfungen:
        if (Math.Abs(n) < 1e-10)
        {
            VsxSystem.MsgBox("Achtung: Rigole: Porenanteil des Füllmaterials = 0", 0);
            return false;
        }
        if (Math.Abs(H * B) < 1e-10)
        {
            VsxSystem.MsgBox("Achtung: Rigole: Produkt aus RinnenBreite und Höhe = 0", 0);
            return false;
        }

        //---------------------------
        //Parameterübernahme in [mm]
        double d_i = VsxSystem.ExStrtoDbl(eltRigole.Durchmesser);
        //Außendurchmesser des Rohres in :[mm]
        double d_a = d_i + 2 * VsxSystem.ExStrtoDbl(eltRigole.RohrWStaerke);
        //in [m]
        d_i /= 1000.0;
        d_a /= 1000.0;

        //Anzahl der Sickerrohre in der Muldenrigole:
        int n_s = eltRigole.AnzRohre;

        double s_R;

        //Bestimmung des Speicherkoeffizienten:
        //die Formel wird aus VSA-Handbuch Kap 4.2.6 2.3 Speicherkoeffizienten
        if (s > 0)
        {
            // The whole outer pipe section is removed from the gravel, and the bore is added back
            // at full void. Example: n 0.35, B=H=1, one pipe with d_i 0.1 and d_a 0.11 gives
            // 0.35·(1 + π/4·(0.0286 − 0.0121)) ≈ 0.3545.
            s_R = n / (B * H) * (B * H + n_s * Math.PI / (4) * ((1 / n) * d_i * d_i - d_a * d_a));
        }
        else
        {
            // Without pipes the storage coefficient is simply the pore fraction of the fill.
            s_R = n;
        }
        eltRigole.SpeicherKoeff = s_R;

        // Results are reset before the loop, so an empty series leaves length, volume and list at
        // zero or empty. IdxLMax keeps its old value if no length exceeds 0.
        double L_max = 0;
        eltRigole.Laenge = 0;
        eltRigole.SpeicherVol = 0;
        
        m_listRigoleFormRes.Clear(); 

        for (int i_reiter = 0; i_reiter < Regenreihe.getNumVals(); i_reiter++)
        {
            double t = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i_reiter));
            double r_15 = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i_reiter));

            double Q_ = VsxSystem.ExStrtoDbl(eltRigole.Drosselabfluss) / 1000.0;
            double V = B * H * s_R / (t * 60.0 * fz);

            // Example: B=H=1, s_R 0.35, t 15, fz 1.2, k_f 1e-5, Au 1000, r 100 and no throttle
            // give V ≈ 3.24e-4 and seepage 7.5e-6, so L = 0.01 / 3.315e-4 ≈ 30.2 m.
            double L = (Au * 0.0000001 * r_15 - Q_) / (V + ((B + H / 2.0) * k_f) / 2.0);

            if (L < 0)
                L = 0;

            // Only the governing entry, with the largest length and the first one on ties, is
            // written to the element together with its storage volume.
            if (L > L_max)
            {
                L_max = L;
                double Vol = B * H * L * s_R;
                eltRigole.IdxLMax = i_reiter;
                eltRigole.Laenge = L;
                eltRigole.SpeicherVol = Vol;
            }

            // Every entry is kept, including clamped zero lengths, so the list matches the rain
            // series index for index.
            m_listRigoleFormRes.Add(new VsxRigoleFormRes(t, r_15, L));

        }

        return true;
    }
}

/// <summary>
/// Fills the inherited ChartData from the current trench element. CM_GRAPH_5 draws bars per rain
/// entry, and CM_GRAPH_1 to _4 draw curves over soil permeability.
/// </summary>
public class VsxRigoleCalcGraph : VsxBaseEltCalcGraph
{
    //---------------------------------------------------------------------------    
    public VsxRigoleCalcGraph() 
    {

    }
    //---------------------------------------------------------------------------
    ~VsxRigoleCalcGraph() 
    {

    }
    //---------------------------------------------------------------------------
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {

        string _strErrMsg = "Berechnung der Grafikdaten der Rigolenversickerung: ";
               
        //--------------------------------------------------------------------------------------------
        VsxRigoleElt eltRigole = null;

        if (project.ActualWorkElt is VsxRigoleElt)
            eltRigole = (VsxRigoleElt)project.ActualWorkElt;
        else
        {
            VsxSystem.logMsg(_strErrMsg + "das gegebene Element ist kein Rigolenelement!");
            return false;
        }


        VsxRegenDatenKostra RegenDatenKostra = project.RegenDatenKostra;

        //2.0 Die Regenreihe auswählen.
        VsxRegenreihe Regenreihe = RegenDatenKostra.findRegStat(eltRigole.HaeufRegStat.ToString());

        if (Regenreihe == null)
        {
            VsxSystem.logMsg(_strErrMsg + "Die Häufigkeit: <" + eltRigole.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!");
            return false;
        }
        //2.1 Regenreihe auswählen.
        VsxRegenreihe RegenreiheComp = RegenDatenKostra.findRegStat(1.0);

        if (RegenreiheComp == null)
        {
            VsxSystem.logMsg(_strErrMsg + "Die Häufigkeit: 1.0 kann nicht ausgewählt werden!");
        }
        ChartData.Titel = "Rigolenversickerung";
        // Curves are removed before any mode check, so a mode outside 1 to 5 leaves an empty chart
        // with only the title set and still returns true.
        ChartData.removeAllCurves();

        if (mode == VsxRigoleCalcGraph.CM_GRAPH_1 || mode == VsxRigoleCalcGraph.CM_GRAPH_2 ||
            mode == VsxRigoleCalcGraph.CM_GRAPH_3 || mode == VsxRigoleCalcGraph.CM_GRAPH_4)
        {
            ChartData.GraphStyle = CX_GRAPH_XYSCATTERA_EX;
            ChartData.AxisStyle = CX_AXIS_XYSCATTER;
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_5)
        {
            ChartData.GraphStyle = CX_GRAPH_VBAR;
            ChartData.AxisStyle = CX_AXIS_CLASSIC;
        }

        //Parameterübernahme
        double Au = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

        double fz_gew = VsxSystem.ExStrtoDbl(eltRigole.Zuschlagsfaktor);

        //Durchlässigkeitsbeiwert des Erdreiches
        double k_f = VsxSystem.ExStrtoDbl(eltRigole.DurchlaessigkeitKF);

        //Porenanteil des Füllmaterials
        double n = VsxSystem.ExStrtoDbl(eltRigole.PorKies);

        double B = VsxSystem.ExStrtoDbl(eltRigole.Breite);
        double H = VsxSystem.ExStrtoDbl(eltRigole.Hoehe);

        double Q_ = VsxSystem.ExStrtoDbl(eltRigole.Drosselabfluss) / 1000.0;

        //Parameterübernahme in [mm]
        double d_i = VsxSystem.ExStrtoDbl(eltRigole.Durchmesser);
        //Außendurchmesser des Rohres in :[mm]
        double d_a = d_i + 2 * VsxSystem.ExStrtoDbl(eltRigole.RohrWStaerke);
        //in [m]
        d_i /= 1000.0;
        d_a /= 1000.0;

        //Anzahl der Sickerrohre in der Muldenrigole:
        int n_s = eltRigole.AnzRohre;

        //Bestimmung des Speicherkoeffizienten:
        //die Formel wird aus VSA-Handbuch Kap 4.2.6 2.3 Speicherkoeffizienten
        double s_R = n;
        // Here the pipe formula is chosen by MitRohr alone, whatever the diameter value.
        if (eltRigole.MitRohr)
        {
            s_R = n / (B * H) * (B * H + n_s * Math.PI / (4) * ((1 / n) * d_i * d_i - d_a * d_a));
        }

        if (mode == VsxRigoleCalcGraph.CM_GRAPH_5)
        {

            VsxChartSingleCurve singleCurve1 = new VsxChartSingleCurve();

            // One bar per rain entry, with length clamped at zero and labelled duration/rate
            // truncated to integers; 15 min and 133.3 give 15/133.
            for (int i_reiter = 0; i_reiter < Regenreihe.getNumVals(); i_reiter++)
            {
                double t = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i_reiter));
                double r_15 = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i_reiter));

                double V = B * H * s_R / (t * 60.0 * fz_gew);
                double L = (Au * 0.0000001 * r_15 - Q_) / (V + ((B + H / 2.0) * k_f) / 2.0);

                singleCurve1.addY(Math.Max(0,L));

                string _strAnno = "" + (int)t + "/" + (int)r_15;

                singleCurve1.addAnnoX(_strAnno);
            }

            singleCurve1.VarTypeID = 0;
            singleCurve1.XLabel = "Regendauer [min] / Regenspende [l/(s·ha)]";

            singleCurve1.VarName = "Test";
            singleCurve1.YLabel = "erf. Länge l";
            singleCurve1.VarEinheit = "m";
            singleCurve1.LogX = false;

            ChartData.addSingleCurveData(singleCurve1);
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_1 || mode == VsxRigoleCalcGraph.CM_GRAPH_2 ||
                       mode == VsxRigoleCalcGraph.CM_GRAPH_3 || mode == VsxRigoleCalcGraph.CM_GRAPH_4)
        {            
            // Three surcharge factors: 1.1, the element's own and 1.2. Mode 4 makes a single pass
            // with the element's factor.
            double[] arrFz = { 1.1, fz_gew, 1.2 };
            int numArrStr = arrFz.Length;

            if (mode == VsxRigoleCalcGraph.CM_GRAPH_4)
                numArrStr = 1;

            for (int i_fz = 0; i_fz < numArrStr; i_fz++)
            {                
                double fzFrag = arrFz[i_fz];
                
                if (mode == VsxRigoleCalcGraph.CM_GRAPH_4)
                     fzFrag = fz_gew;
               
                VsxChartSingleCurve singleCurve1 = new VsxChartSingleCurve();
                singleCurve1.VarTypeID = 0;
                // One point per tabulated permeability value, each a full rain-series sizing
                // through processCalcStatistik.
                for (int i = 0; i < VsxRigoleCalcGraph.nArrBodendurchlbeiwKF; i++) //2.5
                {
                    double kfFrag = VsxSystem.ExStrtoDbl(VsxRigoleCalcGraph.strArrArrBodendurchlbeiwKF[i]); //2.5

                    double Vol = 0;
                    double L = VsxRigoleCalcForm.processCalcStatistik(project, Regenreihe, eltRigole, s_R, fzFrag, kfFrag, out Vol);

                    if (L < 0)
                        L = 0;

                    double Aushub = B * H * L;
                    // Emptying time in hours as in calEntleerungszeit, but using this point's kf
                    // with the computed length and volume.
                    double v_ = Vol / (((B + H * 0.5) * L * kfFrag) * 0.5 + Q_) / 3600.0; //2.5

                    // The curve for the element's own factor keeps only the point whose kf matches
                    // the element's permeability within 1e-10; with no match it stays empty. In
                    // mode 4, i_fz is always 0, so all points are added.
                    if (i_fz == 1)
                    {
                        if (Math.Abs(k_f - kfFrag) < 1e-10)
                        {
                            setValueY(mode, singleCurve1, Vol, L, Aushub, v_);
                            singleCurve1.addX((double)kfFrag);
                        }
                    }
                    else
                    {
                        setValueY(mode, singleCurve1, Vol, L, Aushub, v_);                        
                        singleCurve1.addX((double)kfFrag);
                    }
                }

                setCurveLegend(mode, fz_gew, i_fz, singleCurve1);
                setCurveParameter(mode, eltRigole, singleCurve1);
                ChartData.addSingleCurveData(singleCurve1);
            }
        }
        
        return true;
    }

    //------------------------------------------------------------------------------------------------
    private static void setCurveParameter(int mode, VsxRigoleElt eltRigole, VsxChartSingleCurve singleCurve1)
    {

        if (mode == VsxRigoleCalcGraph.CM_GRAPH_1)
        {
            singleCurve1.YLabel = "erf. Länge l";
            singleCurve1.VarEinheit = "m";
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_2)
        {
            singleCurve1.YLabel = "erf. Speichervolumen V";
            singleCurve1.VarEinheit = "m³";
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_3)
        {
            singleCurve1.YLabel = "erf. Aushub";
            singleCurve1.VarEinheit = "m³";
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_4)
        {
            singleCurve1.YLabel = "erf. Entleerungszeit t_E für n = " + eltRigole.HaeufRegStat.ToString() + "/a  ";
            singleCurve1.VarEinheit = "h";
        }

        singleCurve1.LogX = true;
        singleCurve1.XLabel = "Durchlässigkeit k_f [m/s]";
        singleCurve1.VarName = "Test";

        singleCurve1.SetRangeY = false;
        singleCurve1.SetRangeX = true;

        // The X axis runs from the first to the last entry of the permeability table, drawn
        // logarithmically.
        singleCurve1.RangeXMin = VsxSystem.ExStrtoDbl(VsxRigoleCalcGraph.strArrArrBodendurchlbeiwKF[0]);
        singleCurve1.RangeXMax = VsxSystem.ExStrtoDbl(VsxRigoleCalcGraph.strArrArrBodendurchlbeiwKF[nArrBodendurchlbeiwKF - 1]);
    }
    //------------------------------------------------------------------------------------------------
    private static void setCurveLegend(int mode, double fz_gew, int i_fz, VsxChartSingleCurve singleCurve1)
    {

        // The legend follows the position in arrFz, and the middle curve shows the element's
        // factor as its double text.
        if (i_fz == 0)
        {
            singleCurve1.Legend = "fz = 1,1";
        }
        else if (i_fz == 1)
        {
            singleCurve1.Legend = "fz = " + fz_gew;
        }
        else if (i_fz == 2)
        {
            singleCurve1.Legend = "fz = 1,2";
        }

        singleCurve1.DoDrawLegendX = true;
        // Mode 4 draws a single curve, so its legend text is cleared and hidden.
        if (mode == CM_GRAPH_4)
        {
            //Kein Infofenster für die dritte Grafik
            singleCurve1.Legend = "";
            singleCurve1.DoDrawLegendX = false;
        }
    }

    //------------------------------------------------------------------------------------------------
    private static void setValueY(int mode, VsxChartSingleCurve singleCurve1, double Vol, double Laenge, double Aushub, double Tleer)
    {

        // Maps modes 1 to 4 onto length, storage volume, excavation or emptying time as the Y
        // value of the current point.
        if (mode == VsxRigoleCalcGraph.CM_GRAPH_1)
        {
            singleCurve1.addY((double)Laenge);
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_2)
        {
            singleCurve1.addY((double)Vol);
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_3)
        {
            singleCurve1.addY((double)Aushub);
        }
        else if (mode == VsxRigoleCalcGraph.CM_GRAPH_4)
        {
            singleCurve1.addY((double)Tleer);
        }
    }	
}
