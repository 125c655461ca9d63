/*
 * Prints the dimensioning sheet of a Rigole infiltration element onto the project's device
 * context. drawBemessung checks that the sub-project's actual work element is a VsxRigoleElt and
 * reads the paper start point. On page 2 it calls drawBemessungRigole. That method draws an
 * input-data box with labels, symbols, units and values, then a results box with the storage
 * coefficient, required length, storage volume, outflow check and emptying time. It also draws a
 * table per rain duration and three formula bitmaps. Every position is an offset from the start
 * point converted by XToLU/YToLU, and the one VsxSelFont buffer is reassigned to dc.SelFont after
 * each font change.
 */
using System.Windows;
using System.Drawing;

using VersickerungsExpert.Properties;

/**************************************************************************
*VsxRigoleDrawForm.cs
*
* Public class
***************************************************************************
*/

public class VsxRigoleDrawForm : VsxBaseEltDrawForm
{
	// Konstuktor
	#region Constructor
	//*************************************************************************
	// Konstruktoren/Destruktoren
	//*************************************************************************

	public VsxRigoleDrawForm()
	{
	}

	// Destruktoren
	~VsxRigoleDrawForm()
	{
	}

	#endregion

	// ggf. überschriebene virtuelle Methoden
	#region Virtual Methods

	/// <summary>
	/// draw Bemessung Rigole
	/// </summary>
	public override bool drawBemessung( VsxSubProject project )
	{
		string strMethodeName = "Ausgabe/Druck der Formulardaten für das Rigolenelement: ";

		// Stores the main project in the inherited field; its device context and paper layout are
		// read below.
		m_MainProject = project.MainProject;

		// das Element des Teilbauwerkes muß eine Rigolenelement-Instanz sein !!!

		if( project.ActualWorkElt is VsxRigoleElt )
		{
			VsxRigoleElt eltRigole = (VsxRigoleElt)project.ActualWorkElt;
		}
		else
		{
			// An element that is not a VsxRigoleElt is logged with the method label and ends the
			// call with false before anything is drawn.
			VsxSystem.logMsg( strMethodeName + "das gegebene Element ist kein Rigolenelement!" );
			return false;
		}

		VsxDevContext dc = m_MainProject.DevContext;

		// Start point of the printable area in the device context; every coordinate in
		// drawBemessungRigole is an offset from it.
		int xs = m_MainProject.PaperLayout.getStartPointX( dc );
		int ys = m_MainProject.PaperLayout.getStartPointY( dc );

		// Zeichnungsboegen im Fenster
		VsxPaperLayout pp = m_MainProject.PaperLayout;
		int page = pp.getPageNumber( );
		// Only page 2 draws the Rigole sheet; page 1 and any other page draw nothing here. Once
		// the type test has passed the method returns true for every page, whatever
		// drawBemessungRigole returns.
		switch( page )
		{
			case 1:
				break;

			case 2:
				drawBemessungRigole( project, xs, ys );
				break;

			default:
				break;
		}

		return true;
	}

