/*
 * Connects one basin element of the current sub-project to the text boxes and combo boxes of a
 * VsxVersickerungsBeckenPg page. The constructor fixes the sub-project and element once.
 * setDialogData fills the page from the element and the sub-project. getDialogData,
 * calErforderlVolumen and calResultVolumen write page text back into the element's string fields.
 * updateDialogResults reads only those stored strings, so the element must be written before
 * results are shown. Other methods reuse the element's string fields to compute volumes, drain
 * time and proof texts.
 */
using System.Collections.Generic;
using System.Windows;


namespace VersickerungsExpert {
  /// <summary>
  /// transfers the data of the actual basin element to and from the input page
  /// </summary>
  public class VsxBeckenInputDlg : VsxBaseInputDlg {
    /// <summary>
    /// Sub-project that was current at construction; updateDialogResults passes it to the proof
    /// calculations even if another sub-project has since become current.
    /// </summary>
    private VsxSubProject m_subProject;
    /// <summary>
    /// Stays null when the sub-project's work element is not a VsxBeckenElt; every method except
    /// the constructor and resetDlgResults reads it.
    /// </summary>
    private VsxBeckenElt m_eltBecken;

    public VsxSubProject SubProject {
      get { return m_subProject; }
    }

    public VsxBeckenElt EltBecken {
      get { return m_eltBecken; }
    }

    public VsxBeckenInputDlg() {
      VsxSubProject actSubProj = ((App)Application.Current).MainProject.getActualSubProject();
      m_subProject = actSubProj;
      // Runs before ActualWorkElt is read below, so the element picked up is whatever this call
      // leaves as the work element.
      m_subProject.setActWorkEltBecken();
      PrjBaseElt actWorkElt = actSubProj.ActualWorkElt;
      if (actWorkElt is VsxBeckenElt) {
        m_eltBecken = (VsxBeckenElt)actWorkElt;
      }
    }

    ~VsxBeckenInputDlg() {
    }

    /// <summary>
    /// Fills every input on the page from the element and sub-project, then recomputes the result
    /// volume and clears both proof boxes.
    /// </summary>
    public void setDialogData(VsxVersickerungsBeckenPg dlg) {
      App theApp = (App)Application.Current;
      double flaecheAu = theApp.MainProject.getActualSubProject().AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      // The area is turned into a string and passed with factor 0.0001; a null result shows as an
      // empty box instead of failing.
      string strFlaeche = VsxSystem.MultString(flaecheAu.ToString(), 0.0001);
      dlg.tbAngFlaeche.Text = strFlaeche ?? "";

      VsxRegenDatenKostra regenDaten = theApp.MainProject.getActualSubProject().RegenDatenKostra;
      dlg.tbNiederschlagStation.Text = regenDaten.Station.ToString();
      dlg.tbZuschlagFaktor.Text = m_eltBecken.getZuschlagsfaktor();
      dlg.tbVersickerungsrate.Text = m_eltBecken.SpezVersickLeist;

      dlg.cbxRegenFreqMulde.ItemsSource = regenDaten.getListHaeufigkeiten();
      // A return of -1 means the stored frequency is not in the list; the combo box then keeps its
      // current selection.
      int idxHaeuf = regenDaten.getIndexOfHaeufigkeit(m_eltBecken.getHaeufRegStat());
      if (idxHaeuf > -1) {
        dlg.cbxRegenFreqMulde.SelectedIndex = idxHaeuf;
      }

      dlg.tbErfVolumen.Text = m_eltBecken.ErfordlVol;

      // Editable so a value outside the prepared list can be typed; the list is built around the
      // element's current value, which is then selected.
      dlg.cbxKFWerteSohle.IsEditable = true;
      dlg.cbxKFWerteSohle.ItemsSource = prepareListKfWerte(m_eltBecken.getDurchlaessigkeitKF());
      dlg.cbxKFWerteSohle.SelectedItem = m_eltBecken.getDurchlaessigkeitKF();

      dlg.cbxKFWerteBoeschung.IsEditable = true;
      dlg.cbxKFWerteBoeschung.ItemsSource = prepareListKfWerte(m_eltBecken.BoeschungKF);
      dlg.cbxKFWerteBoeschung.SelectedItem = m_eltBecken.BoeschungKF;

      dlg.tbSohlbreite.Text = m_eltBecken.Sohlbreite;
      dlg.tbSohllaenge.Text = m_eltBecken.Sohllaenge;
      dlg.tbBeckentiefe.Text = m_eltBecken.Beckentiefe;
      dlg.tbNeigung.Text = m_eltBecken.Boeschungsneigung;

      // The boxes now hold the element's own values, so this writes them back unchanged and only
      // refreshes the result volume box.
      calResultVolumen(dlg);

      // The proof boxes stay read-only and empty here; only updateDialogResults fills them.
      dlg.rtbNachweisEntleerung.IsReadOnly = true;
      dlg.rtbNachweisVersickerungsrate.IsReadOnly = true;
      VsxSystem.clearTextRTB(dlg.rtbNachweisEntleerung);
      VsxSystem.clearTextRTB(dlg.rtbNachweisVersickerungsrate);
    } // end of method setDialogData

