/*
 * Prints the design sheet for an infiltration basin element. drawBemessung is the entry point: it
 * checks the element type and takes the page start point from the paper layout, then calls
 * drawBemessungBecken, but only on page 2. drawBemessungBecken recomputes the basin geometry,
 * infiltration flow and drain times from the element's string inputs. It then draws an input box
 * and a result box, which holds a table of rain duration, rain yield and volume plus the pass or
 * fail texts. The two static methods repeat the same calculations and return only the check texts
 * as strings, without drawing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

public class VsxBeckenDrawForm : VsxBaseEltDrawForm
{
    //====================================
    // Klassen-Konstruktoren + Destructor

    public VsxBeckenDrawForm()
    {
    } // Ende VsxBeckenDrawForm Konstruktor

    // Destruktor
    ~VsxBeckenDrawForm()
    {
    } // Ende VsxBeckenDrawForm Destruktor

    //=============
    // public: draw

    // Druck der Bemessung

    public override bool drawBemessung(VsxSubProject project)
    {
        // The device context and paper layout are read from m_MainProject, so it has to be set
        // before they are used; drawBemessungBecken sets it again and therefore does not depend on
        // this call having run first.
        m_MainProject = project.MainProject; // MainProject wird zum drawen benoetigt!

        string strH0 = "Ausgabe/Druck der Formulardaten für das Beckenelement: ";

        // Only a VsxBeckenElt passes this test; any other element is logged at level 0 and false
        // is returned before anything is drawn, which also guards the cast in drawBemessungBecken.
        if (project.ActualWorkElt is VsxBeckenElt) {
        } else {
            VsxSystem.logMsg(strH0 +
                "das gegebene Element ist kein Beckenelement!", 0);
            return false;
        }
        VsxDevContext devContext = m_MainProject.DevContext;

        // Start point in form units; every later position is an offset from this point and is
        // converted with XToLU/YToLU.
        int xX = m_MainProject.PaperLayout.getStartPointX(devContext);
        int xY = m_MainProject.PaperLayout.getStartPointY(devContext);

        VsxPaperLayout pageForm = m_MainProject.PaperLayout;
        // The basin block is drawn only on page 2, and its result is returned. Any other page
        // returns true with nothing drawn.
        if (pageForm.getPageNumber() == 2)
        {
            return drawBemessungBecken(project, xX, xY);
        }

        return true;
    }

    // Druck der Formulardaten fuer das Beckenelement

    private bool drawBemessungBecken(VsxSubProject project, int xs, int ys)
    {
        // Draws the whole basin sheet at the offset (xs, ys) and returns false only when the
        // element's rain frequency has no rain series.
        m_MainProject = project.MainProject; // MainProject wird zum drawen benoetigt!

        string strHeader = "Ausgabe/Druck der Formulardaten für die Beckenversickerung: ";

        VsxRegenDatenKostra regenDatenKostra = project.RegenDatenKostra;
        VsxBeckenElt pElt = (VsxBeckenElt)project.ActualWorkElt;

        VsxRegenreihe Regenreihe;
    
        // The element's frequency HaeufRegStat must match a KOSTRA rain series; if it does not,
        // the failure is logged and nothing at all is drawn.
        if ((Regenreihe = regenDatenKostra.findRegStat(pElt.HaeufRegStat.ToString()))==null) { // Regenstatistik muss gefunden sein
            VsxSystem.logMsg(strHeader + "Die Häufigkeit: <" + pElt.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
            return false;
        }

        // Regenreihe is now reassigned to the series for n = 1.0; from here on it only decides
        // whether the n=1 drain time is computed and which of the two drain-time texts is printed.
        Regenreihe = regenDatenKostra.findRegStat(1.0); // Regendauer Regenreihe n=1
        
        VsxBeckenCalcForm pCalcForm = pElt.getBeckenCalcForm();

        // All inputs are stored as strings and are parsed with ExStrtoDbl before use.
        double dblSpezVersickLeist = VsxSystem.ExStrtoDbl(pElt.SpezVersickLeist); // spez. Versickerungsleistung [l/(s*ha)]
        double dblErfordlVol = VsxSystem.ExStrtoDbl(pElt.ErfordlVol); // [m³/ha]
        double Bs = VsxSystem.ExStrtoDbl(pElt.Sohlbreite);
        double Ls = VsxSystem.ExStrtoDbl(pElt.Sohllaenge);
        double Hs = VsxSystem.ExStrtoDbl(pElt.Beckentiefe);
        double bo = VsxSystem.ExStrtoDbl(pElt.Boeschungsneigung);
        // Top length and width grow by the slope run on both sides, e.g. Ls = 30, Hs = 2.2, bo = 2
        // gives Lo = 30 + 2·2.2·2 = 38.8 (and Bs = 20 gives Bo = 28.8).
        double Lo = Ls + 2 * Hs * bo; // Laenge in Hoehe der Geländeoberkante
        double Bo = Bs + 2 * Hs * bo; // Breite in Hoehe der Geländeoberkante
        // Truncated-pyramid volume h/3·(A1 + √(A1·A2) + A2); with the numbers above, A1 = 600 and
        // A2 = 1117.44, so Vgew ≈ 2.2/3·(600 + 818.8 + 1117.44) ≈ 1860 m³.
        double Vgew = 1.0 / 3 * Hs * ((Ls * Bs) + Math.Sqrt((Ls * Bs * Lo * Bo)) + (Lo * Bo)); // gewähltes Gesamtvolumen [m³]

        double dblKFBoden = VsxSystem.ExStrtoDbl(pElt.DurchlaessigkeitKF);
        double dblKFBoeschung = VsxSystem.ExStrtoDbl(pElt.BoeschungKF);

        // Bottom infiltration is half of kf times the bottom area, e.g. 5.0e-5 · 30 · 20 / 2 =
        // 0.015 m³/s.
        double Qs1 = (dblKFBoden * Ls * Bs / 2);
        // ze is the water level that ermittle_z finds for the volume dblErfordlVol; together with
        // the slope it gives the wetted top area at that level.
        double ze = VsxBeckenCalcForm.ermittle_z(Ls, Bs, bo, VsxBeckenCalcForm.CalVolGew(pElt), dblErfordlVol, Hs);
        double L0 = Ls + 2 * ze * bo; // Laenge in Hoehe der Geländeoberkante
        double _Bo = Bs + 2 * ze * bo; // Breite in Hoehe der Geländeoberkante
        // Qs2 adds the wetted slope area (area at level ze minus bottom area) times half the slope
        // kf; mQs, the mean of Qs1 and Qs2, is the average infiltration flow in m³/s that is used
        // for drain time and specific rate.
        double Qs2 = Qs1 + ((L0 * _Bo) - Ls * Bs) * dblKFBoeschung / 2;
        double mQs = (Qs1 + Qs2) / 2; // m³/s

        double dblZuschlagsfaktor = VsxSystem.ExStrtoDbl(pElt.Zuschlagsfaktor);

        // A volume divided by m³/s gives seconds, and dividing by 3600 gives hours, e.g. 1000 /
        // 0.02 / 3600 ≈ 13.9 h.
        double tE = dblErfordlVol / mQs / 3600; // [h]
        // -1.0 marks "not computed"; it stays when there is no n=1 series or when CalcErfSpeichVol
        // returns 0 or less, and then the warning for more than 24 h cannot appear.
        double tE1 = -1.0; // [h] wird ermittelt
        if (Regenreihe != null)
        {
            double qsm;
            // Required storage volume for frequency n = 1.0, with the same specific rate and
            // surcharge factor as the element.
            double rErforderlichesSpeichervolumen = VsxBeckenCalcForm.CalcErfSpeichVol(project, "1.0",
                                    dblSpezVersickLeist, dblZuschlagsfaktor, out qsm);
            if (rErforderlichesSpeichervolumen > 0)
            {
                // The same level-to-flow chain as above, run for the n=1 volume, gives the n=1
                // drain time tE1.
                var ze1 = VsxBeckenCalcForm.ermittle_z(Ls, Bs, bo, VsxBeckenCalcForm.CalVolGew(pElt), rErforderlichesSpeichervolumen, Hs);
                var L0_1 = Ls + 2 * ze1 * bo; // Laenge in Hoehe der Geländeoberkante
                var _Bo1 = Bs + 2 * ze1 * bo; // Breite in Hoehe der Geländeoberkante
                var Qs2_1 = Qs1 + ((L0_1 * _Bo1) - Ls * Bs) * dblKFBoeschung / 2;
                var mQs1 = (Qs1 + Qs2_1) / 2;
                tE1 = rErforderlichesSpeichervolumen / mQs1 / 3600;
            }
        }

        var devContext = m_MainProject.DevContext;
        VsxPaperLayout pageLayout = m_MainProject.PaperLayout;

        int fontSizeNormal = pageLayout.FontSizeNormal; // Normale Schriftgroesse
        int fontSizeTitel = pageLayout.FontSizeTitel; // Ueberschriften

        // This value is overwritten with a fixed 5 before the input rows are drawn.
        int yline = pageLayout.DYLines; // Zeilenhoehe



        var font0 = new VsxSelFont();
        font0.Init();
        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeTitel, VsxSelFont.FW_NORMAL);
        devContext.SelFont = font0;

        VsxRect rect0 = new VsxRect();
        // Header bar of the input section, 7 form units high, spanning the full width of 178.
        rect0.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
        devContext.DrawRectangle(rect0);

        // Textabfrage
        devContext.SetTextAlign(VsxDevContext.TA_LEFT);
        rect0.Left = XToLU(xs + 2);
        string sBuf1 = "Eingangsdaten";
        devContext.DrawText(sBuf1, sBuf1.Length, rect0);

        // exzeile moves every element of the result section down by 25 units and also extends the
        // input box to ys + 135.
        int exzeile = 25;

        rect0.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 110 + exzeile));
        devContext.DrawRectangle(rect0);

        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_NORMAL);
        devContext.SelFont = font0;

        // Fixed row pitch of 5 units, so row k is drawn at ys + 72 + 5k + 1, e.g. row 4 at ys +
        // 93. Row 3 is a sub-heading for the two kf rows below it, and row 7 has no label, only
        // symbol and value.
        yline = 5;
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene undurchlässige Fläche");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline + 1), "spezifische Versickerungsrate");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 2 + 1), "Zuschlagsfaktor");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 3 + 1), "wassergesättigte Bodendurchlässigkeit");
        devContext.TextOut(XToLU(xs + 20 + 2), YToLU(ys + 72 + yline * 4 + 1), "Sohle");
        devContext.TextOut(XToLU(xs + 20 + 2), YToLU(ys + 72 + yline * 5 + 1), "Böschung");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 6 + 1), "Niederschlagsbelastung");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 8 + 1), "Sohle: RinnenBreite / Länge");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 9 + 1), "Geländeoberkante: RinnenBreite / Länge");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 10 + 1), "Beckentiefe");
        devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yline * 11 + 1), "Böschungsneigung 1:m");


        // Symbol column at xs + 107, with the same rows as the labels.
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "A_u");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline + 1), "q_s");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 2 + 1), "f_z");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 4 + 1), "k_f,Sohle");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 5 + 1), "k_f,Böschung");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 6 + 1), "Station");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 7 + 1), "n");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 8 + 1), "b_S / l_S");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 9 + 1), "b_O / l_O");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 10 + 1), "z");
        devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yline * 11 + 1), "m");


        // Unit column at xs + 147; rows for dimensionless values get no unit.
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "ha");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline + 1), "l/(s·ha)");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 4 + 1), "m/s");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 5 + 1), "m/s");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 7 + 1), "1/a");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 8 + 1), "m");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 9 + 1), "m");
        devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yline * 10 + 1), "m");

        // rechtsbündig:
        devContext.SetTextAlign(VsxDevContext.TA_RIGHT);

        // The 200 ha = 2,000,000 threshold below shows that this total area is in m²; str0 is the
        // hectare value produced by MultString with the factor 0.0001, and it is the value that is
        // printed.
        double dblMgrAuges = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

        string str0 = VsxSystem.MultString(dblMgrAuges.ToString(), 0.0001);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), str0);

        double dblMgrAugesSpq = 0;
        // The printed hectare string is parsed back, so the specific rate is based on the area
        // exactly as it appears on the sheet.
        double _dblMgrAugesSpq = VsxSystem.ExStrtoDbl(str0);
        // With an area of about zero the specific rate stays 0, which also makes the "below 2
        // l/(s·ha)" trigger fire.
        if (Math.Abs(_dblMgrAugesSpq) > 1.0e-10)
        {
            // From m³/s per ha to l/(s·ha), e.g. 0.02 / 5 · 1000 = 4.
            dblMgrAugesSpq = mQs / _dblMgrAugesSpq * 1000;
        }

        // Right-aligned at xs + 144, so each value ends just before the unit column.
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline + 1), pElt.SpezVersickLeist);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 2 + 1), pElt.Zuschlagsfaktor.ToString());
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 4 + 1), pElt.DurchlaessigkeitKF.ToString());
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 5 + 1), pElt.BoeschungKF);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 6 + 1), regenDatenKostra.Station.ToString());
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 7 + 1), pElt.HaeufRegStat.ToString());
        double _ze = VsxBeckenCalcForm.CalVolGew(pElt);
        var _strBuf = VsxSystem.FormatDblComma1repDecPnt(pElt.Sohlbreite) + " / " + VsxSystem.FormatDblComma1repDecPnt(pElt.Sohllaenge);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 8 + 1), _strBuf);
        // The top width and length printed here are the values stored on the element, not Bo and
        // Lo computed above.
        _strBuf = VsxSystem.FormatDblComma1repDecPnt(pElt.TopWidth.ToString()) + " / " + VsxSystem.FormatDblComma1repDecPnt(pElt.TopLength.ToString());
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 9 + 1), _strBuf);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 10 + 1), pElt.Beckentiefe);
        devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yline * 11 + 1), pElt.Boeschungsneigung);

        devContext.SetTextAlign(VsxDevContext.TA_LEFT);
        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeTitel, VsxSelFont.FW_NORMAL);
        devContext.SelFont = font0;

        // Header bar of the result section, moved down by exzeile like everything below it.
        rect0.SetRect(XToLU(xs), YToLU(ys + 118 + exzeile), XToLU(xs + 178), YToLU(ys + 125 + exzeile));
        devContext.DrawRectangle(rect0);

        // Textabfrage
        rect0.Left = XToLU(xs + 2);
        sBuf1 = "Bemessung des Versickerungsbeckens";
        devContext.DrawText(sBuf1, sBuf1.Length, rect0);

        // The lower edge is fixed at ys + 266 and is not moved by exzeile.
        rect0.SetRect(XToLU(xs), YToLU(ys + 125 + exzeile), XToLU(xs + 178), YToLU(ys + 246 + 20));

        // Rechteck
        devContext.DrawRectangle(rect0);

        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_NORMAL);
        font0.setUnderline(true);
        devContext.SelFont = font0;

        // Grid: one horizontal line under the table header and three vertical lines that form the
        // D, r_D(n) and V columns; all result texts start to the right of them at xs + 68.
        devContext.DrawLine(XToLU(xs), YToLU(ys + 140 + exzeile), XToLU(xs + 178), YToLU(ys + 140 + exzeile));
        devContext.DrawLine(XToLU(xs + 22), YToLU(ys + 125 + exzeile), XToLU(xs + 22), YToLU(ys + 246 + 20));
        devContext.DrawLine(XToLU(xs + 44), YToLU(ys + 125 + exzeile), XToLU(xs + 44), YToLU(ys + 246 + 20));
        devContext.DrawLine(XToLU(xs + 66), YToLU(ys + 125 + exzeile), XToLU(xs + 66), YToLU(ys + 246 + 20));

        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 142 + exzeile), "gew. Versickerungsrate");
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 154 + exzeile), "erforderliches Speichervolumen");
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 166 + exzeile), "gewähltes Beckenvolumen");
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 178 + exzeile), "rechnerische Entleerungszeit");
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 190 + exzeile), "Nachweis der Entleerungszeit für n=1/a");
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 207 + exzeile), "Nachweis der Versickerungsrate");


        // Three conditions that each require a rainfall-runoff simulation: area above 200 ha, mean
        // specific rate below 2 l/(s·ha), or frequency below 0.1 per year.
        bool bGr = dblMgrAuges > 2000000.0;    // = 200 ha
        bool bKl = dblMgrAugesSpq < 2.0f;      // 2 l/s*ha
        bool bHaeufRegStat = (VsxSystem.ExStrtoDbl(pElt.HaeufRegStat.ToString()) < 0.1) ? true : false;      // n = 0.1
        font0.setUnderline(false);
        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_NORMAL);
        devContext.SelFont = font0;
        _strBuf = "";
        // Only the triggered reasons are listed, separated by ", ", e.g. area and frequency give
        // "Simulation notwendig: Au > 200 ha, n < 0.1/a"; when no reason applies, an empty string
        // is drawn.
        if (bGr || bKl || bHaeufRegStat)
        {
            devContext.TextOut(XToLU(xs + 68), YToLU(ys + 227 + exzeile), "Nachweis der Leistungsfähigkeit mittels Niederschlags-Abfluss-");
            _strBuf = "Simulation notwendig: ";
        }
        if (bGr)
        {
            _strBuf += "Au > 200 ha";
            if (bKl || bHaeufRegStat) _strBuf += ", ";
        }
        if (bKl)
        {
            _strBuf += "q_S,m < 2 l/(s·ha)";
            if (bHaeufRegStat) _strBuf += ", ";
        }
        if (bHaeufRegStat) _strBuf += "n < 0.1/a";
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 232 + exzeile), _strBuf);

        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_BOLD); // fettgedruckt
        devContext.SelFont = font0;

        // Area in m² converted to ha, times l/(s·ha), then converted to m³/s, e.g. 50000 m² → 5 ha
        // · 4 = 20 l/s = 0.02 m³/s.
        double QS = dblMgrAuges / 10000 * dblSpezVersickLeist / 1000; // m³/s
        _strBuf = "Q_S = A_u · q_S = " + VsxSystem.FormatDblComma2repDecPnt(QS.ToString()) + " m³/s";
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 147 + exzeile), _strBuf);

        // V is the element's stored Volumen and is not recalculated here.
        _strBuf = "V = " + VsxSystem.FormatDblComma1repDecPnt(pElt.Volumen.ToString()) + " m³"; // Volumen
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 159 + exzeile), _strBuf);

        _strBuf = "Vgew. = " + VsxSystem.FormatDblComma1repDecPnt(Vgew.ToString()) + " m³"; // Volumen
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 171 + exzeile), _strBuf);

        _strBuf = "t_E = " + VsxSystem.FormatDblComma2repDecPnt(tE.ToString()) + " h"; //rechnerische Entleerungsdauer
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 183 + exzeile), _strBuf);
        if (Regenreihe != null)
        {
            // tE1 is printed whenever an n=1 series exists, including the -1 value when no
            // positive storage volume was found.
            _strBuf = "vorh. t_E = " + VsxSystem.FormatDblComma2repDecPnt(tE1.ToString()) + " h < erf. t_E = 24 h"; //rechnerische Entleerungsdauer
        } else
        {
            _strBuf = "Nachweis der Entleerungszeit für n=1/a nicht möglich!";
        }
             
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 195 + exzeile), _strBuf);
        // The warning sits in its own row just under the drain-time text and appears only when tE1
        // is more than 24 h.
        if (tE1 > 24.0)
        {
            devContext.TextOut(XToLU(xs + 68), YToLU(ys + 200 + exzeile), "Achtung: Nachweis nicht erbracht!");
        }

        // The same mean flow is shown both in m³/s and as a rate per hectare.
        _strBuf = "Q_S,m = " + VsxSystem.FormatDblComma3repDecPnt(mQs.ToString()) + " m³/s" + " <=> " + VsxSystem.FormatDblComma1repDecPnt(dblMgrAugesSpq.ToString()) + " l/(s·ha) = q_S,m";
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 212 + exzeile), _strBuf);

        _strBuf = "vorh. q_S,m = " + VsxSystem.FormatDblComma1repDecPnt(dblMgrAugesSpq.ToString()) + " l/(s·ha) > gew. q_S,m = " + pElt.SpezVersickLeist + " l/(s·ha)";
        devContext.TextOut(XToLU(xs + 68), YToLU(ys + 217 + exzeile), _strBuf);
        // The proof fails when the computed specific rate is below the rate the user chose.
        if (dblMgrAugesSpq < VsxSystem.ExStrtoDbl(pElt.SpezVersickLeist))
        {
            devContext.TextOut(XToLU(xs + 68), YToLU(ys + 222 + exzeile), "Achtung: Nachweis nicht erbracht!");
        }

        // This warning is placed to the right of the drain-time row, at xs + 118.
        if (Vgew < pElt.Volumen)
        {
            devContext.TextOut(XToLU(xs + 118), YToLU(ys + 185 + exzeile), "Achtung: Vgew < V");
        }

        font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_NORMAL);
        // The table text is centered on the column middles at xs + 11, 33 and 55; the title is
        // centered over the result text area.
        devContext.SetTextAlign(VsxDevContext.TA_CENTER);
        devContext.SelFont = font0;
        // Tabelle
        devContext.TextOut(XToLU(xs + 122), YToLU(ys + 130 + exzeile), "Erforderliche Größe der Anlage");
        devContext.TextOut(XToLU(xs + 11), YToLU(ys + 128 + exzeile), "D");
        devContext.TextOut(XToLU(xs + 33), YToLU(ys + 128 + exzeile), "r_D(n)");
        devContext.TextOut(XToLU(xs + 55), YToLU(ys + 128 + exzeile), "V");
        devContext.TextOut(XToLU(xs + 11), YToLU(ys + 132 + exzeile), "[min]");
        devContext.TextOut(XToLU(xs + 33), YToLU(ys + 132 + exzeile), "[l/(s·ha)]");
        devContext.TextOut(XToLU(xs + 55), YToLU(ys + 132 + exzeile), "[m³]");

        VsxBeckenCalcForm calcForm = pElt.getBeckenCalcForm();
        int isudShift = 142;
        // One table row per calc-form value, 5 units apart and starting at ys + 168, e.g. i = 2
        // lands at ys + 178; the row at IdxVolMax is printed bold, and the font is reset
        // afterwards.
        for (int i = 0; i < calcForm.getNumVals(); i++)
        {

            if (i == pElt.IdxVolMax)
            {
                font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_BOLD);
                devContext.SelFont = font0;
            }
            double dbRegendauer = calcForm.getRegendauer(i);
            double dbRegenspende = calcForm.getRegenspende(i);
            double dbBeckenVol = calcForm.getBeckenVol(i);
            devContext.TextOut(XToLU(xs + 11), YToLU(ys + isudShift + i * 5 + 1 + exzeile), $"{dbRegendauer.ToString()}");//V1
            // Rain yield and volume are printed with one decimal; the duration is printed without
            // formatting.
            devContext.TextOut(XToLU(xs + 33), YToLU(ys + isudShift + i * 5 + 1 + exzeile), $"{dbRegenspende.ToString("f1")}");//V2
            devContext.TextOut(XToLU(xs + 55), YToLU(ys + isudShift + i * 5 + 1 + exzeile), $"{dbBeckenVol.ToString("f1")}");//V3
            if (i == pElt.IdxVolMax)
            {
                font0.SetFont(VsxSelFont.FN_ARIAL, fontSizeNormal, VsxSelFont.FW_NORMAL);
                devContext.SelFont = font0;
            }
        }

        // The formula image is placed in a 49 × 8 box at (xs + 123, ys + 181) and is not moved by
        // exzeile.
        rect0.SetRect(XToLU(xs + 123), YToLU(ys + 187 - 6), XToLU(xs + 123 + 49), YToLU(ys + 187 + 8 - 6));
        devContext.DrawBitmap(rect0, VersickerungsExpert.Properties.Resources.Frml_Versickerungsbecken_V);

        return true;
    }

    /// <summary>
    /// Recomputes the n=1 drain-time check without drawing: strBuf1 gets the main text and strBuf2
    /// the warning or ""; false is returned only when there is no n=1 series.
    /// </summary>
    public static bool calNachweisEntleerungsdauerN1(VsxSubProject project, VsxRegenreihe Regenreihe_N1, out string strBuf1, out string strBuf2)
    {
        strBuf1 = "";
        strBuf2 = "";

        if (Regenreihe_N1 == null)
        {
            strBuf1 = "Nachweis der Entleerungszeit für n=1/a nicht möglich!";
            return false;
        }

        // Unlike drawBemessung, this method does not test the type, so the caller must make sure
        // that ActualWorkElt is a VsxBeckenElt.
        VsxBeckenElt pElt = (VsxBeckenElt)project.ActualWorkElt;

        double dblSpezVersickLeist = VsxSystem.ExStrtoDbl(pElt.SpezVersickLeist); // spez. Versickerungsleistung [l/(s*ha)]
        double dblErfordlVol = VsxSystem.ExStrtoDbl(pElt.ErfordlVol); // [m³/ha]
        double Bs = VsxSystem.ExStrtoDbl(pElt.Sohlbreite);
        double Ls = VsxSystem.ExStrtoDbl(pElt.Sohllaenge);
        double Hs = VsxSystem.ExStrtoDbl(pElt.Beckentiefe);
        double bo = VsxSystem.ExStrtoDbl(pElt.Boeschungsneigung);
        double Lo = Ls + 2 * Hs * bo; // Laenge in Hoehe der Geländeoberkante
        double Bo = Bs + 2 * Hs * bo; // Breite in Hoehe der Geländeoberkante
        double Vgew = 1 / 3 * Hs * ((Ls * Bs) + Math.Sqrt((Ls * Bs * Lo * Bo)) + (Lo * Bo)); // gewähltes Gesamtvolumen [m³]

        double dblKFBoden = VsxSystem.ExStrtoDbl(pElt.DurchlaessigkeitKF);
        double dblKFBoeschung = VsxSystem.ExStrtoDbl(pElt.BoeschungKF);

        double Qs1 = (dblKFBoden * Ls * Bs / 2);
        // The same level-to-flow chain as in drawBemessungBecken; if the formulas there change,
        // they must change here as well, or the sheet and these texts will disagree.
        double ze = VsxBeckenCalcForm.ermittle_z(Ls, Bs, bo, VsxBeckenCalcForm.CalVolGew(pElt), dblErfordlVol, Hs);
        double L0 = Ls + 2 * ze * bo; // Laenge in Hoehe der Geländeoberkante
        double _Bo = Bs + 2 * ze * bo; // Breite in Hoehe der Geländeoberkante
        double Qs2 = Qs1 + ((L0 * _Bo) - Ls * Bs) * dblKFBoeschung / 2;
        double mQs = (Qs1 + Qs2) / 2; // m³/s

        double dblZuschlagsfaktor = VsxSystem.ExStrtoDbl(pElt.Zuschlagsfaktor);

        double tE1 = -1.0; // [h] wird ermittelt
        if (Regenreihe_N1 != null)
        {
            double qsm;
            double rErforderlichesSpeichervolumen = VsxBeckenCalcForm.CalcErfSpeichVol(project, "1.0",
                                    dblSpezVersickLeist, dblZuschlagsfaktor, out qsm);
            if (rErforderlichesSpeichervolumen > 0)
            {
                var ze1 = VsxBeckenCalcForm.ermittle_z(Ls, Bs, bo, VsxBeckenCalcForm.CalVolGew(pElt), rErforderlichesSpeichervolumen, Hs);
                var L0_1 = Ls + 2 * ze1 * bo; // Laenge in Hoehe der Geländeoberkante
                var _Bo1 = Bs + 2 * ze1 * bo; // Breite in Hoehe der Geländeoberkante
                var Qs2_1 = Qs1 + ((L0_1 * _Bo1) - Ls * Bs) * dblKFBoeschung / 2;
                var mQs1 = (Qs1 + Qs2_1) / 2;
                tE1 = rErforderlichesSpeichervolumen / mQs1 / 3600;
            }
        }
        //------------

        if (Regenreihe_N1 != null)
        {
            strBuf1 = "vorh. t_E = " + VsxSystem.FormatDblComma2repDecPnt(tE1.ToString()) + " h < erf. t_E = 24 h"; //rechnerische Entleerungsdauer
        }

        // A tE1 of -1 (no positive storage volume) never produces the warning.
        if (tE1 > 24.0)
        {
            strBuf2 = "Achtung: Nachweis nicht erbracht!";
        }
        return true;
    }

    /// <summary>
    /// Recomputes the infiltration-rate check without drawing and always returns true; strBuf1 is
    /// the flow line and strBuf2 the comparison, with the warning appended after "\r" when the rate
    /// is too low.
    /// </summary>
    public static bool calNachweisVersickerungsrate(VsxSubProject project, VsxRegenreihe Regenreihe_N1, out string strBuf1, out string strBuf2)
    {
        strBuf1 = "";
        strBuf2 = "";

        //===========================================
        VsxBeckenElt pElt = (VsxBeckenElt)project.ActualWorkElt;

        double dblSpezVersickLeist = VsxSystem.ExStrtoDbl(pElt.SpezVersickLeist); // spez. Versickerungsleistung [l/(s*ha)]
        double dblErfordlVol = VsxSystem.ExStrtoDbl(pElt.ErfordlVol); // [m³/ha]
        double Bs = VsxSystem.ExStrtoDbl(pElt.Sohlbreite);
        double Ls = VsxSystem.ExStrtoDbl(pElt.Sohllaenge);
        double Hs = VsxSystem.ExStrtoDbl(pElt.Beckentiefe);
        double bo = VsxSystem.ExStrtoDbl(pElt.Boeschungsneigung);
        double Lo = Ls + 2 * Hs * bo; // Laenge in Hoehe der Geländeoberkante
        double Bo = Bs + 2 * Hs * bo; // Breite in Hoehe der Geländeoberkante
        double Vgew = 1 / 3 * Hs * ((Ls * Bs) + Math.Sqrt((Ls * Bs * Lo * Bo)) + (Lo * Bo)); // gewähltes Gesamtvolumen [m³]

        double dblKFBoden = VsxSystem.ExStrtoDbl(pElt.DurchlaessigkeitKF);
        double dblKFBoeschung = VsxSystem.ExStrtoDbl(pElt.BoeschungKF);

        double Qs1 = (dblKFBoden * Ls * Bs / 2);
        double ze = VsxBeckenCalcForm.ermittle_z(Ls, Bs, bo, VsxBeckenCalcForm.CalVolGew(pElt), dblErfordlVol, Hs);
        double L0 = Ls + 2 * ze * bo; // Laenge in Hoehe der Geländeoberkante
        double _Bo = Bs + 2 * ze * bo; // Breite in Hoehe der Geländeoberkante
        double Qs2 = Qs1 + ((L0 * _Bo) - Ls * Bs) * dblKFBoeschung / 2;
        double mQs = (Qs1 + Qs2) / 2; // m³/s

        // The same m²-to-hectare round trip as the sheet, so both produce the same specific rate.
        double dblMgrAuges = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

        string str0 = VsxSystem.MultString(dblMgrAuges.ToString(), 0.0001);
        double dblMgrAugesSpq = 0;
        double _dblMgrAugesSpq = VsxSystem.ExStrtoDbl(str0);
        if (Math.Abs(_dblMgrAugesSpq) > 1.0e-10)
        {
            dblMgrAugesSpq = mQs / _dblMgrAugesSpq * 1000;
        }

        //=======================

        strBuf1 = "Q_S,m = " + VsxSystem.FormatDblComma3repDecPnt(mQs.ToString()) + " m³/s" + " <=> " + VsxSystem.FormatDblComma1repDecPnt(dblMgrAugesSpq.ToString()) + " l/(s·ha) = q_S,m";
        strBuf2 = "vorh. q_S,m = " + VsxSystem.FormatDblComma1repDecPnt(dblMgrAugesSpq.ToString()) + " l/(s·ha) > gew. q_S,m = " + pElt.SpezVersickLeist + " l/(s·ha)";
        if (dblMgrAugesSpq < VsxSystem.ExStrtoDbl(pElt.SpezVersickLeist))
        {
            strBuf2 += "\rAchtung: Nachweis nicht erbracht!";
        }

        return true;
    }
} // Ende VsxBeckenDrawForm
