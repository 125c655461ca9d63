/*
 * For each duration in the rain series of the chosen frequency, computes the infiltration surface
 * area needed for the connected impervious area and keeps the rows for grid display and printing.
 * processCalc rebuilds the list and stores the area and series index for the design duration in
 * the current surface element. The index getters and copyListFlaecheResForGrid read the list
 * afterwards, so they reflect only the last run.
 */
using System;
using System.Collections.Generic;

namespace VersickerungsExpert {
  public class VsxFlaecheCalcForm : VsxBaseEltCalcForm {
    private List<VsxFlaecheFormRes> m_listFlaecheFormRes = new List<VsxFlaecheFormRes>();

    public VsxFlaecheCalcForm() {
    }

    ~VsxFlaecheCalcForm() {
    }

    /// <summary>
    /// Indexes must be below getNumVals, otherwise the list throws ArgumentOutOfRangeException.
    /// </summary>
    public int getNumVals() { return m_listFlaecheFormRes.Count; }
    public double getRegendauer(int idx) { return m_listFlaecheFormRes[idx].RegenDauer; }
    public double getRegenspende(int idx) { return m_listFlaecheFormRes[idx].RegenSpende; }
    public double getErfordFlaecheAs(int idx) { return m_listFlaecheFormRes[idx].ErfordFlaecheAs; }

    /// <summary>
    /// Formats the duration with no decimals, the intensity with one and the area with two; for
    /// example, an area of 12.345 becomes 12.35.
    /// </summary>
    public List<VsxElementGridRes> copyListFlaecheResForGrid(VsxFlaecheElt elt) {
      List<VsxElementGridRes> retList = new List<VsxElementGridRes>();

      foreach (VsxFlaecheFormRes res in m_listFlaecheFormRes) {
        VsxElementGridRes gridRes = new VsxElementGridRes(
                          String.Format("{0:f0}", res.RegenDauer),
                          String.Format("{0:f1}", res.RegenSpende),
                          String.Format("{0:f2}", res.ErfordFlaecheAs));
        retList.Add(gridRes);
      }

      return retList;
    }

    //Class definitions
    public class VsxFlaecheFormRes {
      private double dblRegenDauer;
      private double dblRegenSpende;
      private double dblErfordFlaecheAs;

      public VsxFlaecheFormRes(double rd, double rs, double fas) {
        dblRegenDauer = rd;
        dblRegenSpende = rs;
        dblErfordFlaecheAs = fas;
      }

      public double RegenDauer { get { return dblRegenDauer; } set { dblRegenDauer = value; } }
      public double RegenSpende { get { return dblRegenSpende; } set { dblRegenSpende = value; } }
      public double ErfordFlaecheAs { get { return dblErfordFlaecheAs; } set { dblErfordFlaecheAs = value; } }
    }

    /// <summary>
    /// Returns false with a log entry when the element is not a surface element or the frequency
    /// has no series. It also returns false, with a message box, when the design duration matched
    /// no stored row or its area is negative.
    /// </summary>
    public override bool processCalc(VsxSubProject project, int mode = 0) {
      VsxRegenDatenKostra regenkostra = project.RegenDatenKostra;
      String strLog = "Berechnung der Fomulardaten für die Flächenversickerung: ";

      VsxFlaecheElt flaecheElt = null;
      if (project.ActualWorkElt is VsxFlaecheElt) {
        flaecheElt = (VsxFlaecheElt)project.ActualWorkElt;
      }
      else {
        VsxSystem.logMsg(strLog + "das gegebene Element ist kein Versickerungselement!", 0);
        return false;
      }

      //Formeldaten holen
      double dblAngeschlFlaechenAus = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      double dblDurchlbeiwertKF = VsxSystem.ExStrtoDbl(flaecheElt.DurchlaessigkeitKF);
      double dblRegendauer = VsxSystem.ExStrtoDbl(flaecheElt.DauerBemRegenT);

      VsxRegenreihe regstat = regenkostra.findRegStat(flaecheElt.HaeufRegStat.ToString());

      if (regstat == null) {
        VsxSystem.logMsg(strLog + "Die Häufigkeit: <" + flaecheElt.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
        return false;
      }

      //Ergebnisdaten loeschen
      flaecheElt.FlaechenVers = -1.0E-4;
      flaecheElt.IdxAsMax = -1;

      //Ich berechne alle Regendauern der Regenreihe
      int count = regstat.getNumVals();
      double vals;
      m_listFlaecheFormRes.Clear();

      for (int iReg = 0; iReg < count; iReg++) {
        double dblRegDauer = VsxSystem.ExStrtoDbl(regstat.getRegendauerAt(iReg));
        double dblRegSpende = VsxSystem.ExStrtoDbl(regstat.getRegenspendeAt(iReg));

        // Rows with near-zero intensity are logged and left out of the list, so list positions can
        // differ from series positions.
        if (Math.Abs(dblRegSpende) < 1.0E-5) {
          VsxSystem.logMsg(strLog + "Regenspende Nr: " + (iReg + 1).ToString() + " der Regenstatistik = 0 !", 0);
        }
        else {
          // Example: A_u 1000, k_f 1e-4 and r 100 give 1e7·1e-4/200 = 5, minus 1 is 4, so the area
          // is 250. With k_f 1e-5 the ratio is 0.5 and the result is −2000. A ratio of exactly 1
          // divides by zero and gives infinity.
          vals = dblAngeschlFlaechenAus / (1.0E+7 * dblDurchlbeiwertKF / (2.0 * dblRegSpende) - 1.0);
          // The unclamped value is stored for the design duration, so the negative check below can
          // see it; only the list copy is clamped to 0. With duplicate durations, the last match
          // wins.
          if (Math.Abs(dblRegendauer - dblRegDauer) < 1.0E-5) {
            flaecheElt.IdxAsMax = iReg;
            flaecheElt.FlaechenVers = vals;
          }
          if (vals < 0.0) { vals = 0.0; }
          m_listFlaecheFormRes.Add(new VsxFlaecheFormRes(dblRegDauer, dblRegSpende, vals));
        }
      }

      if ((flaecheElt.FlaechenVers < 0.0) && (flaecheElt.IdxAsMax < 0)) {
        String str = "Die Regendauer " + flaecheElt.DauerBemRegenT + " min wurde nicht in der Tabelle gefunden!\n" +
                     " Die Flächenversickerung ist nicht möglich!";
        VsxSystem.logMsg(strLog + str, 0);
        VsxSystem.MsgBox(str, 0);

        return false;
      }
      else if (flaecheElt.FlaechenVers < 0.0) {
        String str = "Die Flächenversickerung ist nicht möglich!";

        VsxSystem.logMsg(strLog + str, 0);
        VsxSystem.MsgBox(str, 0);
        return false;
      }
      return true;
    }
    //end of class VsxFlaecheCalcForm
  }
}
