using System;

public class RinBSRinneCalcForm : RinBaseEltCalcForm
{

    /// <summary>
    /// Sets QBemBer, then stores the capacity for width B in QRinne and B in BreiteErg. Returns -1
    /// after a message when T, n or q is near zero.
    /// </summary>
    private double GetQRinne(RinBSRinne eltRinne, double T, double n, double RSpende, double Ared, double PsiS, double B, double q, double kst, double I)
    {
        double bcap;

        // Set Value to QBemBer before using.  
        if (eltRinne.QBemMode == RinBaseElt.QBEM_BER)
        {
            // 1.) RSpende berechnen
            if (Math.Abs(T) < RinBaseElt.EPS)
            {
                VsxSystem.MsgBox("Fehler Ermittlung Bemessungsabfluß Rinne: Dauer Bemessungsregen T=0");
                return (-1.0);
            }
            if (Math.Abs(n) < RinBaseElt.EPS)
            {
                VsxSystem.MsgBox("Fehler Ermittlung Bemessungsabfluß Rinne: Regenhäufigkeit n=0");
                return (-1.0);
            }

            double _tmp;
            // Conversion factor 38/(T+9)·(n^-0.25 − 0.369). With T=10 and n=1 this gives 2·0.631 =
            // 1.262, so an RSpende of 100 becomes 126.2.
            _tmp = (38.0 / (T + 9.0) * ((1.0 / Math.Sqrt(Math.Sqrt(n)))  - 0.369));

            eltRinne.BemRSpende = _tmp * RSpende; 

            // 2.) QBem berechenn
            eltRinne.QBemBer = Ared * 0.0001 * eltRinne.BemRSpende * PsiS;
        }
        else
        {
            // QBem wurde hier nicht neu kalkuliert, 
            // so wird der vorgegebene Wert zur Berechnung verwendet.
            eltRinne.QBemBer = VsxSystem.ExStrtoDbl(eltRinne.QBem);
        }


        // QRinne  = Rinnen-Abflußleistung
        bcap = B * q;

        // The q check must stay before the division by q below.
        if (Math.Abs(q) < RinBaseElt.EPS)
        {
            VsxSystem.MsgBox("Fehler Ermittlung Bemessungsabfluß Rinne: Quergefälle q=0");
            return (-1.0);
        }

        // Capacity is 0.315·kSt·(B·q)^(8/3)·√I/q, times 1000. With B 0.4, q 0.02, kSt 70 and I
        // 0.005 this gives about 0.20.
        eltRinne.QRinne = kst * Math.Pow(bcap, 8.0 / 3.0) * Math.Sqrt(I) * 0.315 / q * 1000.0;
        eltRinne.BreiteErg = B;
        return (eltRinne.QRinne);
    }


    /*! Berechnung der Formulardaten für die Rinne */   
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {

        String strLog = "Berechnung der Fomulardaten für die Bord / Spitzrinne: ";
        RinBSRinne bsrinne = null;
        if (project.ActualWorkElt as RinBSRinne != null)
            bsrinne = (RinBSRinne)project.ActualWorkElt;
        else
        {
            VsxSystem.logMsg(strLog + "das gegebene Element ist keine Bord / Spitzrinne!", (int)VsxConsistencyCheck.Loglevel.wrn);
            return (false);
        }

		//////////////////////////
		// Eigabeparameter einlesen
		//////////////////////////

		//Regendauer
		double dummy = VsxSystem.ExStrtoDbl(bsrinne.TBemRegen);

        //Regenhäufigkeit
        double Regenhaeufigkeit = VsxSystem.ExStrtoDbl(bsrinne.RHaeuf );

		//angeschlossene Fläche
		double Ared = VsxSystem.ExStrtoDbl(bsrinne.Ared);

		//Abflussbeiwert
		double PsiS =  VsxSystem.ExStrtoDbl(bsrinne.PsiS);


        // Rauhigkeitsbeiwert nach Strickler kSt
        double kst = VsxSystem.ExStrtoDbl(bsrinne.Rau);


        // Rinnenbreite
        double B;

        // An empty width is read as 0, which gives capacity 0 and forces the width search.
        if (bsrinne.Breite.Length > 0)
        {
            B = VsxSystem.ExStrtoDbl(bsrinne.Breite);
        }
        else
        {
            B = 0.0;
        }


		//Querneigung
		double q = VsxSystem.ExStrtoDbl(bsrinne.QGefaelle) / 100.0;
							
		//Längsneigung
		double I = VsxSystem.ExStrtoDbl(bsrinne.LGefaelle) / 100.0;


		//RegenSpende für die angegebene Regenhäufigkeit und die Dauer des Bemessungsregens
		double RSpende = VsxSystem.ExStrtoDbl(bsrinne.RSpende);


		///////////////////////////
		// Parameter ggfs. berechnen
		///////////////////////////


        bsrinne.QRinne = 0.0;
        bool bFound = false;

        // Berechnung Rinnenabflussleistung (QRinne) mit Anfangswert der Breite
        bsrinne.QRinne = GetQRinne(bsrinne, dummy, Regenhaeufigkeit, RSpende, Ared, PsiS, B, q, kst, I);
        // T, n or q is zero; the message has been shown.
        if (bsrinne.QRinne < 0.0)
            return (false);

		// The search runs only when the initial width is insufficient; otherwise that width
		// stands.
		if (bsrinne.QRinne < bsrinne.QBemBer) // Abflussleistung < Bemessungsabfluß
		{
            // Berechnung für verschiedene Rinnenbreiten
            double bLo;
            double bUp;
            
            // Bordrinne widths 0.15 to 0.5 m, otherwise 0.5 to 0.9 m, in 0.05 m steps.
            if(bsrinne.RTyp == RinBaseElt.RT_BORDRINNE)
            {
                //Borde >=15cm <50cm
                bLo = 0.15;
                bUp = 0.5;
            }
            else
            {
                //Spitzrinne >=50cm <90cm
                bLo = 0.5;
                bUp = 0.9;
            }

            // Repeated adding of 0.05 drifts in floating point; the 0.00001 slack keeps the upper
            // bound inside the loop.
            for (double b = bLo; b <= bUp +0.00001; b= b+0.05)
            {
                // Breite aendern
                B = b;

                // Berechnung
                bsrinne.QRinne = GetQRinne(bsrinne, dummy, Regenhaeufigkeit, RSpende, Ared, PsiS, B, q, kst, I);

                // Stops at the first width whose capacity strictly exceeds QBemBer. With the
                // Spitzrinne presets this is 0.75 m, at about 1.07 against 1.02. If no width
                // passes, QRinne and BreiteErg keep the last width tried.
                if (bsrinne.QRinne > bsrinne.QBemBer) // solange bis Rinnenabflussleistung (QRinne) größer als der Bemessungsabfluss (QBemBer)
                {
                    bFound = true;
                    break;
                }
            }
        }
        else
            bFound = true;


        bsrinne.StrBufferTextOut = "";
        // False when neither the entered width nor any width in the range suffices. The message is
        // also kept in StrBufferTextOut.
        if (!bFound)
        {
            bsrinne.StrBufferTextOut = "Die Abflußleistung der Rinne reicht nicht aus! \nVergrößern Sie die Dimensionen der Rinne!";
            VsxSystem.MsgBox(bsrinne.StrBufferTextOut);
            return false;
        }

        return true;
    }
    public RinBSRinneCalcForm() {
    }

    ~RinBSRinneCalcForm()
    {
    }
}
