/*
 * Prints the design sheet for a surface infiltration element. It has an input table with connected
 * area, design duration, permeability, station and frequency. A result table lists every
 * calculated duration with its intensity and required area, shows the design row in bold, and is
 * followed by the resulting intensity and area and a formula image. It reads the results that
 * VsxFlaecheCalcForm.processCalc left in the element, so that calculation must run before drawing.
 * drawBemessung picks by page number, and only page 2 gets this content. Positions are layout
 * offsets from the page start, converted by XToLU/YToLU.
 */
using System;

namespace VersickerungsExpert {
  public class VsxFlaecheDrawForm : VsxBaseEltDrawForm {
    public VsxFlaecheDrawForm() {
    }

    ~VsxFlaecheDrawForm() {
    }

    /// <summary>
    /// Returns false only when the current element is not a surface element; otherwise every page
    /// number yields true, and only page 2 draws anything.
    /// </summary>
    public override bool drawBemessung(VsxSubProject project) {
      m_MainProject = project.MainProject;
      String strLog = "Ausgabe/Druck der Formulardaten für das Flächenelement: ";

      VsxFlaecheElt flaecheElt = null;
      if (project.ActualWorkElt is VsxFlaecheElt) {
        flaecheElt = (VsxFlaecheElt)project.ActualWorkElt;
      }
      else {
        VsxSystem.logMsg(strLog + "das gegebene Element ist kein Flächenelement!", 0);
        return false;
      }

      VsxDevContext dc = m_MainProject.DevContext;
      int startX = m_MainProject.PaperLayout.getStartPointX(dc);
      int startY = m_MainProject.PaperLayout.getStartPointY(dc);
      VsxPaperLayout paplayout = m_MainProject.PaperLayout;

      if (paplayout.getPageNumber() == 1) {
        return true;
      }
      if (paplayout.getPageNumber() == 2) {
        drawBemessungFlaeche(project, startX, startY);
        return true;
      }

      return true;
    }

    /// <summary>
    /// Needs the series for the element's frequency to print the design intensity; returns false
    /// with a log entry if either check fails.
    /// </summary>
    private bool drawBemessungFlaeche(VsxSubProject project, int xs, int ys) {
      m_MainProject = project.MainProject;
      String strLog = "Ausgabe/Druck der Formulardaten für die Flächenversickerung: ";

      VsxFlaecheElt flaecheElt = null;
      if (project.ActualWorkElt is VsxFlaecheElt) {
        flaecheElt = (VsxFlaecheElt)project.ActualWorkElt;
      }
      else {
        VsxSystem.logMsg(strLog + "das gegebene Element ist kein Versickerungselement!", 0);
        return false;
      }

      VsxRegenDatenKostra regenkostra = project.RegenDatenKostra;
      VsxRegenreihe regstat = regenkostra.findRegStat(flaecheElt.HaeufRegStat.ToString());

      if (regstat == null) {
        VsxSystem.logMsg(strLog + "Die Häufigkeit: <" + flaecheElt.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
        return false;
      }

      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout paplayout = m_MainProject.PaperLayout;
      int heightFont = paplayout.FontSizeNormal;
      int heightFontTitle = paplayout.FontSizeTitel;
      // Input rows sit at 0, 1, 2, 5 and 6 times this spacing below the table top.
      int yLineSpleiss = paplayout.DYLines;
      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();

      //Tabelle zeichnen
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFontTitle, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      VsxRect rect = new VsxRect();
      rect.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
      dc.DrawRectangle(rect);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      rect.Left = XToLU(xs + 2);
      String buffer = "Eingangsdaten";
      dc.DrawText(buffer, buffer.Length, rect);

      rect.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 72 + 38));
      dc.DrawRectangle(rect);

