/*
 * Prints the Mulden-Rigolen design form for the sub-project's current work element over three
 * pages. drawBemessung checks the element type and takes the start point from the paper layout. By
 * page number it draws nothing on page 1, the input table and Mulde sizing on page 2, and the
 * Rigole sizing and summary on page 3. Each drawing method re-reads m_MainProject, the device
 * context and the paper layout from the sub-project, builds its own font object, and places boxes
 * and text at fixed offsets from xs and ys passed through XToLU and YToLU. The two table methods
 * first set up a result series on the element's calc-form object and then read rows from it. The
 * public static helpers compute the Mulde footprint and the result strings without drawing;
 * drawZusammenfassung and drawBemessungRigole call some of them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VersickerungsExpert.Properties;

//
//======================================================================
public class VsxMuRiDrawForm : VsxBaseEltDrawForm
{
    //------------------------------------------------------------------
    public VsxMuRiDrawForm()
    {
    }
    //------------------------------------------------------------------
    ~VsxMuRiDrawForm() 
    {
    }
    //------------------------------------------------------------------
    public override int getNumOfPages()
    {
        // The count of 3 matches the three page branches in drawBemessung, where page 1 draws
        // nothing from this class; raising it without adding a branch there yields blank pages.
        return 3;
    }
    //------------------------------------------------------------------
    public override bool drawBemessung(VsxSubProject project)
    {
      // Each draw method sets the shared m_MainProject field again from the project it receives,
      // so the helpers read the right device context and layout whatever order they run in.
      m_MainProject = project.MainProject;
      string strMsgLead = "Ausgabe/Druck der Formulardaten für das Mulden-Rigolenelement: ";
      // This type check is the only guard for the casts to VsxMuRiElt in the helper methods. For
      // any other element type the method logs the message and returns false before any drawing
      // happens.
      if( project.ActualWorkElt is VsxMuRiElt )   { VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt; }
      else                                        { VsxSystem.logMsg(strMsgLead + "das gegebene Element ist kein Mulden-Rigolenelement!", 0); return false; }
      //
      VsxDevContext dc = m_MainProject.DevContext;
      // xs and ys are the page start point; every position in the helper methods is an offset
      // added to them before the XToLU or YToLU conversion.
      int xs = m_MainProject.PaperLayout.getStartPointX(dc);
      int ys = m_MainProject.PaperLayout.getStartPointY(dc);
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      // The page number chooses the sections. Page 1 and any number outside 1 to 3 draw nothing
      // here but still return true.
      int numOfPage = pl.getPageNumber();
      if (numOfPage == 1)
      {
      }
      else if (numOfPage == 2)
      {
        // Both sections share page 2 without overlapping: the input box ends at ys+155+DYLines and
        // the Mulde title box starts at ys+160+DYLines, leaving a gap of 5 units.
        drawInputData(project, xs, ys);
        drawBemessungMulde(project, xs, ys);
      }
      else if (numOfPage == 3)
      {
        // On page 3 the Rigole block covers ys+69 to ys+194 and the summary covers ys+199 to
        // ys+254, so the two calls can run in either order.
        drawBemessungRigole(project, xs, ys);
        drawZusammenfassung(project, xs, ys);
      }
      return true;
    }
    //------------------------------------------------------------------
    private bool drawInputData(VsxSubProject project, int xs, int ys)
    {
      m_MainProject = project.MainProject;
      VsxRegenDatenKostra regenData = project.RegenDatenKostra;
      // The unchecked cast relies on drawBemessung having already confirmed the element type.
      VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
      //
      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      int sizeFont = pl.FontSizeNormal; int sizeFontTitel = pl.FontSizeTitel;
      // dyLinesMore keeps the layout's line spacing, which sizes the parameter box, before dyLines
      // is replaced by the fixed row step bHeightCol1 of 5 units.
      int dyLines = pl.DYLines; int dyLinesMore = dyLines;
      //
      int bHeightCol1 = 5;
      //
      VsxSelFont selFont = new VsxSelFont();
      // The same selFont object is changed and then assigned to dc.SelFont again after every
      // SetFont or setUnderline; keep that pairing when adding font changes.
      selFont.Init();      
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      //
      //set Bax of Titel
      VsxRect rect = new VsxRect();
      // The title bar is 7 units tall, from ys+65 to ys+72, and the parameter box below starts
      // exactly at ys+72 so the two share an edge.
      rect.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
      dc.DrawRectangle(rect);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      // Moving only the left edge insets the title text by 2 units inside the rectangle that was
      // just used for the border.
      rect.Left = XToLU(xs + 2);
      string txt = "Eingangsdaten";
      dc.DrawText(txt, txt.Length, rect);
      //
      //set Box of Konstanten and Parameter
      rect.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 155 + dyLinesMore));
      dc.DrawRectangle(rect);
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      //write Input data of col1
      dyLines = bHeightCol1;
      // Rows now sit at ys+72+5·k+1; row 16, the last, lands at ys+153, inside the box bottom of
      // ys+155+DYLines for a non-negative DYLines.
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene undurchlässige Fläche");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines + 1), "Zuschlagsfaktor");
      // Rows 3 and 4 get no label in this column; they are filled only in the symbol, unit and
      // value columns with n_M and n_R.
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 2 + 1), "Niederschlagsbelastung");

      int idx = 0;
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;
      // With idx = 1 the Mulde heading lands on row 5 (4+1), and the area and kf rows land on rows
      // 6 and 7, the same rows the MulVorgeb branch writes as literal numbers.
      idx = 1;
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * (4 + idx) + 1), "Muldenparameter:");
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      // Both branches fill rows 6 and 7, so the Rigole rows from 9 on stay at fixed positions
      // whatever MulVorgeb is.
      if(eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 6 + 1), "Tiefe der Mulde");
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 7 + 1), "Volumen der Mulde");
      }
      else
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * (5 + idx) + 1), "mittlere Versickerungsfläche");
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * (6 + idx) + 1), "wassergesättigte Bodendurchlässigkeit");
      }

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;
      // Row 8 stays empty as a gap; the Rigole heading takes row 9 and its parameters rows 10 to
      // 16.
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 9 + 1), "Rigolenparameter:");
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      // Row 10 shows the height for Typ A and the length for Typ B; for any other Typ value row 10
      // stays empty in every column.
      if(eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)            dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 10 + 1), "Höhe der Rigole");
      else if(eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)       dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 10 + 1), "Länge der Rigole");

      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 11 + 1), "RinnenBreite der Rigole");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 12 + 1), "Speicherkoeffizient des Füllmaterials");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 13 + 1), "Innendurchmesser des Rohres");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 14 + 1), "Aussendurchmesser des Rohres");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 15 + 1), "mittlerer Drosselabfluss");
      dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + dyLines * 16 + 1), "wassergesättigte Bodendurchlässigkeit");
      //write Input data of col2
      int xDx = 115;
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + 1), "A_u");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines + 1), "f_z");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 2 + 1), "Station");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 3 + 1), "n_M");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 4 + 1), "n_R");

      if (eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 6 + 1), "t");
        dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 7 + 1), "V_M");
      }
      else
      {
        dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * (5+idx) + 1), "A_S,M");
        dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * (6+idx) + 1), "k_f,M");
      }

      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)        dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 10 + 1), "h_R");
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)   dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 10 + 1), "l_R");

      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 11 + 1), "b_R");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 12 + 1), "s_R");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 13 + 1), "d_i");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 14 + 1), "d_a");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 15 + 1), "Q_Dr");
      dc.TextOut(XToLU(xs + xDx + 2), YToLU(ys + 72 + dyLines * 16 + 1), "k_f,R");

      // Units are left-aligned at xs+157, just right of the value column.
      int xCol3 = 155;
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + 1), "m²");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines + 1), " ");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 3 + 1), "1/a");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 4 + 1), "1/a");

      if (eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 6 + 1), "m");
        dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 7 + 1), "m³");
      }
      else
      {
        dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * (5+idx) + 1), "m²");
        dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * (6+idx) + 1), "m/s");
      }

      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 10 + 1), "m");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 11 + 1), "m");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 12 + 1), " ");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 13 + 1), "m");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 14 + 1), "m");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 15 + 1), "l/s");
      dc.TextOut(XToLU(xs + xCol3 + 2), YToLU(ys + 72 + dyLines * 16 + 1), "m/s");

      // With TA_RIGHT set next, values end at xs+154, 3 units before the unit text at xs+157;
      // xCol4 lies left of xCol3 on purpose for that reason.
      int xCol4 = 152;
      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      // The area comes from the project's connected-area manager at print time rather than from
      // the element.
      double angFlaecheAu = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + 1), VsxSystem.FormatDblNoComma(angFlaecheAu.ToString()));
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.getZuschlagsfaktor()));
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 2 + 1), regenData.Station.ToString());
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 3 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.RHaeufMulStat));
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 4 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.RHaeufRigStat));

      if (eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 6 + 1), VsxSystem.FormatDblComma2repDecPnt(eltMuRi.TiefeMul));
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 7 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.MuldenVol.ToString()));
      }
      else
      {
        // AredMul and KfMul are printed as their stored strings without reformatting, while other
        // places in this class parse them with ExStrtoDbl.
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * (5+idx) + 1), eltMuRi.AredMul);
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * (6+idx) + 1), eltMuRi.KfMul);
      }

      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 10 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.HoeheRig));
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)   dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 10 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.Laenge));

      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 11 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.BreitRig));
      // PKiesRig is a string; it is parsed and reprinted with two decimals.
      double val = VsxSystem.ExStrtoDbl(eltMuRi.PKiesRig);
      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 12 + 1), VsxSystem.FormatDblComma2repDecPnt(val.ToString()));
      // Dividing by 1000 scales DurchmRig and RWStaerkeRig to the m shown in the unit column; the
      // outer diameter adds two walls, e.g. 300 and 20 give 0.3 + 2·0.02 = 0.34.
      val = VsxSystem.ExStrtoDbl(eltMuRi.DurchmRig) / 1000;
      double valDa = val + 2 * VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig)/1000;
      // Without a pipe the three pipe rows show dashes, and val and valDa are computed but not
      // printed.
      if (eltMuRi.MitRohr)
      {
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 13 + 1), VsxSystem.FormatDblComma2repDecPnt(val.ToString()));
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 14 + 1), VsxSystem.FormatDblComma2repDecPnt(valDa.ToString()));
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 15 + 1), VsxSystem.FormatDblComma1repDecPnt(eltMuRi.DrosselRig));
      }
      else
      {
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 13 + 1), "----");
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 14 + 1), "----");
        dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 15 + 1), "----");
      }

      dc.TextOut(XToLU(xs + xCol4 + 2), YToLU(ys + 72 + dyLines * 16 + 1), eltMuRi.KfRig);
      //
      return true;
    }
    //------------------------------------------------------------------
    private bool drawBemessungMuldeVorgeben(VsxSubProject project, int xs, int ys)
    {
      // The early returns in drawBemessungMulde mean this is only called when MulVorgeb is true;
      // with MulVorgeb false it draws nothing and returns false.
      m_MainProject = project.MainProject;
      //
      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
      int sizeFont = pl.FontSizeNormal;
      int sizeFontTitel = pl.FontSizeTitel;
      int dyLines = pl.DYLines;

      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      // Offset 170 plus DYLines puts the heading inside the 19-unit box, ys+167+DYLines to
      // ys+186+DYLines, that drawBemessungMulde draws around it.
      int deltaY = 170;

      if (eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + deltaY + dyLines), "Speichervolumen der Mulde (vorgegeben)");

        selFont.setUnderline(false);
        selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
        dc.SetTextAlign(VsxDevContext.TA_LEFT);
        dc.SelFont = selFont;

        // The volume line is set 7 units below the heading in bold; the heading itself uses the
        // title-size font chosen above.
        dc.TextOut(XToLU(xs + 2), YToLU(ys + deltaY + 7 + dyLines), "V_M = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.MuldenVol.ToString()) + " m³" );
        //
        selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
        // Restores normal weight so the caller's later text is not bold on the shared device
        // context.
        dc.SelFont = selFont;
      }
      else                        return false;
      return true;
    }
    //------------------------------------------------------------------
    private bool drawBemessungMulde(VsxSubProject project, int xs, int ys)
    {
      // Draws section 1 of the Mulde sizing: a title bar, a surrounding box whose height depends
      // on MulVorgeb, and then either the given volume or a table of rain duration, rain yield and
      // required volume with an explanation column and formula images.
      m_MainProject = project.MainProject;
      VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
      //
      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      int sizeFont = pl.FontSizeNormal;
      int sizeFontTitel = pl.FontSizeTitel;
      int dyLines = pl.DYLines;

      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      //first: Bemessung Mulde
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      //set Title of part
      VsxRect rect = new VsxRect();
      // The title bar spans ys+160+DYLines to ys+167+DYLines, directly above the data box, which
      // starts at ys+167+DYLines.
      rect.SetRect(XToLU(xs), YToLU(ys + 160 + dyLines), XToLU(xs + 178), YToLU(ys + 167 + dyLines));
      dc.DrawRectangle(rect);
      //load title
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      rect.Left = XToLU(xs + 2);
      string txt = "Bemessung des Mu-Ri-Elementes";
      dc.DrawText(txt, txt.Length, rect);

      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      txt = "1. Bemessung Mulde " ;
      // The right-aligned subtitle uses the rectangle's right edge minus 4 and its top, so it
      // shares a line with the left-aligned title.
      dc.TextOut(rect.Right - 4, rect.Top, txt);
      //

      //Rectangel surounding
      if (eltMuRi.MulVorgeb)        rect.SetRect(XToLU(xs), YToLU(ys + 167 + dyLines), XToLU(xs + 178), YToLU(ys + 186 + dyLines));
      else                          rect.SetRect(XToLU(xs), YToLU(ys + 167 + dyLines), XToLU(xs + 178), YToLU(ys + 254 + dyLines));
      // The box is 19 units tall when MulVorgeb is true because only two lines follow, and 87
      // units tall when the result table is drawn.
      dc.DrawRectangle(rect);

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      // Underlined normal text is used for the explanation label; the MulVorgeb branch builds its
      // own font object in drawBemessungMuldeVorgeben instead.
      selFont.setUnderline(true);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      dc.SelFont = selFont;
      //write data
      if (eltMuRi.MulVorgeb)
      {
        // Its boolean result is not checked; this method returns true on both paths.
        drawBemessungMuldeVorgeben(project, xs, ys);
      }
      else
      {
        // The horizontal line closes the column header. The three verticals at x 22, 44 and 66
        // bound the D, r_D(n) and V_M columns, and the explanation text starts at xs+68.
        dc.DrawLine(XToLU(xs), YToLU(ys + 182), XToLU(xs + 178), YToLU(ys + 182));
        dc.DrawLine(XToLU(xs + 22), YToLU(ys + 167 + dyLines), XToLU(xs + 22), YToLU(ys + 254 + dyLines));
        dc.DrawLine(XToLU(xs + 44), YToLU(ys + 167 + dyLines), XToLU(xs + 44), YToLU(ys + 254 + dyLines));
        dc.DrawLine(XToLU(xs + 66), YToLU(ys + 167 + dyLines), XToLU(xs + 66), YToLU(ys + 254 + dyLines));

        dc.TextOut(XToLU(xs + 68), YToLU(ys + 189 + dyLines), "erforderliches Speichervolumen der Mulde");

        selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
        selFont.setUnderline(false);
        dc.SetTextAlign(VsxDevContext.TA_LEFT);
        dc.SelFont = selFont;
        dc.TextOut(XToLU(xs + 68), YToLU(ys + 198 + dyLines), "V_M = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.MuldenVol.ToString()) + " m³");

        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {
          // For Typ B the depth in cm is V_M divided by the Mulde area times 100, e.g. 12 m³ / 40
          // m² · 100 = 30 cm. A zero area gives an infinite or NaN double instead of an exception.
          double muldenTiefe = eltMuRi.MuldenVol / VsxSystem.ExStrtoDbl(eltMuRi.AredMul) * 100d;
          dc.TextOut(XToLU(xs + 68), YToLU(ys + 198 + 15 + dyLines), "z_M = " + VsxSystem.FormatDblComma1repDecPnt(muldenTiefe.ToString()) + " cm");
        }

        selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
        selFont.setUnderline(false);
        dc.SetTextAlign(VsxDevContext.TA_CENTER);
        dc.SelFont = selFont;

        dc.TextOut(XToLU(xs + 122), YToLU(ys + 172 + dyLines), "Erforderliche Größe der Mulde");
        // Headers are centred at 11, 33 and 55, the midpoints of the column bands 0–22, 22–44 and
        // 44–66.
        dc.TextOut(XToLU(xs + 11), YToLU(ys + 168 + dyLines), "D");
        dc.TextOut(XToLU(xs + 33), YToLU(ys + 168 + dyLines), "r_D(n)");
        dc.TextOut(XToLU(xs + 55), YToLU(ys + 168 + dyLines), "V_M");
        dc.TextOut(XToLU(xs + 11), YToLU(ys + 172 + dyLines), "[min]");
        dc.TextOut(XToLU(xs + 33), YToLU(ys + 172 + dyLines), "[l/(s·ha)]");
        dc.TextOut(XToLU(xs + 55), YToLU(ys + 172 + dyLines), "[m³]");

        VsxMuRiCalcForm muRiFormMgr = eltMuRi.getMuRiCalcForm();
        // The setter runs before the loop that reads the row count and row values.
        // drawBemessungRigole calls a different setMuRiFormRes_ method on the same object before
        // its own table, so each table prepares the object first.
        muRiFormMgr.setMuRiFormRes_MulVol();

        // Row i is drawn at ys+185+4·i; with DYLines of 0, row 17 would fall at ys+253, the last
        // position inside the box bottom.
        int topRow = 184;
        for (int i = 0; i < muRiFormMgr.getMuRiFormResNumVals(); i++)
        {
          // MuldenVolMax is compared as a row index. Only the matching row is bold because weight
          // is reset after it, and an index outside the row range leaves every row normal.
          if (i == eltMuRi.MuldenVolMax)
          {
            selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
            dc.SelFont = selFont;
          }
          double regenDauer = muRiFormMgr.getRegendauer(i);
          double regenSpende = muRiFormMgr.getRegenspende(i);
          double calcResult = muRiFormMgr.getMuRiResult(i);
          // The duration uses default number formatting; the rain yield and volume are fixed to
          // one decimal.
          dc.TextOut(XToLU(xs + 11), YToLU(ys + topRow + (i * 4) + 1), regenDauer.ToString());
          dc.TextOut(XToLU(xs + 33), YToLU(ys + topRow + (i * 4) + 1), regenSpende.ToString("f1"));
          dc.TextOut(XToLU(xs + 55), YToLU(ys + topRow + (i * 4) + 1), calcResult.ToString("f1"));

          if (i == eltMuRi.MuldenVolMax)
          {
            selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
            dc.SelFont = selFont;
          }
        }

        // The volume formula image is drawn for Typ A and Typ B only; the depth formula image is
        // added for Typ B, matching the z_M line above.
        if ((eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge) || (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe))
        {
          rect.SetRect(XToLU(xs + 101), YToLU(ys + 199), XToLU(xs + 101 + 74), YToLU(ys + 199 + (12)));
          dc.DrawBitmap(rect, Resources.Frml_Mulde_V);
        }
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {
          rect.SetRect(XToLU(xs + 101), YToLU(ys + 217), XToLU(xs + 101 + 18), YToLU(ys + 217 + (6)));
          dc.DrawBitmap(rect, Resources.Frml_Muri_2_zM);
        }
      }
      return true;
    }
    //------------------------------------------------------------------
    private bool drawBemessungRigole(VsxSubProject project, int xs, int ys)
    {
      // Draws section 2 of the Rigole sizing: a title bar, a results table of duration, rain yield
      // and required length or height, the storage coefficient, the governing dimension, effective
      // volumes and a calculated emptying time, with formula images chosen by Typ.
      m_MainProject = project.MainProject;
      VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
      //
      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      int sizeFont = pl.FontSizeNormal;
      int sizeFontTitel = pl.FontSizeTitel;
      int dyLines = pl.DYLines;

      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      // second: Bemessung Rigole
      //set Title of part
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      VsxRect rect = new VsxRect();
      // The title bar spans ys+69 to ys+76 and the table box below spans ys+76 to ys+194.
      rect.SetRect(XToLU(xs), YToLU(ys + 69), XToLU(xs + 178), YToLU(ys + 76));
      dc.DrawRectangle(rect);
      //load title
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      rect.Left = XToLU(xs + 2);
      string txt = "Bemessung des Mu-Ri-Elementes";

      dc.DrawText(txt, txt.Length, rect);
      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      txt = "2. Bemessung Rigole ";
      dc.TextOut(rect.Right - 4, rect.Top, txt);

      rect.SetRect(XToLU(xs), YToLU(ys + 76), XToLU(xs + 178), YToLU(ys + 194));
      dc.DrawRectangle(rect);

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      selFont.setUnderline(true);
      dc.SelFont = selFont;

      // The header separator lies 15 units below the box top at ys+91; table rows start at ys+94.
      dc.DrawLine(XToLU(xs), YToLU(ys + 76 + 15), XToLU(xs + 178), YToLU(ys + 76 + 15));
      dc.DrawLine(XToLU(xs + 22), YToLU(ys + 76), XToLU(xs + 22), YToLU(ys + 194));
      dc.DrawLine(XToLU(xs + 44), YToLU(ys + 76), XToLU(xs + 44), YToLU(ys + 194));
      dc.DrawLine(XToLU(xs + 66), YToLU(ys + 76), XToLU(xs + 66), YToLU(ys + 194));

      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 96), "Gesamtspeicherkoeffizient");
      // For types other than A and B a generic label is written here, and later Typ-specific
      // values stay empty.
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)   dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 18), "erforderliche Rigolenlänge");
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)   dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 18), "erforderliche Rigolenhöhe");
      else                       dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 18), "erforderliche Rigolenabm");
      

      // Typ A shows the Rigole volume in the upper slot and the combined volume in the lower one;
      // Typ B swaps them, and the values written below follow the same swap.
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 46), "effektives Rigolenspeichervolumen");
        dc.TextOut(XToLU(xs + 68), YToLU(ys + 175), "effektives Mulden-Rigolenspeichervolumen");
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 46), "effektives Mulden-Rigolenspeichervolumen");
        dc.TextOut(XToLU(xs + 68), YToLU(ys + 175), "effektives Rigolenspeichervolumen");
      }
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 157), "rechnerische Entleerungszeit");

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
      selFont.setUnderline(false);
      dc.SelFont = selFont;

      string strBuf = VsxSystem.FormatDblComma2repDecPnt(eltMuRi.SpeicherKoeffRig.ToString());
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 7), "s = " + strBuf);

      // The shared static helper builds the string, so the l_R, h_R or h_R* text matches wherever
      // else it is used.
      strBuf = getRigHoeheLangeAsStr(eltMuRi);
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 18 + 7), strBuf);

      strBuf = "";
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)       strBuf = "V_R = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.VolRig.ToString()) + " m³";
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)  strBuf = "V_MR = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.MuRiVol.ToString()) + " m³";
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 96 + 46 + 7), strBuf);

      strBuf = "";
      double dblDrosselQ;

      // The limit is the pipe's outer diameter in the same scale as the input table, e.g. 300 and
      // 20 give 0.34.
      double rigHoeheGrenz = VsxSystem.ExStrtoDbl(eltMuRi.DurchmRig)/1000d + 2 * VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig)/1000d;
      
      // DrosselRig is shown in l/s, so dividing by 1000 gives m³/s to match kf in m/s times areas
      // in m². Without a pipe the throttle term is zero.
      if (eltMuRi.MitRohr)                        dblDrosselQ = VsxSystem.ExStrtoDbl(eltMuRi.DrosselRig) / 1000d;
      else                                        dblDrosselQ = 0.0;

      // MuRiVol minus MuldenVol is the volume left for the Rigole; Typ B uses it as the volume to
      // empty.
      double dblRigVolMul = eltMuRi.MuRiVol - eltMuRi.MuldenVol;
      double dblVolEffRig = eltMuRi.VolRig;
      double dblRigolenDL_kF = VsxSystem.ExStrtoDbl(eltMuRi.KfRig);
      double dblRigolenDL_BrRig = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
      double dblEntlZeitN = 0;

      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        double dblRigolenDL_hr = VsxSystem.ExStrtoDbl(eltMuRi.HoeheRig);
        // Emptying time is volume over (kf/2·(b + h/2)·l + Q) in seconds. Example: V 20 m³, kf
        // 1e-5, b 1, h 0.5, l 10, Q 0 gives 20 / 6.25e-5 = 320000 s, about 88.9 h after the
        // division below.
        dblEntlZeitN = (dblVolEffRig) / ((dblRigolenDL_kF / 2) * (dblRigolenDL_BrRig + dblRigolenDL_hr / 2) * eltMuRi.LaengeRig + dblDrosselQ);
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        double dblRigolenDL_br = VsxSystem.ExStrtoDbl(eltMuRi.Laenge);
        // Typ B takes the length from the string Laenge and the height from the numeric
        // RigolenHoehe, while Typ A takes the numeric LaengeRig and the string HoeheRig.
        dblEntlZeitN = (dblRigVolMul) / ((dblRigolenDL_kF / 2) * (dblRigolenDL_BrRig + eltMuRi.RigolenHoehe / 2) * dblRigolenDL_br + dblDrosselQ);
      }
      // Converts seconds to hours; for any other Typ the value stays 0 and prints as 0 h.
      dblEntlZeitN = dblEntlZeitN / 3600;

      strBuf = "t_E = " + VsxSystem.FormatDblComma2repDecPnt(dblEntlZeitN.ToString()) + " h";
      dc.TextOut(XToLU(xs + 68), YToLU(ys + 157 + 7), strBuf);
      
      //Effektives Mulden-Rigolenspeichervolumen
      strBuf = "";
      // Typ A adds the two volumes; Typ B subtracts, giving the same value as dblRigVolMul above.
      double dblEffMR = 0;
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        dblEffMR = eltMuRi.MuldenVol + eltMuRi.VolRig;
        strBuf = "V_MR = V_M + V_R = " + VsxSystem.FormatDblComma1repDecPnt(dblEffMR.ToString()) + " m³";
      }
      else if(eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        dblEffMR = eltMuRi.MuRiVol - eltMuRi.MuldenVol;
        strBuf = "V_R = V_MR - V_M = " + VsxSystem.FormatDblComma1repDecPnt(dblEffMR.ToString()) + " m³";
      }

      dc.TextOut(XToLU(xs + 68), YToLU(ys + 175 + 7), strBuf);

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      // The footnote appears for Typ B with a pipe when the height equals the pipe outer diameter
      // within 0.001, the same test that makes the helper print h_R*.
      if(eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe && System.Math.Abs(eltMuRi.RigolenHoehe - rigHoeheGrenz) < 0.001 && eltMuRi.MitRohr)
      {
        dc.TextOut(XToLU(xs + 72), YToLU(ys + 130), "*)");
        //
        dc.TextOut(XToLU(xs + 76), YToLU(ys + 130), "Rigolenhöhe konstruktiv bedingt,");
        dc.TextOut(XToLU(xs + 76), YToLU(ys + 130 + 4), "Rohrdurchmesser zu groß dimensioniert");

      }


      //write the d, r_T, Volumen columns
      dc.SetTextAlign(VsxDevContext.TA_CENTER);
      dc.TextOut(XToLU(xs + 11), YToLU(ys + 79), "D");
      dc.TextOut(XToLU(xs + 33), YToLU(ys + 79), "r_D(n)");
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)       dc.TextOut(XToLU(xs + 55), YToLU(ys + 79), "l_R");
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)  dc.TextOut(XToLU(xs + 55), YToLU(ys + 79), "h_R");

      dc.TextOut(XToLU(xs + 11), YToLU(ys + 83), "[min]");
      dc.TextOut(XToLU(xs + 33), YToLU(ys + 83), "[l/(s·ha)]");
      dc.TextOut(XToLU(xs + 55), YToLU(ys + 83), "[m]");

      //write heading
      dc.TextOut(XToLU(xs + 123), YToLU(ys + 81), "Erforderliche Größe der Anlage");
      // The calc-form object is shared with the Mulde table, so one of the setters below must run
      // before the rows are read; for other types neither runs.
      VsxMuRiCalcForm muRiFormMgr = eltMuRi.getMuRiCalcForm();
      {
        if(eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)       muRiFormMgr.setMuRiFormRes_RigLaenge();
        else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe) muRiFormMgr.setMuRiFormRes_RigHoehe();

        int topRow = 93;
        for (int i = 0; i < muRiFormMgr.getMuRiFormResNumVals(); i++)
        {
          // The governing row is bold: IdxLMaxRig for Typ 1, IdxRigolenHoeheMax for Typ 2.
          if ((eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge && i == eltMuRi.IdxLMaxRig) ||
              (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe && i == eltMuRi.IdxRigolenHoeheMax))
          {
            // Bold marks the governing row, and weight is reset after the row, so at most one row
            // is bold.
            selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
            dc.SelFont = selFont;
          }
          double regenDauer = muRiFormMgr.getRegendauer(i);
          double regenSpende = muRiFormMgr.getRegenspende(i);
          double calcResult = muRiFormMgr.getMuRiResult(i);
          dc.TextOut(XToLU(xs + 11),  YToLU(ys + topRow + (i * 4) + 1), regenDauer.ToString());
          dc.TextOut(XToLU(xs + 33),  YToLU(ys + topRow + (i * 4) + 1), regenSpende.ToString("f1"));
          dc.TextOut(XToLU(xs + 55),  YToLU(ys + topRow + (i * 4) + 1), calcResult.ToString("f1"));

          if ((eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge && i == eltMuRi.IdxLMaxRig) ||
              (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe && i == eltMuRi.IdxRigolenHoeheMax))
          {
            selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
            dc.SelFont = selFont;
          }
        }
      }

      // Typ B gets the same storage-coefficient and emptying-time images but no length formula
      // image.
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        rect.SetRect(XToLU(xs + 110), YToLU(ys + 96 + 2), XToLU(xs +110+ 58), YToLU(ys + 96 + 2 + (12)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_sRR);

        rect.SetRect(XToLU(xs + 100), YToLU(ys + 96 + 22), XToLU(xs +100+ 72), YToLU(ys + 96 + 22 + (20)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_lR);
        
        rect.SetRect(XToLU(xs+121), YToLU(ys + 96 + 64), XToLU(xs +121+ 50), YToLU(ys + 96 + 64 + (15)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_tE);
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        rect.SetRect(XToLU(xs + 110), YToLU(ys + 96 + 2), XToLU(xs + 110 + 58), YToLU(ys + 96 + 2 + (12)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_sRR);

        rect.SetRect(XToLU(xs + 121), YToLU(ys + 96 + 64), XToLU(xs + 121 + 50), YToLU(ys + 96 + 64 + (15)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_tE);
      }

      return true;
    }

    public static string getRigHoeheLangeAsStr(VsxMuRiElt eltMuRi)
    {
      // Returns "l_R = …" for Typ A and "h_R = …" for Typ B, with a star when a pipe is used and
      // the height matches the pipe outer diameter within 0.001. Example: 300 and 20 give a limit
      // of 0.34, so a height of 0.3405 prints "h_R* = ". Other types get an empty string.
      var rigHoeheGrenz = VsxSystem.ExStrtoDbl(eltMuRi.DurchmRig) / 1000d + 2 * VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig) / 1000d;
      string strBuf = "";
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        strBuf = "l_R = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.LaengeRig.ToString()) + " m";
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        if(System.Math.Abs(eltMuRi.RigolenHoehe - rigHoeheGrenz) < 0.001 && eltMuRi.MitRohr)
        {
          strBuf = "h_R* = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.RigolenHoehe.ToString()) + " m";
        }
        else
        {
          strBuf = "h_R = " + VsxSystem.FormatDblComma1repDecPnt(eltMuRi.RigolenHoehe.ToString()) + " m";
        }
      }
      return strBuf;
    }
    //------------------------------------------------------------------
    private bool drawZusammenfassung(VsxSubProject project, int xs, int ys)
    {
      // Draws section 3: a title bar and a box with the Mulde footprint from calNeubemessMuldeTypA
      // for Typ A or a formula image for Typ B, the area check, and, when MulVorgeb is false, the
      // emptying-time check for n=1/a against 24 h.
      m_MainProject = project.MainProject;
      VsxMuRiElt eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
      //
      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout pl = m_MainProject.PaperLayout;
      int sizeFont = pl.FontSizeNormal;
      int sizeFontTitel = pl.FontSizeTitel;
      int dyLines = pl.DYLines;

      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      VsxRect rect = new VsxRect();
      // The title bar spans ys+199 to ys+206 and the body box spans ys+206 to ys+254, the bottom
      // used by the page-2 boxes as well.
      rect.SetRect(XToLU(xs), YToLU(ys + 199), XToLU(xs + 178), YToLU(ys + 206));
      dc.DrawRectangle(rect);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      rect.Left = XToLU(xs + 2);
      
      string txt;

      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      // Only the right-aligned subtitle is written; for types other than A and B the title bar
      // stays empty.
      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        txt = "3. Festlegung Muldenabmessungen ";
        dc.TextOut(rect.Right - 4, rect.Top, txt);
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        txt = "3. Nachweis / Erläuterung ";
        dc.TextOut(rect.Right - 4, rect.Top, txt);
      }


      rect.SetRect(XToLU(xs), YToLU(ys + 206), XToLU(xs + 178), YToLU(ys + 254));
      dc.DrawRectangle(rect);

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_NORMAL);
      selFont.setUnderline(true);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      dc.SelFont = selFont;

      // deltaYr moves the second Typ A label row 15 units down, and dyLines2 places the Typ B note
      // at ys+231 and the n=1/a check at ys+244.
      int deltaYr = 15;
      int dyLines2 = 13;

      if (!eltMuRi.MulVorgeb)
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 218 + dyLines2 * 2), "Nachweis der Entleerungszeit für n=1/a:");
      }

      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 213), "Muldenbreite");
        dc.TextOut(XToLU(xs + 32), YToLU(ys + 213), "Muldenlänge");
        dc.TextOut(XToLU(xs + 62), YToLU(ys + 213), "erforderliche Muldentiefe");

        dc.TextOut(XToLU(xs + 2), YToLU(ys + 213 + deltaYr), "Überprüfung der Muldenfläche:");
        if (!eltMuRi.MulVorgeb)
        {
          dc.TextOut(XToLU(xs + 2), YToLU(ys + 222 + deltaYr), "rechnerische Entleerungszeit:");
        }

        selFont.setUnderline(false);
        dc.SelFont = selFont;
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        selFont.setUnderline(false);
        dc.SelFont = selFont;
        string strBuf0 =
          "Für jedes Wertepaar rD(n) wird hR schrittweise verändert bis die folgende Beziehung erfüllt ist:";
        rect.SetRect(XToLU(xs + 2), YToLU(ys + 207), XToLU(xs + 2 + 171), YToLU(ys + 207 + (20)));
        dc.DrawText(strBuf0, strBuf0.Length, rect);

        dc.TextOut(XToLU(xs + 2), YToLU(ys + 218 + dyLines2), "Maßgeblich ist die sich maximal ergebende Rigolenhöhe hR.");
      }

      double b_mAlt, l_mAlt, z_mAlt, vor_Asm;
      // The footprint is computed for every Typ, but only Typ A prints it and uses it in the area
      // check.
      calNeubemessMuldeTypA(eltMuRi, out b_mAlt, out l_mAlt, out z_mAlt, out vor_Asm);

      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFont, VsxSelFont.FW_BOLD);
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      dc.SelFont = selFont;

      if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
      {
        dc.TextOut(XToLU(xs + 2), YToLU(ys + 213 + 7), "b_M = " + VsxSystem.FormatDblComma1repDecPnt(b_mAlt.ToString()) + " m");
        dc.TextOut(XToLU(xs + 32), YToLU(ys + 213 + 7), "l_M = " + VsxSystem.FormatDblComma1repDecPnt(l_mAlt.ToString()) + " m");
        dc.TextOut(XToLU(xs + 62), YToLU(ys + 213 + 7), "z_M = " + VsxSystem.FormatDblComma2repDecPnt(z_mAlt.ToString()) + " m");
      }
      else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
      {
        rect.SetRect(XToLU(xs + 10), YToLU(ys + 210), XToLU(xs + 10 + 128), YToLU(ys + 210 + (19)));
        dc.DrawBitmap(rect, Resources.Frml_Muri_2_RDN_HR);
      }

      if (!eltMuRi.MulVorgeb)
      {
        double dblAredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          // The text always contains the "<" comparison; the warning line beneath is what reports
          // when vor_Asm exceeds the stored area.
          string strBuf = "vorh. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(vor_Asm.ToString()) + " m² < gew. A_S,M = " +
                          VsxSystem.FormatDblComma1repDecPnt(dblAredMul.ToString()) + " m²";
          dc.TextOut(XToLU(xs + 66), YToLU(ys + 213 + deltaYr), strBuf);


          if (vor_Asm > dblAredMul)
          {
            dc.TextOut(XToLU(xs + 66), YToLU(ys + 213 + deltaYr + 4), "Achtung: Nachweis nicht erbracht!");
          }

          double kf_U = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
          // A kf of almost zero is replaced by 0.00001 before dividing. Example: depth 0.3 m with
          // kf 1e-5 gives 2·0.3/1e-5 = 60000 s, 16.7 h.
          if (System.Math.Abs(kf_U) < 0.000000000000001)
          {
            kf_U = 0.00001;
          }
          double tE = 2d * z_mAlt / kf_U / 3600;
          strBuf = "t_E = " + VsxSystem.FormatDblComma1repDecPnt(tE.ToString()) + " h";
          dc.TextOut(XToLU(xs + 66), YToLU(ys + 222 + deltaYr), strBuf);
        }
        else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {

        }
      }
      else
      {
        // With MulVorgeb true only the area check is printed for Typ A, with no emptying time.
        double dblAredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          string strBuf = "vorh. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(vor_Asm.ToString()) + " m² < gew. A_S,M = " +
                          VsxSystem.FormatDblComma1repDecPnt(dblAredMul.ToString()) + " m²";
          dc.TextOut(XToLU(xs + 66), YToLU(ys + 213 + deltaYr), strBuf);


          if (vor_Asm > dblAredMul)
          {
            dc.TextOut(XToLU(xs + 66), YToLU(ys + 213 + deltaYr + 4), "Achtung: Nachweis nicht erbracht!");
          }
        }
      }

      if (!eltMuRi.MulVorgeb)
      {
        double zM = 0; //Tiefe
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          // The n=1/a depth divides MuldenVol_N1 by the footprint; the guards keep zM at 0 when
          // the width, length or area is not positive.
          if ((b_mAlt > 1E-15) && (l_mAlt > 1E-15))
            zM = eltMuRi.MuldenVol_N1 / (b_mAlt * l_mAlt);
        }
        else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {
          if (VsxSystem.ExStrtoDbl(eltMuRi.AredMul) > 1E-15)
            zM = eltMuRi.MuldenVol_N1 / VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        }

        // Example: MuldenVol_N1 6 m³ over 20 m² gives zM 0.3 m; with KfMul 2e-5 that is 30000 s,
        // 8.3 h, under the 24 h limit.
        double tE = 2d * zM / VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
        string strBuf = "";
        // A non-positive n=1/a volume prints the "not possible" message instead of a time; the 24
        // h warning below is tested separately either way.
        if (eltMuRi.MuldenVol_N1 > 0)
        {
          double dblbuf = tE / 3600d;
          strBuf = "vorh. t_E = " + VsxSystem.FormatDblComma1repDecPnt(dblbuf.ToString()) + " h < erf. t_E = 24 h";
        }
        else
        {
          strBuf = "Nachweis der Entleerungszeit für n=1/a nicht möglich!";
        }
        dc.TextOut(XToLU(xs + 66), YToLU(ys + 218 + dyLines2*2), strBuf);
        if (tE / 3600 > 24) dc.TextOut(XToLU(xs + 66), YToLU(ys + 218 + dyLines2*2 + 4), "Achtung: Nachweis nicht erbracht!");
      }

      // Leaves the title-size normal font selected on the device context when the method returns.
      selFont.SetFont(VsxSelFont.FN_ARIAL, sizeFontTitel, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;

      return true;
    }
    //------------------------------------------------------------------
    public static void calNeubemessMuldeTypA(VsxMuRiElt eltMuRi, out double dblBreiteMuldNeu,
      out double dblLaengeMuldNeu, out double dblTiefeMuldNeu, out double dblVor_Asm)
    {
      // The Mulde footprint takes its width from BreitRig and its length from LaengeRig, the
      // Rigole values. Depth is MuldenVol over that area when the area is not near zero, e.g. 2 m
      // · 15 m = 30 m², 9 m³ gives 0.3 m; otherwise depth stays 0.
      double dblBreiteMuldNeu_l = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
      //
      double dblLaengeMuldNeu_l = eltMuRi.LaengeRig;
      //
      double dblTiefeMuldNeu_l = 0.0;
      double vor_Asm_l = dblLaengeMuldNeu_l * dblBreiteMuldNeu_l;
      if (System.Math.Abs(vor_Asm_l) > 0.0000000001)
      {
        dblTiefeMuldNeu_l = (eltMuRi.MuldenVol / vor_Asm_l);
      }
      //
      dblBreiteMuldNeu = dblBreiteMuldNeu_l;
      dblLaengeMuldNeu = dblLaengeMuldNeu_l;
      dblTiefeMuldNeu = dblTiefeMuldNeu_l;
      dblVor_Asm = vor_Asm_l;
    }
    //------------------------------------------------------------------
    public static void processMuldenparameter(VsxMuRiElt eltMuRi, double dblVor_Asm, double dblTiefeMuldNeu, out string strBuf1, out string strBuf1err, out string strBuf2)
    {
      // Builds the same area-check and emptying-time texts that drawZusammenfassung prints,
      // without drawing; all three outputs stay empty for Typ B and other types, and strBuf2 also
      // stays empty when MulVorgeb is true.
      strBuf1 = "";
      strBuf1err = "";
      strBuf2 = "";
      //
      double dblAredMul, kf_U, tE;
      if (!eltMuRi.MulVorgeb)
      {
        dblAredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          strBuf1 = "vorh. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(dblVor_Asm.ToString()) + " m² < gew. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(dblAredMul.ToString()) + " m²";

          if (dblVor_Asm > dblAredMul)
            strBuf1err = "Achtung: Nachweis nicht erbracht!";
          kf_U = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
          if (System.Math.Abs(kf_U) < 0.000000000000001)
          {
            kf_U = 0.00001;
          }
          // The emptying time uses the depth passed in, normally the one returned by
          // calNeubemessMuldeTypA, with the same kf substitution as the drawn summary.
          tE = 2d * dblTiefeMuldNeu / kf_U / 3600;
          strBuf2 = "t_E = " + VsxSystem.FormatDblComma1repDecPnt(tE.ToString()) + " h";
        }
        else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {
        }
      }
      else
      {
        dblAredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          strBuf1 = "vorh. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(dblVor_Asm.ToString()) + " m² < gew. A_S,M = " + VsxSystem.FormatDblComma1repDecPnt(dblAredMul.ToString()) + " m²";
          if (dblVor_Asm > dblAredMul)
            strBuf1err = "Achtung: Nachweis nicht erbracht!";
        }
      }
    }
    //------------------------------------------------------------------
    public static void processNachweisEntleerzeitN1(VsxMuRiElt eltMuRi, out string strBuf1, out string strBuf2)
    {
      // Builds the n=1/a emptying-time texts that drawZusammenfassung prints; both stay empty when
      // MulVorgeb is true.
      strBuf1 = "";
      strBuf2 = "";

      // The Mulde footprint is taken from the Rigole width and length, matching
      // calNeubemessMuldeTypA.
      double dblBreiteMuldNeu_l = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
      double dblLaengeMuldNeu_l = eltMuRi.LaengeRig;
      //
      if (!eltMuRi.MulVorgeb)
      {
        double zM = 0;
        if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
          if ((dblBreiteMuldNeu_l > 1E-15) && (dblLaengeMuldNeu_l > 1E-15))
            zM = eltMuRi.MuldenVol_N1 / (dblBreiteMuldNeu_l * dblLaengeMuldNeu_l);
        }
        else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
        {
          if (VsxSystem.ExStrtoDbl(eltMuRi.AredMul) > 1E-15)
            zM = eltMuRi.MuldenVol_N1 / VsxSystem.ExStrtoDbl(eltMuRi.AredMul);
        }

        double tE = 2d * zM / VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
        if (eltMuRi.MuldenVol_N1 > 0)
        {
          double dblbuf = tE / 3600d;
          strBuf1 = "vorh. t_E = " + VsxSystem.FormatDblComma1repDecPnt(dblbuf.ToString()) + " h < erf. t_E = 24 h";
        }
        else
          strBuf1 = "Nachweis der Entleerungszeit für n=1/a nicht möglich!";
        // strBuf2 gets the warning only when the time exceeds 24 h; it is tested even when strBuf1
        // holds the "not possible" message.
        if (tE / 3600 > 24) strBuf2 = "Achtung: Nachweis nicht erbracht!";
      }
    }
}
