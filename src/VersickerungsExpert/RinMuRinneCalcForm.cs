/*
 * Sizes a Muldenrinne or Straßenmulde element. processCalc converts the element's string inputs to
 * numbers and calls GetQRinne, which stores the design flow and the channel capacity for one depth
 * on the element. If the entered depth cannot carry the design flow, processCalc tries depths from
 * a range that depends on the type until one does. If none does, it reports the failure through a
 * message box and StrBufferTextOut. The element is both input and output, so QBemBer, QRinne and
 * TiefeErg hold the values of the last GetQRinne call.
 */
using System;

using VersickerungsExpert.Properties;

namespace VersickerungsExpert
{
    public class RinMuRinneCalcForm : RinBaseEltCalcForm
    {

        public RinMuRinneCalcForm()
            : base()
        {

        }
        ~RinMuRinneCalcForm()
        {
        }

        /// <summary>
        /// Sets QBemBer, BemRSpende (computed mode only), QRinne and TiefeErg on the element as
        /// side effects. Returns -1 and leaves QRinne unchanged when T or n is zero in computed
        /// mode.
        /// </summary>
        double GetQRinne
        (
            RinMuRinne eltRinne,
            double T, double n, double RSpende, double Ared, double PsiS,
            double B, double h, double kst, double I
        )
        {
            if (eltRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                //das Regenereignis für die Abflußermittlung
                if (Math.Abs(T) < RinBaseElt.EPS)
                {
                    VsxSystem.MsgBox("Fehler Ermittlung Bemessungsabfluß Rinne: Dauer Bemessungsregen T=0", 0);
                    return -1;
                }
                if (Math.Abs(n) < RinBaseElt.EPS)
                {
                    VsxSystem.MsgBox("Fehler Ermittlung Bemessungsabfluß Rinne: Regenhäufigkeit n=0", 0);
                    return -1;
                }
                // Scales the base rain rate RSpende to duration T and frequency n. For T = 15 and
                // n = 1 the factor is 38/24 · (1 − 0.369) ≈ 0.999, so the base rate comes back
                // almost unchanged.
                double r_t_n = (38 * 1 / (T + 9)) * (1 / Math.Sqrt(Math.Sqrt(n)) - 0.369);
                double BemRSpende = r_t_n * RSpende;
                eltRinne.BemRSpende = BemRSpende;
                // Dividing by 10000 turns m² times l/(s·ha) into l/s, the unit the draw form
                // prints for Qbem.
                eltRinne.QBemBer = ((Ared * BemRSpende * PsiS) / 10000.0);
            }
            else
            {
                eltRinne.QBemBer = VsxSystem.ExStrtoDbl(eltRinne.QBem);
            }
            //Berechnung der potentiellen Abflußleistung
            if (Math.Abs(h) < RinBaseElt.EPS)
            {
                // A depth of zero means no depth was entered. Setting capacity 0 avoids the
                // division by 2h below and makes processCalc start its depth search.
                eltRinne.QRinne = 0;
            }
            else
            {
                eltRinne.QRinne = 1000.0 * (kst * Math.Pow(h, (8.0 / 3.0)) * Math.Sqrt(I) * B) / (2.0 * h);
            }
            // TiefeErg records the depth used, so after a search it holds the last depth tried.
            eltRinne.TiefeErg = h;
            return eltRinne.QRinne;
        }

