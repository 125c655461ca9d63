/*
 * Sizes the current VsxMuldeElt by scanning one series of RegenDauer/RegenSpende pairs. For each
 * pair it computes the required volume and its emptying time, keeps the largest volume and writes
 * that result onto the element. When filling is on, it also keeps one row per pair, for grid
 * display and for indexed reads by the draw form. processCalc runs the chosen frequency first with
 * filling, then the n = 1 series without filling, and uses the second pass only for its emptying
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class VsxMuldeCalcForm : VsxBaseEltCalcForm
{
  public VsxMuldeCalcForm()
  {
  }

  ~VsxMuldeCalcForm()
  {
  }

  /// <summary>
  /// Holds the rows of the last filling scan, in series order. The list is cleared when each
  /// filling scan starts and is handed out by reference through ListMuldeFormRes.
  /// </summary>
  private List<VsxMuldeFormRes> m_listMuldeFormRes = new List<VsxMuldeFormRes>();
  public class VsxMuldeFormRes
  {
    private double m_dblRegenDauer;
    private double m_dblRegenSpende;
    private double m_dblMuldenVol;

    public VsxMuldeFormRes(double rd, double rs, double mv)
    {
      m_dblRegenDauer = rd;
      m_dblRegenSpende = rs;
      m_dblMuldenVol = mv;
    }

    public double RegenDauer
    {
      get
      {
        return m_dblRegenDauer;
      }

      set
      {
        m_dblRegenDauer = value;
      }
    }
    public double RegenSpende
    {
      get
      {
        return m_dblRegenSpende;
      }

      set
      {
        m_dblRegenSpende = value;
      }
    }
    public double MuldenVol
    {
      get
      {
        return m_dblMuldenVol;
      }

      set
      {
        m_dblMuldenVol = value;
      }
    }
  }

  public List<VsxElementGridRes> copyListMuldeResForGrid(VsxMuldeElt elt)
  {
    List<VsxElementGridRes> retVal = new List<VsxElementGridRes>();
    foreach (VsxMuldeFormRes val in m_listMuldeFormRes)
    {
      // RegenDauer is shown with no decimals and the other two values with one, so a row reads
      // like 15, 133.4, 7.6.
      VsxElementGridRes res = new VsxElementGridRes(String.Format("{0:f0}", val.RegenDauer), String.Format("{0:f1}", val.RegenSpende), String.Format("{0:f1}", val.MuldenVol));
      retVal.Add(res);
    }

    return retVal;
  }

  public int getNumVals()
  {
    return m_listMuldeFormRes.Count;
  }
  /// <summary>
  /// idx must be below getNumVals(), or the list indexer throws.
  /// </summary>
  public double getRegendauer(int idx)
  {
    return this.m_listMuldeFormRes[idx].RegenDauer;
  }
  public double getRegenspende(int idx)
  {
    return this.m_listMuldeFormRes[idx].RegenSpende;
  }
  public double getMuldenVol(int idx)
  {
    return this.m_listMuldeFormRes[idx].MuldenVol;
  }

  public List<VsxMuldeFormRes> ListMuldeFormRes
  {
    get
    {
      return m_listMuldeFormRes;
    }

    set
    {
      m_listMuldeFormRes = value;
    }
  }

  /// <summary>
  /// Worked example: Ared 1000, As 100, RSpende 100, RDauer 10, kf 1e-5 and fz 1.2 give (0.011 -
  /// 0.0005) * 10 * 60 * 1.2 = 7.56. When the As*kf*0.5 term outweighs the first term, the result
  /// is clamped to 0.
  /// </summary>
  public static double calMuldenVol(double Ared, double As, double RSpende, double RDauer, double kf, double fz)
  {
    return Math.Max( ((0.0000001) * (Ared + As) * RSpende - As * kf * 0.5) * RDauer * 60 * fz, 0.0);
  }

  public static double calEntleerzeit(double Vs, double As, double kf)
  {
    // With the example above, 7.56 / (100 * 1e-5 * 0.5) = 15120. Callers divide by 3600 to show
    // hours, so this becomes 4.2. A zero As or kf gives infinity, or NaN when Vs is also 0.
    return Vs / (As * kf * 0.5);
  }

  /// <summary>
  /// Returns the emptying time that belongs to the largest volume, not the largest emptying time.
  /// Because the test is strict, a tie keeps the earliest index. If every volume is 0, maxVol stays
  /// -1, the result is 0 and the element's fields keep their earlier values.
  /// </summary>
  double processCalcStatistik(VsxSubProject project, VsxRegenreihe Regenreihe, bool bFillInResults, VsxMuldeElt eltMulde, out double maxVol)
  {
    double Ared = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
    double kf = VsxSystem.ExStrtoDbl(eltMulde.DurchlaessigkeitKF);
    int numVals = Regenreihe.getNumVals();
    double maxVs = 0.0;
    double maxEntl = 0.0;
    double fz = VsxSystem.ExStrtoDbl(eltMulde.Zuschlagsfaktor);
    double As = VsxSystem.ExStrtoDbl(eltMulde.Versickerungsflaeche);
    maxVol = -1.0;

    if (bFillInResults == true)
    {
      m_listMuldeFormRes.Clear();
    }
    for (int i = 0; i < numVals; ++i)
    {
      double dblRegendauer = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
      double dblRegenspende = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));
      double Vs = calMuldenVol(Ared, As, dblRegenspende, dblRegendauer, kf, fz);
      double Entleerzeit = calEntleerzeit(Vs, As, kf);
      if (Vs > maxVs)
      {
        maxVs = Vs;
        maxEntl = Entleerzeit;
        maxVol = Vs;
        if (bFillInResults == true && eltMulde != null)
        {
          eltMulde.IdxMuldenVol = i;
          eltMulde.MuldenVol = Vs;
          eltMulde.DauerBemRegenT = dblRegendauer;
          eltMulde.EntleerDauer = Entleerzeit;
        }
      }

      if (bFillInResults == true)
      {
        m_listMuldeFormRes.Add(new VsxMuldeFormRes(dblRegendauer, dblRegenspende, Vs));
      }
    }

    return maxEntl;
  }


  public override bool processCalc(VsxSubProject project, int mode = 0)
  {
    string tagWhere = "Berechnung der Formulardaten für die Muldeversickerung: ";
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
    VsxRegenDatenKostra regdat = project.RegenDatenKostra;

    VsxRegenreihe rgnRhe = regdat.findRegStat(eltMulde.HaeufRegStat.ToString());
    if (rgnRhe == null)
    {
      VsxSystem.logMsg(tagWhere + "Die Häufigkeit: <" + eltMulde.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
      return false;
    }

    // set defaults
    eltMulde.FlagEntleerDauer_N1 = false;
    eltMulde.EntleerDauer_N1 = 0.0;

    double maxVol;
    // The n = 1 pass runs second and without filling. It therefore leaves the rows, IdxMuldenVol
    // and MuldenVol from the chosen frequency in place and only supplies EntleerDauer_N1.
    VsxRegenreihe rgnRheN1 = regdat.findRegStat(1.0);
    bool bFillInResults = true;
    processCalcStatistik(project, rgnRhe, bFillInResults, eltMulde, out maxVol);

    if (rgnRheN1 != null)
    {
      eltMulde.FlagEntleerDauer_N1 = true;
      bFillInResults = false;
      eltMulde.EntleerDauer_N1 = processCalcStatistik(project, rgnRheN1, bFillInResults, eltMulde, out maxVol);
    }

    return true;
  }
}