      //Tabelle Eingangsdaten
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene undurchlässige Fläche");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yLineSpleiss + 1), "Dauer des Bemessungsregens");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yLineSpleiss * 2 + 1), "wassergesättigte Bodendurchlässigkeit");
      // One label covers both the station row and the frequency row below it.
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + yLineSpleiss * 5 + 1), "Niederschlagsbelastung");

      //Tabelle Eingangsdaten
      dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "A_u");
      dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yLineSpleiss + 1), "D");
      dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yLineSpleiss * 2 + 1), "k_f");
      dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yLineSpleiss * 5 + 1), "Station");
      dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + yLineSpleiss * 6 + 1), "n");

      //Tabelle Eingangsdaten
      dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "m²");
      dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yLineSpleiss + 1), "min");
      dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yLineSpleiss * 2 + 1), "m/s");
      dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + yLineSpleiss * 6 + 1), "1/a");

      //Tabelle Eingangsdaten
      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      double dval = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      // The area prints with no decimals; the other inputs print as their own text.
      dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), dval.ToString("f0"));
      dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yLineSpleiss + 1), flaecheElt.DauerBemRegenT.ToString());
      dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yLineSpleiss * 2 + 1), flaecheElt.DurchlaessigkeitKF.ToString());
      dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yLineSpleiss * 5 + 1), regenkostra.Station.ToString());
      dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + yLineSpleiss * 6 + 1), flaecheElt.HaeufRegStat.ToString());
      dc.SetTextAlign(VsxDevContext.TA_LEFT);

      //Tabelle bemessung Versi Flaeche
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFontTitle, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      rect.SetRect(XToLU(xs), YToLU(ys + 118), XToLU(xs + 178), YToLU(ys + 125));
      dc.DrawRectangle(rect);
      rect.Left = XToLU(xs + 2);
      buffer = "Bemessung der Versickerungsfläche";
      dc.DrawText(buffer, buffer.Length, rect);

      // Result box, 121 high. The lines at x 22, 44 and 66 form three 22-wide columns for
      // duration, intensity and area, and the line at y 140 closes their header.
      rect.SetRect(XToLU(xs), YToLU(ys + 125), XToLU(xs + 178), YToLU(ys + 125 + 121));
      dc.DrawRectangle(rect);

      //Tabelle bemessung Versi Flaeche
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_NORMAL);
      selFont.setUnderline(true);
      dc.SelFont = selFont;
      dc.DrawLine(XToLU(xs), YToLU(ys + 140), XToLU(xs + 178), YToLU(ys + 140));
      dc.DrawLine(XToLU(xs + 22), YToLU(ys + 125), XToLU(xs + 22), YToLU(ys + 125 + 121));
      dc.DrawLine(XToLU(xs + 44), YToLU(ys + 125), XToLU(xs + 44), YToLU(ys + 125 + 121));
      dc.DrawLine(XToLU(xs + 66), YToLU(ys + 125), XToLU(xs + 66), YToLU(ys + 125 + 121));
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 147), "Bemessungsregenspende");
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 147 + 20), "erforderliche Versickerungsfläche");
      selFont.setUnderline(false);

      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;
      String regspendeT = "";
      String asT = "";
      // A negative stored area, which is what processCalc leaves when the design duration gave no
      // usable result, prints dashes.
      if (flaecheElt.FlaechenVers < 0) {
        regspendeT = "-------------";
        asT = "-------------";
      }
      else {
        // IdxAsMax is a series position, so the intensity is read from the series; processCalc
        // stores a non-negative area only together with this index.
        int valkostraregenIdx = flaecheElt.IdxAsMax;
        String stregspende = regstat.getRegenspendeAt(valkostraregenIdx);
        regspendeT = "r_D(n) = " + stregspende + " l/(s·ha)";
        // Example: an area of 249.6 prints as A_S = 250 m².
        asT = "A_S = " + flaecheElt.FlaechenVers.ToString("f0") + " m²";
      }
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 147 + 7), regspendeT);
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 167 + 7), asT);

      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_NORMAL);
      dc.SetTextAlign(VsxDevContext.TA_CENTER);
      dc.SelFont = selFont;
      dc.TextOut(XToLU(xs + 122), YToLU(ys + 130), "Erforderliche Größe der Anlage");
      dc.TextOut(XToLU(xs + 11), YToLU(ys + 128), "D");
      dc.TextOut(XToLU(xs + 33), YToLU(ys + 128), "r_D(n)");
      dc.TextOut(XToLU(xs + 55), YToLU(ys + 128), "A_S");

      dc.TextOut(XToLU(xs + 11), YToLU(ys + 128 + 4), "[min]");
      dc.TextOut(XToLU(xs + 33), YToLU(ys + 128 + 4), "[l/(s·ha)]");
      dc.TextOut(XToLU(xs + 55), YToLU(ys + 128 + 4), "[m²]");

      //Tabelle bemessung Versi Flaeche
      VsxFlaecheCalcForm forms = flaecheElt.getFlaecheCalcForm();
      // Rows start 142 below the start point and step by 5, leaving room for rows 0 to 20 above
      // the box bottom at 246.
      int yS = 128 + 14;
      int yStep = 5;

      // IdxAsMax is an index into the rain series, while this loop runs over the result list,
      // which skips rows of zero intensity; so the bold row is found by its duration.
      double dauerBem = VsxSystem.ExStrtoDbl(flaecheElt.DauerBemRegenT);
      for (int i = 0; i < forms.getNumVals(); i++) {
        // The 1e-5 tolerance is the one processCalc uses, so the bold row is the one whose area
        // was stored.
        bool bBold = (flaecheElt.IdxAsMax >= 0) && (Math.Abs(forms.getRegendauer(i) - dauerBem) < 1.0E-5);
        if (bBold) {
          selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD);
          dc.SelFont = selFont;
        }

        double regendauer = forms.getRegendauer(i);
        double regenspende = forms.getRegenspende(i);
        double erfordflaeche = forms.getErfordFlaecheAs(i);
        // The duration uses default formatting and the intensity and area one decimal, while the
        // grid copy shows the area with two.
        dc.TextOut(XToLU(xs + 11), YToLU(ys + yS + i * yStep + 1), regendauer.ToString());
        dc.TextOut(XToLU(xs + 33), YToLU(ys + yS + i * yStep + 1), regenspende.ToString("f1"));
        dc.TextOut(XToLU(xs + 55), YToLU(ys + yS + i * yStep + 1), erfordflaeche.ToString("f1"));

        if (bBold) {
          // Resetting the font after the bold row keeps the following rows normal.
          selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_NORMAL);
          dc.SelFont = selFont;
        }
      }

      //Formelbild fuer Flaechenversickerung
      rect.SetRect(XToLU(xs + 2 + 118), YToLU(ys + 2 + 170 - 3), XToLU(xs + 2 + 24 + 118), YToLU(ys + 2 + 173 - 3 + 15));
      dc.DrawBitmap(rect, Properties.Resources.Frml_Flaeche_As);

      return true;
    }
    //end VsxFlaecheDrawForm
  }
}