    /// <summary>
    /// Stores the surcharge factor, frequency and infiltration rate from the page, computes the
    /// required storage volume, and saves it rounded. The unrounded value is returned and the out
    /// duration is discarded.
    /// </summary>
    public double calErforderlVolumen(VsxVersickerungsBeckenPg dlg) {
      VsxSubProject actSubProj = ((App)Application.Current).MainProject.getActualSubProject();

      m_eltBecken.setZuschlagsfaktor(dlg.tbZuschlagFaktor.Text);
      // Read back through the element, so the calculation uses the value exactly as the element
      // holds it after its setter.
      double zuschlagsfaktor = m_eltBecken.getZuschlagsfaktorAsDbl();

      m_eltBecken.HaeufRegStat = dlg.cbxRegenFreqMulde.Text;
      string strHaeufigkeit = m_eltBecken.getHaeufRegStat();

      m_eltBecken.SpezVersickLeist = dlg.tbVersickerungsrate.Text;
      double spezVersickLeist = VsxSystem.ExStrtoDbl(m_eltBecken.SpezVersickLeist);

      double dauer = 0;
      double erfVolumen = VsxBeckenCalcForm.CalcErfSpeichVol(actSubProj, strHaeufigkeit, spezVersickLeist, zuschlagsfaktor, out dauer);
      // Two decimals in the current culture; 12.346 is stored as "12.35" with that culture's
      // decimal separator.
      m_eltBecken.ErfordlVol = string.Format("{0:f2}", erfVolumen);
      return erfVolumen;
    } // end of method calErforderlVolumen

    /// <summary>
    /// Empty boxes are skipped, so clearing a box keeps the element's previous value; the volume is
    /// then computed from the element, not from the page.
    /// </summary>
    public double calResultVolumen(VsxVersickerungsBeckenPg dlg) {
      if (dlg.tbSohlbreite.Text.Length > 0) {
        m_eltBecken.Sohlbreite = dlg.tbSohlbreite.Text;
      }
      if (dlg.tbSohllaenge.Text.Length > 0) {
        m_eltBecken.Sohllaenge = dlg.tbSohllaenge.Text;
      }
      if (dlg.tbBeckentiefe.Text.Length > 0) {
        m_eltBecken.Beckentiefe = dlg.tbBeckentiefe.Text;
      }
      if (dlg.tbNeigung.Text.Length > 0) {
        m_eltBecken.Boeschungsneigung = dlg.tbNeigung.Text;
      }

      double volumen = VsxBeckenCalcForm.CalVolGew(m_eltBecken);
      dlg.tbResVolumen.Text = string.Format("{0:f2}", volumen);
      return volumen;
    } // end of method calResultVolumen

    /// <summary>
    /// If MsgRestrictDemoVersion returns true, the page is reset from the element and nothing is
    /// saved. Otherwise all nine inputs are copied, empty strings included, unlike
    /// calResultVolumen. ErfordlVol is not touched.
    /// </summary>
    public void getDialogData(VsxVersickerungsBeckenPg dlg, bool bMsgDemo) {
      if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo)) {
        setDialogData(dlg);
        return;
      }