        public override bool processCalc(VsxSubProject project, int mode = 0)
        {
            string StrError = "Berechnung der Fomulardaten für die Muldenrinne/Strassenmulde: ";

            //zugeordnetes Element anholen
            RinMuRinne eltRinne = null;
            if (project.ActualWorkElt is RinMuRinne)
            {
                eltRinne = (RinMuRinne)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(StrError + "das gegebene Element ist keine Muldenrinne/Strassenmulde!", 0);
                return false;
            }

            double T = VsxSystem.ExStrtoDbl(eltRinne.TBemRegen);
            double n = VsxSystem.ExStrtoDbl(eltRinne.RHaeuf);
            double Ared = VsxSystem.ExStrtoDbl(eltRinne.Ared);
            double PsiS = VsxSystem.ExStrtoDbl(eltRinne.PsiS);
            double kst = VsxSystem.ExStrtoDbl(eltRinne.Rau);
            double B = VsxSystem.ExStrtoDbl(eltRinne.Breite);
            double h = 0;
            // An empty depth field leaves h at zero, which makes the first capacity 0 and so
            // starts the search below.
            if (eltRinne.Tiefe.Length > 0)
            {
                h = VsxSystem.ExStrtoDbl(eltRinne.Tiefe);
            }
            else
            {
                h = 0;
            }
            double I = VsxSystem.ExStrtoDbl(eltRinne.LGefaelle) / 100.0;
            double RSpende = VsxSystem.ExStrtoDbl(eltRinne.RSpende);
            eltRinne.QRinne = 0;
            bool bDimension = false;

            //Start mit Vorschlagswerten für die Höhe in m
            eltRinne.QRinne = GetQRinne(eltRinne, T, n, RSpende, Ared, PsiS, B, h, kst, I);
            // No design flow without T and n; the message has been shown.
            if (eltRinne.QRinne < 0)
            {
                return false;
            }

            //liegt der Durchfluß unter dem geforderten, muß die Dimension der Rinne erhöht werden
            if (eltRinne.QRinne < eltRinne.QBemBer)
            {
                //Schleife, die die Tiefe schrittweise erhöht, bis die Abflußleistung ausreicht
                double i;
                double max;
                double min;
                double step;
                // Muldenrinne depths run from 0.03 m to B/15 in 0.01 m steps, Straßenmulde depths
                // from 0.2 m to B/5 in 0.025 m steps. Example: a Muldenrinne with B = 0.6 has max
                // 0.04, so only 0.03 and 0.04 are tried. If max is below min, no depth is tried
                // and the check fails.
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    min = 0.03;
                    max = B / 15.0;
                    step = 0.01;
                }
                else
                {
                    min = 0.2;
                    max = B / 5.0;
                    step = 0.025;
                }

                // The small tolerance keeps the last depth when repeated additions of step
                // overshoot max by rounding.
                for (i = min; i <= max + 0.0000001; i += step)
                {
                    h = i;
                    // Each call also rewrites QBemBer and TiefeErg. The design flow does not
                    // depend on h, so only QRinne and TiefeErg change between tries.
                    eltRinne.QRinne = GetQRinne(eltRinne, T, n, RSpende, Ared, PsiS, B, h, kst, I);
                    // The search needs capacity strictly above the design flow, while the first
                    // check accepts equality.
                    if (eltRinne.QRinne > eltRinne.QBemBer)
                    {
                        bDimension = true;
                        break;
                    }
                }
            }
            else
            {
                //die Dimensionen der Rinne sind ausreichend groß
                bDimension = true;
            }
            // Cleared on every run that reaches this point, so an earlier failure text does not
            // remain after a success.
            eltRinne.StrBufferTextOut = "";
            if (!bDimension)
            {
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    eltRinne.StrBufferTextOut = "Die Abflußleistung der Muldenrinne reicht nicht aus!\n" +
                                                "Vergrößern Sie die Dimensionen der Muldenrinne!";
                    VsxSystem.MsgBox(eltRinne.StrBufferTextOut, 0);
                    return false;
                }
                else
                {
                    eltRinne.StrBufferTextOut = "Die Abflußleistung der Straßenmulde reicht nicht aus!\n" +
                                                "Vergrößern Sie die Dimensionen der Straßenmulde!";
                    VsxSystem.MsgBox(eltRinne.StrBufferTextOut, 0);
                    return false;
                }
            }
            return true;
        }

    }


}