	/// <summary>
	/// Draws the whole page-2 sheet; it returns false only when the element's rain frequency is
	/// missing from the KOSTRA rain data, and then it draws nothing.
	/// </summary>
	private bool drawBemessungRigole( VsxSubProject project, int xs, int ys)
	{
		m_MainProject = project.MainProject;

		string strMethodeName = "Ausgabe/Druck der Formulardaten für die Rigolenversickerung: ";

		VsxRegenDatenKostra regenDatenKostra = (project).RegenDatenKostra;
		// The cast relies on drawBemessung having tested the type; with another element it would
		// throw InvalidCastException.
		VsxRigoleElt eltRigole = (VsxRigoleElt)project.ActualWorkElt;

		{
			// findRegStat looks the frequency up by its string form; null means the rain data has
			// no entry for it.
			if( regenDatenKostra.findRegStat(eltRigole.HaeufRegStat.ToString() ) == null )
			{
				VsxSystem.logMsg( strMethodeName + "Die Häufigkeit: <" + eltRigole.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!" );
				return false;
			}
		}

		VsxDevContext dc = m_MainProject.DevContext;

		VsxPaperLayout pp = m_MainProject.PaperLayout;

		int nHeightNormal = pp.FontSizeNormal;
		int nHeightTitel = pp.FontSizeTitel;

		// Titles use the layout's FontSizeTitel and body text uses FontSizeNormal.
		VsxSelFont selFontBuffer = new VsxSelFont( );
		selFontBuffer.Init( );
		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightTitel, VsxSelFont.FW_NORMAL );

		dc.SelFont = selFontBuffer;

		VsxRect rc = new VsxRect( );

		// Eingangsdaten
		rc.SetRect( XToLU(xs), YToLU(ys+65),
			XToLU(xs+178), YToLU(ys + 65 + 7) );
		// Title bar of the input block, 7 units high and 178 wide, starting 65 units below the
		// start point.
		dc.DrawRectangle( rc );

		dc.SetTextAlign( VsxDevContext.TA_LEFT );	// wie FL_TextOut
		// The same rect is reused for the text, with its left edge moved 2 units in so the title
		// sits inside the frame.
		rc.Left = XToLU( xs + 2 );
		string str = "Eingangsdaten";
		dc.DrawText( str, str.Length, rc );

		rc.SetRect( XToLU(xs), YToLU(ys + 65 + 7),
			XToLU(xs+178), YToLU(ys + 65 + 7 + 7*9) );
		// The input body box runs from ys+72 to ys+135. The thirteen text rows at 4.4 spacing fit
		// inside it: the last, row 12, starts at ys+73+52.8 = ys+125.8.
		dc.DrawRectangle(rc);

		// Row pitch of the input table: row k is drawn at ys+73+4.4k, e.g. row 3 at ys+86.2.
		// Labels start at xs+2, symbols at xs+105, right-aligned values end at xs+142 and units
		// start at xs+145.
		double yDiff = 4.4;
		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_NORMAL );
		dc.SelFont = selFontBuffer;

		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 0 ), "angeschlossene undurchlässige Fläche" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 1 ), "Höhe der Rigole" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 2 ), "RinnenBreite der Rigole" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 3 ), "Drosselabfluss" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 4 ), "Speicherkoeffizient des Füllmaterials" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 5 ), "wassergesättigte Bodendurchlässigkeit" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 6 ), "Innendurchmesser des Rohres" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 7 ), "Aussendurchmesser des Rohres" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 8 ), "Wasseraustrittsfläche" );
		// The outer diameter adds two wall thicknesses to the inner one, e.g. 300 + 2·10 = 320,
		// and times the pipe count gives the width the pipes need. The Rigole width is scaled by
		// 1000 into the same unit, e.g. 1.5 → 1500, so one pipe fits while five (1600) make row 9
		// carry the overflow label.
		double dblInnenDurchmesser = VsxSystem.ExStrtoDbl(eltRigole.Durchmesser);
		double dblAussenDurchmesser = dblInnenDurchmesser + 2.0 * VsxSystem.ExStrtoDbl( eltRigole.RohrWStaerke );
		double dblRohrBreite = eltRigole.AnzRohre * dblAussenDurchmesser;
		double dblRigolenBreite = VsxSystem.ExStrtoDbl( eltRigole.Breite ) * 1000.0;
		if( dblRohrBreite > dblRigolenBreite )
			dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 9 ), "Anzahl der Rohre - Rigolenbreite durch Rohr(e) überschritten" );
		else
			dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 9 ), "Anzahl der Rohre" );

		// This label stands for both rain rows: row 10 shows the station and row 11 the frequency
		// n, which has no label of its own. Row 12 is the surcharge factor.
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 10 ), "Niederschlagsbelastung" );
		dc.TextOut( XToLU(xs+2), YToLU(ys + 73 + yDiff * 12 ), "Zuschlagsfaktor" );

		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 0 ), "A_u" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 1 ), "h" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 2 ), "b" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 3 ), "Q_Dr" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 4 ), "s_R" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 5 ), "k_f" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 6 ), "d_i" );
        dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 7 ), "d_a" );
       	dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 8 ), "A_Austritt" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 9 ), "i" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 10 ), "Station" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 11 ), "n" );
		dc.TextOut( XToLU(xs+105), YToLU(ys + 73 + yDiff * 12 ), "f_z" );

		// Rows 9, 10 and 12 get no unit, and the storage coefficient gets a blank one.
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 0 ), "m²" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 1 ), "m" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 2 ), "m" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 3 ), "l/s" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 4 ), " " );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 5 ), "m/s" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 6 ), "m" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 7 ), "m" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 8 ), "cm²/m" );
		dc.TextOut( XToLU(xs+145), YToLU(ys + 73 + yDiff * 11 ), "1/a" );

		// Values are right-aligned so they end at xs+142, just left of the unit column.
		dc.SetTextAlign( VsxDevContext.TA_RIGHT );

		// Sum of the connected impervious area, printed without decimals and reused below for the
		// inflow shown as Q_zu.
		double dblAngeschlFlaeche = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 0 ), dblAngeschlFlaeche.ToString("f0") );

		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 1 ), eltRigole.Hoehe );
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 2 ), eltRigole.Breite );

		double dblPorKies = VsxSystem.ExStrtoDbl( eltRigole.PorKies );

		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 3 ), eltRigole.Drosselabfluss );
		// The porosity is parsed and reformatted, while height, width, throttle outflow and k_f
		// are printed as stored.
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 4 ), VsxSystem.FormatDblComma2repDecPnt(dblPorKies.ToString()) );

		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 5 ), eltRigole.DurchlaessigkeitKF.ToString() );

		// Diameters are divided by 1000 so they match the printed unit m, e.g. 320 → 0.32.
		double dblDurchm = dblInnenDurchmesser / 1000.0;
		double dblDurchmAussen = dblAussenDurchmesser/1000.0;

		// Without a pipe the three pipe rows show dashes; the pipe-count row below is printed
		// either way.
		if( eltRigole.MitRohr )
		{
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 6 ), VsxSystem.FormatDblComma2repDecPnt( dblDurchm.ToString() ) );
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 7 ), VsxSystem.FormatDblComma2repDecPnt( dblDurchmAussen.ToString() ) );
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 8 ), eltRigole.WasserAustrFlaeche );
		}
		else
		{
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 6 ), "----" );
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 7 ), "----" );
			dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 8 ), "----" );
		}

		// weiter:
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 9 ), eltRigole.AnzRohre.ToString() );
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 10 ),regenDatenKostra.Station.ToString() );
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 11 ), eltRigole.HaeufRegStat.ToString() );
		dc.TextOut( XToLU(xs+142), YToLU(ys + 73 + yDiff * 12 ), eltRigole.Zuschlagsfaktor.ToString() );

		// Bemessung
		int yAdd = 5;
		// Results block: the title bar starts at ys+143 (73+60+10) and the body at ys+150. The
		// body ends at ys+264 (73+66+120+5), which does not move with tabOffsetYPos.
		int tabOffsetYPos = 10;

		dc.SetTextAlign( VsxDevContext.TA_LEFT );	// wie FL_TextOut

		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightTitel, VsxSelFont.FW_NORMAL );
		dc.SelFont = selFontBuffer;

		rc.SetRect( XToLU(xs), YToLU(ys + 73 + 60 + tabOffsetYPos),
			XToLU(xs+178), YToLU(ys + 73 + 60 + 7 + tabOffsetYPos) );
		dc.DrawRectangle( rc );

		rc.Left = XToLU( xs + 2 );
		 str = "Bemessung der Versickerungsrigole";
		dc.DrawText( str, str.Length, rc );

		rc.SetRect( XToLU(xs), YToLU(ys + 73 + 67+ tabOffsetYPos),
			XToLU(xs+178), YToLU(ys + 73 + 66 + 8*15 + yAdd) );
		dc.DrawRectangle(rc);

		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_NORMAL );
		// Underlined normal font for the result captions. Caption k is drawn at
		// ys+73+60-7+15+17k+10, e.g. k=1 → ys+168, so each caption is 17 units below the previous
		// one.
		selFontBuffer.setUnderline( true );

		dc.SelFont = selFontBuffer;

		dc.DrawLine( XToLU(xs), YToLU(ys + 73+ 67 + 15 + tabOffsetYPos),
			XToLU(xs+178), YToLU(ys + 73 + 67 + 15 + tabOffsetYPos) );

		// Vertical lines at xs+22, 44 and 66 split the left 66 units into the columns D, r_D(n)
		// and l; the result text starts at xs+68, right of the third line.
		dc.DrawLine( XToLU(xs+22), YToLU(ys + 73 + 67 + tabOffsetYPos), XToLU(xs+22), YToLU(ys + 73 + 66 + 8*15 + yAdd ) );
		dc.DrawLine( XToLU(xs+44), YToLU(ys + 73 + 67 + tabOffsetYPos), XToLU(xs+44), YToLU(ys + 73 + 66 + 8*15 + yAdd ) );
		dc.DrawLine( XToLU(xs+66), YToLU(ys + 73 + 67 + tabOffsetYPos), XToLU(xs+66), YToLU(ys + 73 + 66 + 8*15 + yAdd ) );

		// weiter
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 1 * 17 + tabOffsetYPos ), "Gesamtspeicherkoeffizient" );
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 2 * 17 + tabOffsetYPos ), "erforderliche Rigolenlänge" );
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 3 * 17 + tabOffsetYPos ), "effektives Rigolenspeichervolumen" );

		if( eltRigole.MitRohr )
			dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 4 * 17 + tabOffsetYPos ), "Nachweis des ausreichenden Wasseraustritts" );

		// This caption is shifted 2 units down, and its value is drawn at +9 instead of +7, which
		// keeps the usual 7-unit gap.
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 5 * 17 + tabOffsetYPos + 2), "rechnerische Entleerungszeit" );

		selFontBuffer.setUnderline( false );
		// Result values are bold and drawn 7 units under their captions.
		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_BOLD );

		dc.SelFont = selFontBuffer;

		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 1 * 17 + tabOffsetYPos + 7 ), "s_RR = " +
					VsxSystem.FormatDblComma2repDecPnt( eltRigole.SpeicherKoeff.ToString() ) );
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 2 * 17 + tabOffsetYPos + 7 ), "l = " +
					VsxSystem.FormatDblComma1repDecPnt( eltRigole.Laenge.ToString() ) + " m" );
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 3 * 17 + tabOffsetYPos + 7 ), "V = " +
					VsxSystem.FormatDblComma1repDecPnt( eltRigole.SpeicherVol.ToString() ) + " m³" );

		// Outflow capacity of the pipes: exit area per metre times length times pipe count,
		// divided by 100, e.g. 220 · 10 m · 1 / 100 = 22.0. This is the figure printed after
		// Q_Austritt.
		double dblQzu = VsxSystem.ExStrtoDbl( eltRigole.WasserAustrFlaeche ) * eltRigole.Laenge
					* eltRigole.AnzRohre / 100.0;

		// Inflow from 200 l/(s·ha) on the connected area in m², divided by 10000, e.g. 500 m² →
		// 10.0. This is printed after Q_zu.
		double dblQAustri = 200.0 * dblAngeschlFlaeche / 10000.0;

		string stQAustritt = VsxSystem.FormatDblComma1repDecPnt(dblQzu.ToString());
		string stQzu = VsxSystem.FormatDblComma1repDecPnt(dblQAustri.ToString());

		string str1 = "Q_Austritt = " + stQAustritt + " l/s > Q_zu = " + stQzu + " l/s";
		// The check line appears only with a pipe. A warning 5 units lower is added when the
		// outflow does not exceed the inflow; 22.0 > 10.0 prints no warning.
		if( eltRigole.MitRohr)
		{
			dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 4 * 17 + tabOffsetYPos + 7 ), str1 );
			if( dblQzu <= dblQAustri)
				dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 4 * 17 + tabOffsetYPos + 12 ), "Achtung: Nachweis nicht erbracht!");
		}

		// The emptying time comes from the same static calculation that the input dialog uses for
		// its result label.
		double dblEntleerungszeit = VsxRigoleCalcForm.calEntleerungszeit( eltRigole );
		str1 = "t_E = " + VsxSystem.FormatDblComma1repDecPnt( dblEntleerungszeit.ToString() ) + " h";
		dc.TextOut( XToLU(xs+68), YToLU(ys + 73 + 60 - 7 + 15 + 5 * 17 + tabOffsetYPos + 9 ), str1 );

		// Benoetigte Laengen
		selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_NORMAL );
		// Table headings are centred on each column's middle: 11, 33 and 55 lie halfway between
		// the lines at 0, 22, 44 and 66. The caption over the right area is centred at xs+122.
		dc.SetTextAlign( VsxDevContext.TA_CENTER );
		dc.SelFont = selFontBuffer;
		
		dc.TextOut( XToLU(xs+122), YToLU(ys + 73 + 72 + tabOffsetYPos ), "Erforderliche Größe der Anlage" );

		dc.TextOut( XToLU(xs+11), YToLU(ys + 73 + 70 +tabOffsetYPos ), "D" );
		dc.TextOut( XToLU(xs+33), YToLU(ys + 73 + 70 +tabOffsetYPos ), "r_D(n)" );
		dc.TextOut( XToLU(xs+55), YToLU(ys + 73 + 70 +tabOffsetYPos ), "l" );

		dc.TextOut( XToLU(xs+11), YToLU(ys + 73 + 74+ tabOffsetYPos ), "[min]" );
		dc.TextOut( XToLU(xs+33), YToLU(ys + 73 + 74+ tabOffsetYPos ), "[l/(s·ha)]" );
		dc.TextOut( XToLU(xs+55), YToLU(ys + 73 + 74+ tabOffsetYPos ), "[m]" );

		VsxRigoleCalcForm rigoleCalcForm = eltRigole.getRigoleCalcForm( );

		// Table rows start at ys+167 and are 5 units apart, plus 1, e.g. i=4 is drawn at ys+188.
		int yPosFirst = 73 + 84 + tabOffsetYPos;

		for( int i = 0; i < rigoleCalcForm.getNumVals( ); i++ )
		{
			// Only the row at IdxLMax is bold; the normal font is restored right after it, so an
			// index outside the row range bolds nothing.
			if( i == eltRigole.IdxLMax )
			{
				selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_BOLD );
				dc.SelFont = selFontBuffer;
			}

			// The duration is printed as is, and intensity and length with one decimal.
			double dblD = rigoleCalcForm.getRegendauer( i );
			double dblRr = rigoleCalcForm.getRegenspende( i );
			double dblL = rigoleCalcForm.getRigolenLaenge( i );

			dc.TextOut( XToLU(xs+11), YToLU(ys + yPosFirst + i*5 + 1), dblD.ToString() );
			dc.TextOut( XToLU(xs+33), YToLU(ys + yPosFirst + i*5 + 1), dblRr.ToString("f1") );
			dc.TextOut( XToLU(xs+55), YToLU(ys + yPosFirst + i*5 + 1), dblL.ToString("f1") );

			if( i == eltRigole.IdxLMax )
			{
				selFontBuffer.SetFont( VsxSelFont.FN_ARIAL, nHeightNormal, VsxSelFont.FW_NORMAL );
				dc.SelFont = selFontBuffer;
			}
		}

		// Formula images are placed at fixed positions next to the s_RR, l and t_E results; they
		// move independently of tabOffsetYPos. Each resource access makes a new bitmap, so each
		// is disposed once drawn.
		rc.SetRect( XToLU(xs+118), YToLU(ys+171), XToLU(xs+118+49), YToLU(ys+171+11) );
		Bitmap bitmap = Resources.Frml_Rigole_sRR;
		dc.DrawBitmap( rc, bitmap );
		bitmap.Dispose( );

		rc.SetRect( XToLU(xs+118), YToLU(ys+188), XToLU(xs+118+45), YToLU(ys+188+15) );
		bitmap = Resources.Frml_Rigole_l;
		dc.DrawBitmap( rc, bitmap );
		bitmap.Dispose( );

		rc.SetRect( XToLU(xs+118), YToLU(ys+241), XToLU(xs+118+45), YToLU(ys+241+15) );
		bitmap = Resources.Frml_Rigole_tE;
		dc.DrawBitmap( rc, bitmap );
		bitmap.Dispose( );

		return true;
	}
	#endregion
}