      m_eltBecken.setZuschlagsfaktor(dlg.tbZuschlagFaktor.Text);
      m_eltBecken.SpezVersickLeist = dlg.tbVersickerungsrate.Text;
      m_eltBecken.HaeufRegStat = dlg.cbxRegenFreqMulde.Text;
      m_eltBecken.DurchlaessigkeitKF = dlg.cbxKFWerteSohle.Text;
      m_eltBecken.BoeschungKF = dlg.cbxKFWerteBoeschung.Text;
      m_eltBecken.Sohlbreite = dlg.tbSohlbreite.Text;
      m_eltBecken.Sohllaenge = dlg.tbSohllaenge.Text;
      m_eltBecken.Beckentiefe = dlg.tbBeckentiefe.Text;
      m_eltBecken.Boeschungsneigung = dlg.tbNeigung.Text;
    } // end of method getDialogData

    public void updateDialogResults(VsxVersickerungsBeckenPg dlg) {
      // Labels show "--" first so no stale value remains if a later step throws.
      resetDlgResults(dlg);

      dlg.lbResultSpeichervolumen.Content = VsxSystem.FormatDblComma2(m_eltBecken.Volumen.ToString());

      double erfVolumen = VsxSystem.ExStrtoDbl(m_eltBecken.ErfordlVol);
      double sohlbreite = VsxSystem.ExStrtoDbl(m_eltBecken.Sohlbreite);
      double sohllaenge = VsxSystem.ExStrtoDbl(m_eltBecken.Sohllaenge);
      double kfSohle = VsxSystem.ExStrtoDbl(m_eltBecken.DurchlaessigkeitKF);
      double kfBoeschung = VsxSystem.ExStrtoDbl(m_eltBecken.BoeschungKF);
      double neigung = VsxSystem.ExStrtoDbl(m_eltBecken.Boeschungsneigung);
      double beckentiefe = VsxSystem.ExStrtoDbl(m_eltBecken.Beckentiefe);

      // The result is used as the water depth for the slope area below.
      double einstauhoehe = VsxBeckenCalcForm.ermittle_z(sohllaenge, sohlbreite, neigung, VsxBeckenCalcForm.CalVolGew(m_eltBecken), erfVolumen, beckentiefe);

      // Example: length 10, width 4, depth 1, slope 2, both kf 1e-5. Sohle gives 40*1e-5/2 = 2e-4.
      // The top is 14 by 8, so 112-40 = 72 and 72*1e-5/2 = 3.6e-4, giving a total of 5.6e-4 and a
      // mean of 3.8e-4. With volume 30, 30/3.8e-4/3600 ≈ 21.93.
      double versickSohle = sohllaenge * sohlbreite * kfSohle / 2;
      double laengeOben = sohllaenge + 2 * einstauhoehe * neigung;
      double breiteOben = sohlbreite + 2 * einstauhoehe * neigung;
      double versickGesamt = versickSohle + (laengeOben * breiteOben - sohllaenge * sohlbreite) * kfBoeschung / 2;
      double versickMittel = (versickSohle + versickGesamt) / 2;
      // With double arithmetic, a zero mean rate gives Infinity, or NaN when the volume is also
      // zero, not an exception.
      double entleerungsDauer = erfVolumen / versickMittel / 3600;
      dlg.lbResultEntleerungsDauer.Content = VsxSystem.FormatDblComma2repDecPnt(entleerungsDauer.ToString());

      double flaecheAu = ((App)Application.Current).MainProject.getActualSubProject().AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      double spezVersickLeist = VsxSystem.ExStrtoDbl(m_eltBecken.SpezVersickLeist);
      // Example: area 20000 and rate 150 give 20000/10000*150/1000 = 0.3.
      double gewVersickRate = flaecheAu / 10000 * spezVersickLeist / 1000;
      dlg.lbResultGewVersickerungsrate.Content = VsxSystem.FormatDblComma3repDecPnt(gewVersickRate.ToString());

      string strNachweis = "";
      string strZusatz = "";
      // The same rain series, found with argument 1, feeds both proofs below.
      VsxRegenreihe regenreihe = m_subProject.RegenDatenKostra.findRegStat(1);

      VsxBeckenDrawForm.calNachweisEntleerungsdauerN1(m_subProject, regenreihe, out strNachweis, out strZusatz);
      // A proof box is replaced only when text comes back; otherwise it keeps its old content. The
      // extra text is added on a new line only together with the main text.
      if (strNachweis.Length > 0) {
        VsxSystem.setTextRTB(dlg.rtbNachweisEntleerung, strNachweis);
        if (strZusatz.Length > 0) {
          VsxSystem.appendTextRTB(dlg.rtbNachweisEntleerung, "\n" + strZusatz);
        }
      }

      strNachweis = "";
      strZusatz = "";
      VsxBeckenDrawForm.calNachweisVersickerungsrate(m_subProject, regenreihe, out strNachweis, out strZusatz);
      if (strNachweis.Length > 0) {
        VsxSystem.setTextRTB(dlg.rtbNachweisVersickerungsrate, strNachweis);
        if (strZusatz.Length > 0) {
          VsxSystem.appendTextRTB(dlg.rtbNachweisVersickerungsrate, "\n" + strZusatz);
        }
      }
    } // end of method updateDialogResults

    /// <summary>
    /// Delegates to the element's calculation object to build grid rows from this element.
    /// </summary>
    public List<VsxElementGridRes> copyListBeckenRes() {
      return EltBecken.getBeckenCalcForm().copyListBeckenResForGrid(EltBecken);
    }

    /// <summary>
    /// "--" is the placeholder shown for results that are not yet computed.
    /// </summary>
    public void resetDlgResults(VsxVersickerungsBeckenPg dlg) {
      dlg.lbResultSpeichervolumen.Content = "--";
      dlg.lbResultEntleerungsDauer.Content = "--";
      dlg.lbResultGewVersickerungsrate.Content = "--";
    }

  } // end of class VsxBeckenInputDlg
} // end of namespace VersickerungsExpert
