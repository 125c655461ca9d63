/// <summary>
/// Prints the design sheet for the current VsxMuldeElt on page 2 of the paper layout. It first
/// draws an input box with the connected area, As, kf, Station, n and fz. It then draws a design
/// box holding the per-duration table, the V, z and t_E results, and the n = 1 emptying check. It
/// only reads values that VsxMuldeCalcForm's processCalc stored on the element and in its row list,
/// so that calculation must run first for the output to be current. Every position is an offset
/// from the layout's start point, passed through XToLU and YToLU.
/// </summary>
public class VsxMuldeDrawForm : VsxBaseEltDrawForm
{
  public VsxMuldeDrawForm()
  {
  }

  ~VsxMuldeDrawForm()
  {
  }

  public override bool drawBemessung(VsxSubProject project)
  {
    // m_MainProject must be set here, before DevContext and PaperLayout are read from it.
    m_MainProject = project.MainProject;
    string tagWhere = "Ausgabe/Druck der Formulardaten für das Muldenelement: ";
    VsxMuldeElt eltMulde = null;
    if (project.ActualWorkElt is VsxMuldeElt)
    {
      eltMulde = (VsxMuldeElt)project.ActualWorkElt;
    }
    else
    {
      VsxSystem.logMsg(tagWhere + "das gegebene Element ist kein Muldenelement!", 0);
      return false;
    }
    VsxDevContext dc = m_MainProject.DevContext;
    int xs = m_MainProject.PaperLayout.getStartPointX(dc);
    int ys = m_MainProject.PaperLayout.getStartPointY(dc);

    VsxPaperLayout papLayout = m_MainProject.PaperLayout;
    int pageNum = papLayout.getPageNumber();
    // The design sheet is drawn only on page 2, and its result is returned. Other pages return
    // true without drawing.
    if (pageNum == 2)
    {
      return this.drawBemessungMulde(project, xs, ys);
    }
    return true;
  }
  bool drawBemessungMulde(VsxSubProject project, int xs, int ys)
  {
    m_MainProject = project.MainProject;
    string tagWhere = "Ausgabe/Druck der Formulardaten für die Muldenversickerung: ";
    VsxRegenDatenKostra regdat = project.RegenDatenKostra;
    // This cast has no check because the method is only reached after drawBemessung has confirmed
    // the element type.
    VsxMuldeElt eltMulde = (VsxMuldeElt)project.ActualWorkElt;

    VsxRegenreihe rgnRhe = regdat.findRegStat(eltMulde.HaeufRegStat.ToString());
    if (rgnRhe == null)
    {
      VsxSystem.logMsg(tagWhere + "Die Häufigkeit: <" + eltMulde.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
      return false;
    }

    VsxDevContext dc = m_MainProject.DevContext;
    VsxPaperLayout papLayout = m_MainProject.PaperLayout;
    int FontSizeNormal = papLayout.FontSizeNormal;
    int FontSizeTitel = papLayout.FontSizeTitel;
    int dyLines = papLayout.DYLines;
    VsxSelFont sf = new VsxSelFont();
    sf.Init();
    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeTitel, VsxSelFont.FW_NORMAL);
    dc.SelFont = sf;
    VsxRect rect = new VsxRect();
    // 1)
    rect.SetRect(XToLU(xs + 0), YToLU(ys + 65), XToLU(xs + 0 + 178), YToLU(ys + 65 + 7));
    dc.DrawRectangle(rect);
    dc.SetTextAlign(VsxDevContext.TA_LEFT);
    rect.Left = XToLU(xs + 0 + 2);
    string str1 = "Eingangsdaten";
    dc.DrawText(str1, str1.Length, rect);
    // rechteck um die Angaben in Feld 1)
    rect.SetRect(XToLU(xs + 0), YToLU(ys + 65 + 7), XToLU(xs + 0 + 178), YToLU(ys + 65 + 7 + 38));
    dc.DrawRectangle(rect);

    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_NORMAL);
    dc.SelFont = sf;
    // Labels sit at multiples of dyLines on rows 0, 1, 2, 4 and 6. Station shares row 4 with
    // Niederschlagsbelastung, and n sits alone on row 5. Row 3 stays empty.
    dc.TextOut(XToLU(xs + 0 + 2), YToLU(ys + 65 + 7 + 1), "angeschlossene undurchlässige Fläche");
    dc.TextOut(XToLU(xs + 0 + 2), YToLU(ys + 65 + 7 + dyLines + 1), "mittlere Versickerungsfläche");
    dc.TextOut(XToLU(xs + 0 + 2), YToLU(ys + 65 + 7 + dyLines * 2 + 1), "wassergesättigte Bodendurchlässigkeit");
    dc.TextOut(XToLU(xs + 0 + 2), YToLU(ys + 65 + 7 + dyLines * 4 + 1), "Niederschlagsbelastung");
    dc.TextOut(XToLU(xs + 0 + 2), YToLU(ys + 65 + 7 + dyLines * 6 + 1), "Zuschlagsfaktor");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + 1), "A_u");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + dyLines + 1), "A_S");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + dyLines * 2 + 1), "k_f");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + dyLines * 4 + 1), "Station");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + dyLines * 5 + 1), "n");
    dc.TextOut(XToLU(xs + 0 + 105 + 2), YToLU(ys + 65 + 7 + dyLines * 6 + 1), "f_z");
    dc.TextOut(XToLU(xs + 0 + 145 + 2), YToLU(ys + 65 + 7 + 1), "m²");
    dc.TextOut(XToLU(xs + 0 + 145 + 2), YToLU(ys + 65 + 7 + dyLines + 1), "m²");
    dc.TextOut(XToLU(xs + 0 + 145 + 2), YToLU(ys + 65 + 7 + dyLines * 2 + 1), "m/s");
    dc.TextOut(XToLU(xs + 0 + 145 + 2), YToLU(ys + 65 + 7 + dyLines * 5 + 1), "1/a");

    // Values are right-aligned at x 144, just left of the unit column at 147, so digits end at the
    // same edge whatever their length.
    dc.SetTextAlign(VsxDevContext.TA_RIGHT);
    double Ared = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + 1), Ared.ToString("f0"));
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + dyLines + 1), eltMulde.Versickerungsflaeche.ToString());
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + dyLines * 2 + 1), eltMulde.DurchlaessigkeitKF.ToString());
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + dyLines * 4 + 1), regdat.Station.ToString());
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + dyLines * 5 + 1), eltMulde.HaeufRegStat.ToString());
    dc.TextOut(XToLU(xs + 0 + 142 + 2), YToLU(ys + 65 + 7 + dyLines * 6 + 1), eltMulde.Zuschlagsfaktor.ToString());
    // Alignment and the title font are restored before box 2 because dc keeps the last selection.
    dc.SetTextAlign(VsxDevContext.TA_LEFT);
    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeTitel, VsxSelFont.FW_NORMAL);
    dc.SelFont = sf;

    // 2)
    rect.SetRect(XToLU(xs + 0), YToLU(ys + 65 + 7 + 46), XToLU(xs + 0 + 178), YToLU(ys + 65 + 7 + 46 + 7));
    dc.DrawRectangle(rect);
    rect.Left = XToLU(xs + 0 + 2);
    str1 = "Bemessung der Versickerungsmulde";
    dc.DrawText(str1, str1.Length, rect);
    // rechteck um die Angaben in Feld 2)
    rect.SetRect(XToLU(xs + 0), YToLU(ys + 65 + 7 + 53), XToLU(xs + 0 + 178), YToLU(ys + 65 + 7 + 53 + 121));
    dc.DrawRectangle(rect);

    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_NORMAL);
    sf.setUnderline(true);
    dc.SelFont = sf;
    // A line at y 140 closes the table header. The columns D, r_D(n) and V are each 22 wide, split
    // at x 22, 44 and 66, and the result text starts at x 68.
    dc.DrawLine(XToLU(xs + 0), YToLU(ys + 65 + 7 + 53 + 15), XToLU(xs + 0 + 178), YToLU(ys + 65 + 7 + 53 + 15));
    dc.DrawLine(XToLU(xs + 0 + 22), YToLU(ys + 65 + 7 + 53), XToLU(xs + 0 + 22), YToLU(ys + 65 + 7 + 53 + 121));
    dc.DrawLine(XToLU(xs + 0 + 22 + 22), YToLU(ys + 65 + 7 + 53), XToLU(xs + 0 + 22 + 22), YToLU(ys + 65 + 7 + 53 + 121));
    dc.DrawLine(XToLU(xs + 0 + 22 + 22 + 22), YToLU(ys + 65 + 7 + 53), XToLU(xs + 0 + 22 + 22 + 22), YToLU(ys + 65 + 7 + 53 + 121));
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 1), "erforderliches Speichervolumen");
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 22 + 1), "mittlere Einstauhöhe");
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 43 + 1), "rechnerische Entleerungszeit");
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 64 + 1), "Nachweis der Entleerungszeit für n=1/a");

    // Underline must be cleared before the bold values are drawn, since sf carries every earlier
    // setting into the next SelFont.
    sf.setUnderline(false);
    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_BOLD);
    dc.SelFont = sf;
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 1), "V = " + VsxSystem.FormatDblComma1repDecPnt(eltMulde.MuldenVol.ToString()) + " m³");
    // The mean depth is volume over As, so 7.56 / 100 = 0.0756 m. As is parsed from its text form
    // here.
    double z = eltMulde.MuldenVol / VsxSystem.ExStrtoDbl(eltMulde.Versickerungsflaeche.ToString());
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 22 + 7 + 1), "z = " + VsxSystem.FormatDblComma2repDecPnt(z.ToString()) + " m");
    // EntleerDauer is divided by 3600 to show hours, so 15120 becomes 4.2.
    double tE = eltMulde.EntleerDauer / 3600.0;
    dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 43 + 7 + 1), "t_E = " + VsxSystem.FormatDblComma2repDecPnt(tE.ToString()) + " h");
    if (eltMulde.FlagEntleerDauer_N1 == true)
    {
      double t_N1 = eltMulde.EntleerDauer_N1 / 3600.0;
      dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 64 + 7 + 1),
        "vorh. t_E = " + VsxSystem.FormatDblComma2repDecPnt(t_N1.ToString()) + " h < erf. t_E = 24 h");
      // The warning is drawn 5 units below the n = 1 line, and only when t_N1 exceeds 24; exactly
      // 24 passes.
      if (t_N1 > 24)
      {
        dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 64 + 7 + 5 + 1),
          "Achtung: Nachweis nicht erbracht!");
      }
    }
    else
    {
      // Without an n = 1 series the check cannot be shown, so this notice takes its place.
      dc.TextOut(XToLU(xs + 0 + 22 + 22 + 24), YToLU(ys + 65 + 7 + 53 + 15 + 6 + 7 + 64 + 7 + 1),
        "Nachweis der Entleerungszeit für n=1/a nicht möglich!");
    }
    sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_NORMAL);
    dc.SetTextAlign(VsxDevContext.TA_CENTER);
    dc.SelFont = sf;
    // The heading is centred at x 122, the middle of the span from 66 to 178 right of the table
    // columns. The column headings are centred at 11, 33 and 55.
    dc.TextOut(XToLU(xs + 22 + 22 + 22 + 56), YToLU(ys + 65 + 7 + 53 + 5), "Erforderliche Größe der Anlage");
    dc.TextOut(XToLU(xs + 11 + 0), YToLU(ys + 65 + 7 + 53 + 3), "D");
    dc.TextOut(XToLU(xs + 22 + 11), YToLU(ys + 65 + 7 + 53 + 3), "r_D(n)");
    dc.TextOut(XToLU(xs + 22 + 22 + 11), YToLU(ys + 65 + 7 + 53 + 3), "V");
    dc.TextOut(XToLU(xs + 11 + 0), YToLU(ys + 65 + 7 + 53 + 7), "[min]");
    dc.TextOut(XToLU(xs + 22 + 11), YToLU(ys + 65 + 7 + 53 + 7), "[l/(s·ha)]");
    dc.TextOut(XToLU(xs + 22 + 22 + 11), YToLU(ys + 65 + 7 + 53 + 7), "[m³]");
    VsxMuldeCalcForm fmmFull = eltMulde.getMuldeCalcForm();
    // curHeight is 142, so row i prints at ys + 143 + 5i, starting just below the header line at
    // 140. Row 20 would land at 243, still inside the box that ends at 246.
    int curHeight = 65 + 7 + 53 + 17;
    for (int i = 0; i < fmmFull.getNumVals(); ++i)
    {
      // Only the row at IdxMuldenVol, the largest volume, is printed bold. The font is reset right
      // after it so the following rows stay normal.
      if (i == eltMulde.IdxMuldenVol)
      {
        sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_BOLD);
        dc.SelFont = sf;
      }

      double dblRegendauer = fmmFull.getRegendauer(i);
      double dblRegenspende = fmmFull.getRegenspende(i);
      double dblMuldenVol = fmmFull.getMuldenVol(i);
      dc.TextOut(XToLU(xs + 11 + 0), YToLU(ys + curHeight + i * 5 + 1), dblRegendauer.ToString());
      dc.TextOut(XToLU(xs + 22 + 11), YToLU(ys + curHeight + i * 5 + 1), dblRegenspende.ToString("f1"));
      dc.TextOut(XToLU(xs + 22 + 22 + 11), YToLU(ys + curHeight + i * 5 + 1), dblMuldenVol.ToString("f1"));
      if (i == eltMulde.IdxMuldenVol)
      {
        sf.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_NORMAL);
        dc.SelFont = sf;

      }
    }
    // bitmap paste
    rect.SetRect(XToLU(xs + 0 + 101), YToLU(ys + 65 + 7 + 53 + 15 + 11), XToLU(xs + 0 + 101 + 54), YToLU(ys + 65 + 7 + 53 + 15 + 11 + 10));
    dc.DrawBitmap(rect, VersickerungsExpert.Properties.Resources.Frml_Mulde_V);

    rect.SetRect(XToLU(xs + 0 + 101), YToLU(ys + 65 + 7 + 53 + 15 + 42 - 1), XToLU(xs + 0 + 101 + 16), YToLU(ys + 65 + 7 + 53 + 15 + 42 + 7));
    dc.DrawBitmap(rect, VersickerungsExpert.Properties.Resources.Frml_Mulde_z);

    rect.SetRect(XToLU(xs + 0 + 101), YToLU(ys + 65 + 7 + 53 + 15 + 63), XToLU(xs + 0 + 101 + 16), YToLU(ys + 65 + 7 + 53 + 15 + 63 + 5));
    dc.DrawBitmap(rect, VersickerungsExpert.Properties.Resources.Frml_Mulde_tE);

    return true;
  }
}
