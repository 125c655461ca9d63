/*
 * Holds a set of rain series, each a frequency plus paired lists of rain durations in minutes and
 * rain rates, and fills it from KOSTRA tables pasted as text. getDataFromClipboard reads the
 * clipboard, and processPastedKostraData works out which of two table layouts it has. It then
 * clears the set, creates eight blank series and feeds every CRLF-separated line to a
 * layout-specific line parser. Header rows set each series' frequency to the reciprocal of the
 * header value, and duration rows append one duration and one rate to every series. Both parsers
 * reach series by position through getAtIndex, so the series must exist before any line is read.
 * The XmlSer classes mirror both types as public fields for XmlSerializer and convert in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Serialization;

/// <summary>
/// Owns an ordered list of VsxRegenreihe plus descriptive text fields; list position matters
/// because the import maps table column i to the series at index i.
/// </summary>
public class VsxRegenDatenKostra
{
    /// <summary>
    /// Identifier that allocMemory, initDefault and setEmpty write into m_strKennung; it is a
    /// public static field, not a constant, so other code can reassign it.
    /// </summary>
    public static String REGSTATLISTKENN = "VSXEXP_REGSTATLIST_001";

    private String m_strKennung;
    private String m_strDateiname;
    private String m_strBemerkung;
    private String m_strStation;
    private String m_strZusatz1;
    private String m_strZusatz2;
    private String m_strZusatz3;
    /// <summary>
    /// Order of this list is the column order of an imported table; getAtIndex,
    /// getIndexOfHaeufigkeit and the XmlSer copy all rely on it.
    /// </summary>
    private List<VsxRegenreihe> m_ListVsxRegenreihe;

    /// <summary>
    /// Codes returned by processPastedKostraData: 0 means the import was rejected.
    /// getDataFromClipboard switches on the literals 1 and 2, so these values must stay in step
    /// with that switch.
    /// </summary>
    private int formKostraUnknown = 0;
    private int formKostraDWD = 1;
    private int formKostraDWD2010 = 2;

    /// <summary>
    /// Number of series created per import; header or duration values past the eighth column find
    /// no series through getAtIndex and are ignored.
    /// </summary>
    private int NUM_REGSTAT_KOSTRA = 8;


    /// <summary>
    /// allocMemory must run first because initDefault clears m_ListVsxRegenreihe and would fail on
    /// an unallocated list.
    /// </summary>
    public VsxRegenDatenKostra()
    {
        allocMemory();
        initDefault();
    }

    private void allocMemory()
    {
        m_strKennung = REGSTATLISTKENN;
        m_strDateiname = "";
        m_strBemerkung = "";
        m_strStation = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";
        m_ListVsxRegenreihe = new List<VsxRegenreihe>();
    }

    /// <summary>
    /// Does not run initDefault, so no preset example series are added; getVsxRegenDatenKostra uses
    /// this to rebuild an object from XML.
    /// </summary>
    public VsxRegenDatenKostra(String Kennung, String Dateiname, String Bemerkung, String Station, String Zusatz1, String Zusatz2, String Zusatz3)
    {
        allocMemory();
        m_strDateiname = Dateiname;
        m_strBemerkung = Bemerkung;
        m_strStation = Station;
        m_strZusatz1 = Zusatz1;
        m_strZusatz2 = Zusatz2;
        m_strZusatz3 = Zusatz3;
    }

    ~VsxRegenDatenKostra()
    {
    }

    /// <summary>
    /// The getters call ToString on their fields, so a null passed to the seven-argument
    /// constructor or a setter throws a NullReferenceException here and in logRegendaten.
    /// </summary>
    public String getKennung()
    {
        return (m_strKennung.ToString());
    }

    public String getDateiname()
    {
        return (m_strDateiname.ToString());
    }

    public String getBemerkung()
    {
        return (m_strBemerkung.ToString());
    }

    public String getStation()
    {
        return (m_strStation.ToString());
    }

    public String getZusatz1()
    {
        return (m_strZusatz1.ToString());
    }

    public String getZusatz2()
    {
        return (m_strZusatz2.ToString());
    }

    public String getZusatz3()
    {
        return (m_strZusatz3.ToString());
    }

    public void setBemerkung(String str)
    {
        m_strBemerkung = str;
    }

    public void setStation(String str)
    {
        m_strStation = str;
    }

    public void setDateiname(String str)
    {
        m_strDateiname = str;
    }


    /// <summary>
    /// Resets everything and, when VsxSystem.setPresetValues() is true, adds two example series
    /// with frequencies 0.2 and 1.0.
    /// </summary>
    private void initDefault()
    {
        setEmpty();

        m_strKennung = REGSTATLISTKENN;
        m_strDateiname = "";
        m_strBemerkung = "";
        m_strStation = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";
        m_ListVsxRegenreihe.Clear();

        if (VsxSystem.setPresetValues() == true)
        {
            m_strBemerkung = "1. Messung Station Fuhrberg Jan' 2014";
            m_strStation = "Fuhrberg";

            VsxRegenreihe pNewRegenreihe;

            pNewRegenreihe = VsxRegenreihe.initRegenreihenBeispiel_N02();
            m_ListVsxRegenreihe.Add(pNewRegenreihe);

            pNewRegenreihe = VsxRegenreihe.initRegenreihenBeispiel_N10();
            m_ListVsxRegenreihe.Add(pNewRegenreihe);
        }
    }

    /// <summary>
    /// Property over the same field that getStation and setStation use.
    /// </summary>
    public String Station
    {
        get
        {
            return (m_strStation);

        }
        set
        {
            m_strStation = value;
        }
    }

    /// <summary>
    /// Restores the identifier, blanks every text field and drops all series;
    /// processPastedKostraData calls this only after a paste has passed its checks.
    /// </summary>
    public void setEmpty()
    {
        m_strKennung = REGSTATLISTKENN;
        m_strDateiname = "";
        m_strBemerkung = "";
        m_strStation = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";

        m_ListVsxRegenreihe.Clear();
    }

    public int getNumRegenreihe()
    {
        return (m_ListVsxRegenreihe.Count);
    }

    public void removeElements()
    {
        m_ListVsxRegenreihe.Clear();
    }

    public void addElement(VsxRegenreihe rr)
    {
        m_ListVsxRegenreihe.Add(rr);
    }

    /// <summary>
    /// Appends the new series to the list before returning it. initDefault gives it frequency "0.2"
    /// and, with presets enabled, twelve duration/rate pairs, so callers that need a blank series
    /// call setEmpty afterwards.
    /// </summary>
    private VsxRegenreihe createNewEmptyRegStat()
    {
        VsxRegenreihe pNewRegenreihe = new VsxRegenreihe("");
        pNewRegenreihe.initDefault();
        m_ListVsxRegenreihe.Add(pNewRegenreihe);
        return (pNewRegenreihe);
    }

    /// <summary>
    /// Appends a default series and overrides only its frequency text; any preset pairs from
    /// initDefault remain.
    /// </summary>
    public VsxRegenreihe createNewRegStat(String strHaeufigkeit)
    {
        VsxRegenreihe pNewRegenreihe = createNewEmptyRegStat();
        pNewRegenreihe.setHaeufigkeit(strHaeufigkeit);
        return (pNewRegenreihe);
    }

    /// <summary>
    /// Linear walk by position; returns null for any index outside 0..Count-1, including negatives,
    /// which the import parsers use to skip extra columns.
    /// </summary>
    public VsxRegenreihe getAtIndex(int index)
    {
        int cnt = 0;
        foreach (VsxRegenreihe pRR in m_ListVsxRegenreihe)
        {
            if (cnt == index)
            {
                return (pRR);
            }
            cnt++;
        }
        return (null);
    }

    /// <summary>
    /// Matches on trimmed text, not on numbers: " 0.20" matches "0.20", but "0.2" does not match
    /// "0.20". Only the first match is removed, and returning straight after Remove means the
    /// foreach enumerator never advances over the changed list.
    /// </summary>
    public Boolean delRegStat(String strHaeufigkeit)
    {
        foreach (VsxRegenreihe pRR in m_ListVsxRegenreihe)
        {
            if (pRR.getHaeufigkeit().Trim().CompareTo(strHaeufigkeit.Trim()) == 0)
            {
                m_ListVsxRegenreihe.Remove(pRR);
                return (true);
            }
        }
        return (false);
    }

    /// <summary>
    /// Frequencies as raw text in list order, one entry per series, duplicates kept.
    /// </summary>
    public List<String> getListHaeufigkeiten()
    {
        List<String> straList = new List<string>();
        foreach (VsxRegenreihe pRR in m_ListVsxRegenreihe)
        {
            String stra = pRR.getHaeufigkeit();
            straList.Add(stra);
        }
        return (straList);
    }

    /// <summary>
    /// Parses each stored frequency with VsxSystem.ExStrtoDbl and returns the first series within
    /// 1e-10 of the argument, or null if none is.
    /// </summary>
    public VsxRegenreihe findRegStat(double dblHaeufigkeit)
    {
        foreach (VsxRegenreihe pRR in m_ListVsxRegenreihe)
        {
            if (Math.Abs(VsxSystem.ExStrtoDbl(pRR.getHaeufigkeit()) - dblHaeufigkeit) < 1e-10)
            {
                return (pRR);
            }
        }
        return (null);
    }

    /// <summary>
    /// Numeric match after parsing, so "0.2" finds a series stored as "0.20", unlike delRegStat.
    /// </summary>
    public VsxRegenreihe findRegStat(String strHaeufigkeit)
    {
        double haeuf = VsxSystem.ExStrtoDbl(strHaeufigkeit);
        return (findRegStat(haeuf));
    }

    /// <summary>
    /// Same numeric test as findRegStat but returns the list position, or -1 when nothing matches.
    /// </summary>
    public int getIndexOfHaeufigkeit(double dblHaeufigkeit)
    {
        int cntRegenreihe = m_ListVsxRegenreihe.Count;
        for (int i = 0; i < cntRegenreihe; i++)
        {
            if (Math.Abs(VsxSystem.ExStrtoDbl(m_ListVsxRegenreihe[i].getHaeufigkeit()) - dblHaeufigkeit) < 1e-10)
            {
                return (i);
            }
        }
        return (-1);
    }

    public int getIndexOfHaeufigkeit(String strHaeufigkeit)
    {
        double haeuf = VsxSystem.ExStrtoDbl(strHaeufigkeit);
        return (getIndexOfHaeufigkeit(haeuf));
    }

    /// <summary>
    /// Returns the pasted text when an import succeeded and null otherwise. The error box here
    /// covers only an empty clipboard; format and size errors are reported inside
    /// processPastedKostraData. On success the result is written to the log.
    /// </summary>
    public String getDataFromClipboard()
    {
        String strData = Clipboard.GetText();
        if (strData.Length > 0)
        {
            int formVers = processPastedKostraData(strData);

            switch (formVers)
            {
                case 1:
                    {
                        VsxSystem.MsgBox("Einfügen von Kostra Regendaten aus der Zwischenablage beendet (KOSTRA-DWD).", 0);
                        logRegendaten();
                        return (strData);
                    }
                case 2:
                    {
                        VsxSystem.MsgBox("Einfügen von Kostra Regendaten aus der Zwischenablage beendet (KOSTRA-DWD 2010).", 0);
                        logRegendaten();
                        return (strData);
                    }
                default:
                    {
                        return (null);
                    }
            }
        }
        else
        {
            VsxSystem.MsgBox("Fehler beim Kopieren der Daten aus der Zwischenablage!", 0);
        }
        return (null);
    }

    /// <summary>
    /// Returns formKostraDWD, formKostraDWD2010, or 0 on rejection. Format and size are checked
    /// before setEmpty, so a rejected paste leaves the current series untouched.
    /// </summary>
    private int processPastedKostraData(String strData)
    {
        if (strData.Length == 0)
        {
            VsxSystem.MsgBox("Die Zwischenablage enthält keine Daten zum Importieren der Kostra Regendaten!", 0);
            return (0);
        }

        int formVers = formKostraUnknown;

        // The older layout is recognised by its title text. The 2010 layout needs all four tokens
        // somewhere in the text, not necessarily on the same line.
        if (strData.IndexOf("Niederschlagshöhen und -spenden") == -1)
        {
            if ((strData.IndexOf("Dauerstufe") > -1) && (strData.IndexOf("min") > -1) && (strData.IndexOf("hN") > -1) && (strData.IndexOf("rN") > -1))
            {
                formVers = formKostraDWD2010;
            }
            else
            {
                VsxSystem.MsgBox("Die Zwischenablage enthält inkorrekte Daten zum Importieren der Kostra Regendaten!" + "\n" + "Es fehlt die Kennung: >Niederschlagshöhen und -spenden< für das Kostra DWD Format oder die Kennung für das Kostra DWD 2010 Format.", 0);
                return (0);
            }
        }
        else
        {
            formVers = formKostraDWD;
        }

        // Checked after format detection: text under 3000 characters is rejected even when the
        // marker is present.
        if (strData.Length < 3000)
        {
            VsxSystem.MsgBox("Die Zwischenablage enthält nicht die nötige Datenmenge zum Importieren der Kostra Regendaten!", 0);
            return (0);
        }

        setEmpty();
        if (formVers == formKostraDWD)
        {
            m_strBemerkung = "Import aus Kostra Regendaten";
        }
        else if (formVers == formKostraDWD2010)
        {
            m_strBemerkung = "Import aus Kostra Regendaten DWD 2010";
        }
        m_strStation = "Kostra Regendaten";

        // Each new series is cleared again because createNewEmptyRegStat leaves frequency "0.2"
        // and possibly preset pairs, which would otherwise precede the imported values.
        for (int cnt = 0; cnt < this.NUM_REGSTAT_KOSTRA; cnt++)
        {
            VsxRegenreihe pNewRegenreihe = createNewEmptyRegStat();
            pNewRegenreihe.setEmpty();
        }

        // Only "\r\n" separates lines and empty entries are dropped. If the split yields a single
        // line nothing is parsed, although the eight blank series have already replaced the old
        // data.
        String[] separators = { "\r\n" };
        String[] strDataLines = strData.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        if (strDataLines.Length > 1)
        {
            for (int i = 0; i < strDataLines.Length; i++)
            {
                String strDataLine = strDataLines[i];
                if (formVers == formKostraDWD)
                {
                    processKostraDataLine(strDataLine);
                }
                else if (formVers == formKostraDWD2010)
                {
                    processKostraDataLineDWD2010(strDataLine);
                }
            }
        }
        return (formVers);
    }

    /// <summary>
    /// Lines shorter than 100 characters are skipped; the result is true in every case. The first
    /// 10 characters act as the row label and the rest holds the cells.
    /// </summary>
    private Boolean processKostraDataLineDWD2010(String strLine)
    {
        if (strLine.Length < 100)
        {
            return (true);
        }

        String strGuide1 = strLine.Substring(0, 10);
        String strDataLine = strLine.Substring(10);

        if (strGuide1.Contains("Dauerstufe") == true)
        {
            processWiederkehrzeitenDWD2010(strDataLine);
        }

        // "Dauerstufe" contains neither "min" nor "h", so the header row is not also handled as a
        // duration row.
        if ((strGuide1.Contains("min") == true) || (strGuide1.Contains("h") == true))
        {
            processNiederschlagsdauerSpendeDWD2010(strLine, strGuide1, strDataLine);
        }

        return (true);
    }

    /// <summary>
    /// Example: cells "1 a", "2 a", "5 a" become "1", "2", "5", giving frequencies 1.00, 0.50 and
    /// 0.20 for series 0, 1 and 2. Blank and repeated cells are dropped first, so series i takes
    /// the i-th distinct value. A value not above 1e-10 is skipped but still uses up its index,
    /// leaving that series' frequency blank. The "f2" format uses the current culture's decimal
    /// separator.
    /// </summary>
    private void processWiederkehrzeitenDWD2010(String strDataLine)
    {
        // some times there are empty cells, so define the separator to "Tab":
        String[] separatorsTab = { "\t" };
        String[] straWK = strDataLine.Split(separatorsTab, StringSplitOptions.RemoveEmptyEntries);
        List<String> straWK2 = new List<String>();
        for (int i = 0; i < straWK.Length; i++)
        {
            straWK[i] = straWK[i].Replace("a", "");
            straWK[i] = straWK[i].Trim();
            String str = straWK[i];
            if ((str.Length > 0) && (straWK2.Contains(str) == false))
            { 
                straWK2.Add(str); 
            }
        }

        for (int i = 0; i < straWK2.Count; i++)
        {
            double val = VsxSystem.ExStrtoDbl(straWK2[i]);
            if (val > 1e-10)
            {
                double haeufigkeit = 1.0 / val;
                String strVal = String.Format("{0:f2}", haeufigkeit);
                VsxRegenreihe pRegenreihe = getAtIndex(i);
                if (pRegenreihe != null)
                {
                    pRegenreihe.setHaeufigkeit(strVal);
                    pRegenreihe.setBezeichnung("Kostra DWD 2010 Regendaten: Häufigkeit: " + strVal);
                }
            }
        }
    }

    /// <summary>
    /// The duration comes from the row label with "h" and "min" removed. Hour labels are multiplied
    /// by 60, so a label of 6 h gives "360.0". Minute labels keep their trimmed text, for example
    /// "15". The cells hold two values per column, and series i takes the non-empty cell at 2i+1 as
    /// its rate, so series 0 uses cell 1 and series 1 uses cell 3.
    /// </summary>
    private void processNiederschlagsdauerSpendeDWD2010(String strLine, String strGuide1, String strDataLine)
    {
        String strTmp = strGuide1;
        strTmp = strTmp.Replace("h", "");
        strTmp = strTmp.Replace("min", "");
        strTmp = strTmp.Trim();

        String strRegendauer = strTmp;

        if (strGuide1.Contains("h") == true)
        {
            double dblVal = VsxSystem.ExStrtoDbl(strTmp) * 60;
            strRegendauer = String.Format("{0:f1}", dblVal);
        }
        else
        {
            strRegendauer = strTmp;
        }

        // some times there are empty cells, so define the separator to "Tab":
        String[] separatorsTab = { "\t" };
        String[] strRR2 = strDataLine.Split(separatorsTab, StringSplitOptions.RemoveEmptyEntries);
        List<String> straRR2 = new List<String>();
        for (int i = 0; i < strRR2.Length; i++)
        {
            strRR2[i] = strRR2[i].Trim();
            String str = strRR2[i];
            if (str.Length > 0)
            {
                straRR2.Add(str);
            }
        }

        for (int i = 0; i < this.NUM_REGSTAT_KOSTRA; i++)
        {
            VsxRegenreihe pRegenreihe = getAtIndex(i);
            if (pRegenreihe != null)
            {
                pRegenreihe.addRegendauer(strRegendauer);

                // Niederschlagshöhe [mm] hN // Grid field name "hN"
                String strRN1 = straRR2[i];
                // Niederschlagschlagsspende [l/s*ha] or [l/(s*ha)] rN // Grid field name "rN"
                String strRN2 = straRR2[(i * 2) + 1];

                pRegenreihe.addRegenspende(strRN2);
            }
        }
    }

    /// <summary>
    /// Fixed-width layout: strGuide1 is characters 0 to 9, strGuide2 is characters 5 to 9, and the
    /// cells start at character 10. Because shorter lines return early, index 9 always exists.
    /// </summary>
    private Boolean processKostraDataLine(String strLine)
    {
        if (strLine.Length < 100)
        {
            return (true);
        }

        String strGuide1 = strLine.Substring(0, 10);
        String strGuide2 = strLine.Substring(5, 5);
        String strDataLine = strLine.Substring(10);

        // Header row: the tenth character is the column bar 'I' and the label contains 'T'.
        if ((strGuide1.ElementAt(9) == 'I') && (strGuide1.Contains("T") == true))
        {
            processWiederkehrzeiten(strDataLine);
        }

        // Duration row: characters 5 to 9 are exactly "min I" or "h   I"; any other spacing is not
        // recognised.
        if ((strGuide2.CompareTo("min I") == 0) || (strGuide2.CompareTo("h   I") == 0))
        {
            processNiederschlagsdauerSpende(strLine, strGuide2, strDataLine);
        }

        return (true);
    }

    /// <summary>
    /// Space-separated tokens map to series by position. For example, a token of 0.5 gives
    /// frequency 1/0.5 = 2.00. Tokens that parse to zero or less are skipped but keep their
    /// position, so later tokens still go to their own series.
    /// </summary>
    private void processWiederkehrzeiten(String strDataLine)
    {
        String[] separatorsSpace = { " " };
        String[] straWK = strDataLine.Split(separatorsSpace, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < straWK.Length; i++)
        {
            double val = VsxSystem.ExStrtoDbl(straWK[i]);
            if (val > 1e-10)
            {
                double haeufigkeit = 1.0 / val;
                String strVal = String.Format("{0:f2}", haeufigkeit);
                VsxRegenreihe pRegenreihe = getAtIndex(i);
                if (pRegenreihe != null)
                {
                    pRegenreihe.setHaeufigkeit(strVal);
                    pRegenreihe.setBezeichnung("Kostra Regendaten: Häufigkeit: " + strVal);
                }
            }
        }
    }

    /// <summary>
    /// The duration is the first four characters of the line. For hour rows, " 12 " becomes 720.0.
    /// Minute rows keep the four characters as they are, leading spaces included, for example "
    /// 15".
    /// </summary>
    private void processNiederschlagsdauerSpende(String strLine, String strGuide2, String strDataLine)
    {
        String strRegendauer = strLine.Substring(0, 4);

        if (strGuide2.CompareTo("h   I") == 0)
        {
            double dblRegendauerMin = VsxSystem.ExStrtoDbl(strRegendauer) * 60.0;
            strRegendauer = String.Format("{0:f1}", dblRegendauerMin);
        }
        else
        {
            strRegendauer = strRegendauer;
        }

        String[] separatorsSpace = { " " };
        String[] strRR2 = strDataLine.Split(separatorsSpace, StringSplitOptions.RemoveEmptyEntries);
        // Tokens alternate between two values per column, and series cnt takes token 2*cnt+1 as
        // its rate.
        for (int cnt = 0; cnt < this.NUM_REGSTAT_KOSTRA; cnt++)
        {
            VsxRegenreihe pRegenreihe = getAtIndex(cnt);
            if (pRegenreihe != null)
            {
                pRegenreihe.addRegendauer(strRegendauer);

                // Niederschlagshöhe [mm] hN // Grid field name "hN"
                String strRN1 = strRR2[cnt];
                // Niederschlagschlagsspende [l/s*ha] or [l/(s*ha)] rN // Grid field name "rN"
                String strRN2 = strRR2[(cnt * 2) + 1];
                pRegenreihe.addRegenspende(strRN2);
            }
        }
    }

    /// <summary>
    /// Writes the header fields, then each series through logRegenreihe, in list order.
    /// </summary>
    private void logRegendaten()
    {
        VsxSystem.logMsg("Kennung  :" + m_strKennung.ToString(), 0);
        VsxSystem.logMsg("Dateiname:" + m_strDateiname.ToString(), 0);
        VsxSystem.logMsg("Bemerkung:" + m_strBemerkung.ToString(), 0);
        VsxSystem.logMsg("Station  :" + m_strStation.ToString(), 0);
        VsxSystem.logMsg("Regenreihen  :", 0);
        foreach (VsxRegenreihe pRR in m_ListVsxRegenreihe)
        {
            pRR.logRegenreihe();
        }
    }
}

/// <summary>
/// Serialisable mirror with public fields and a parameterless constructor, as XmlSerializer
/// requires; the list is written as Liste_Regenreihe with Regenreihe items.
/// </summary>
[XmlRoot("RegenDatenKostra")]
public class VsxRegenDatenKostraXmlSer
{
    public String Kennung;
    public String Dateiname;
    public String Bemerkung;
    public String Station;
    public String Zusatz1;
    public String Zusatz2;
    public String Zusatz3;

    [XmlArray("Liste_Regenreihe")]
    [XmlArrayItem("Regenreihe", typeof(VsxRegenreiheXmlSer))]
    public List<VsxRegenreiheXmlSer> ListeRegenreihe;

    public VsxRegenDatenKostraXmlSer()
    {
        Kennung = "";
        Dateiname = "";
        Bemerkung = "";
        Station = "";
        Zusatz1 = "";
        Zusatz2 = "";
        Zusatz3 = "";
        // Stays null until XmlSerializer fills it or the other constructor builds it;
        // getVsxRegenDatenKostra needs it non-null.
        ListeRegenreihe = null;
    }

    /// <summary>
    /// Snapshot of a VsxRegenDatenKostra; the series are converted in index order through
    /// getAtIndex.
    /// </summary>
    public VsxRegenDatenKostraXmlSer(VsxRegenDatenKostra data)
    {
        Kennung = data.getKennung();
        Dateiname = data.getDateiname();
        Bemerkung = data.getBemerkung();
        Station = data.getStation();
        Zusatz1 = data.getZusatz1();
        Zusatz2 = data.getZusatz2();
        Zusatz3 = data.getZusatz3();
        ListeRegenreihe = new List<VsxRegenreiheXmlSer>();
        int cnt = data.getNumRegenreihe();
        for (int i = 0; i < cnt; i++)
        {
            VsxRegenreiheXmlSer pObj = new VsxRegenreiheXmlSer(data.getAtIndex(i));
            ListeRegenreihe.Add(pObj);
        }
    }

    /// <summary>
    /// Rebuilds the live object from the fields. ListeRegenreihe must be non-null, and the series
    /// are appended in their XML order.
    /// </summary>
    public VsxRegenDatenKostra getVsxRegenDatenKostra()
    {
        VsxRegenDatenKostra pData = new VsxRegenDatenKostra(this.Kennung, this.Dateiname, this.Bemerkung, this.Station, this.Zusatz1, this.Zusatz2, this.Zusatz3);
        pData.removeElements();
        for (int i = 0; i < this.ListeRegenreihe.Count; i++)
        {
            VsxRegenreihe pObj = this.ListeRegenreihe[i].getObjFromXmlSer();
            pData.addElement(pObj);
        }
        return (pData);
    }
}


/// <summary>
/// One series: text metadata plus two parallel string lists, where duration i pairs with rate i.
/// Values stay text and are parsed only when compared.
/// </summary>
public class VsxRegenreihe
{
    String m_strHaeufigkeit;
    String m_strDatum;
    String m_strBearbeiter;
    String m_strBezeichnung;
    String m_strZusatz1;
    String m_strZusatz2;
    String m_strZusatz3;

    List<string> m_straRegendauer; // [min]
    List<string> m_straRegenspende; // [l/(s*ha)]

    
    /// <summary>
    /// A null or empty name keeps the "" set by allocMemory.
    /// </summary>
    public VsxRegenreihe(String strBezeichnung)
    {
        allocMemory();
        if (!String.IsNullOrEmpty(strBezeichnung))
        {
            m_strBezeichnung = strBezeichnung;
        }
    }

    public String getDatum()
    {
        return (m_strDatum);
    }

    public void setDatum(String str)
    {
        m_strDatum = str;
    }

    public String getBearbeiter()
    {
        return (m_strBearbeiter);
    }

    public void setBearbeiter(String str)
    {
        m_strBearbeiter = str;
    }

    public String getZusatz1()
    {
        return (m_strZusatz1);
    }

    public void setZusatz1(String str)
    {
        m_strZusatz1 = str;
    }

    public String getZusatz2()
    {
        return (m_strZusatz2);
    }

    public void setZusatz2(String str)
    {
        m_strZusatz2 = str;
    }

    public String getZusatz3()
    {
        return (m_strZusatz3);
    }

    public void setZusatz3(String str)
    {
        m_strZusatz3 = str;
    }


    private void allocMemory()
    {
        m_straRegendauer = new List<string>();
        m_straRegenspende = new List<string>();
        m_strHaeufigkeit = "";
        m_strDatum = "";
        m_strBearbeiter = "";
        m_strBezeichnung = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";
    }

    public void setHaeufigkeit(String strHaeufigkeit)
    {
        m_strHaeufigkeit = strHaeufigkeit;
    }

    public String getHaeufigkeit()
    {
        return (m_strHaeufigkeit);
    }

    public void setBezeichnung(String strBezeichnung)
    {
        m_strBezeichnung = strBezeichnung;
    }

    public String getBezeichnung()
    {
        return (m_strBezeichnung);
    }

    /// <summary>
    /// Number of complete duration/rate pairs: with 18 durations and 17 rates this returns 17, and
    /// logging and serialisation ignore the unpaired entry.
    /// </summary>
    public int getNumVals()
    {
        int cntDau = m_straRegendauer.Count;
        int cntSpe = m_straRegenspende.Count;
        return (Math.Min(cntDau, cntSpe));
    }

    public void setEmpty()
    {
        m_strBezeichnung = "";
        m_strHaeufigkeit = "";
        m_strDatum = "";
        m_strBearbeiter = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";
        m_straRegendauer.Clear();
        m_straRegenspende.Clear();
    }

    /// <summary>
    /// Unlike setEmpty, this keeps the name, frequency and other text fields.
    /// </summary>
    public void clearRegendauerSpende()
    {
        m_straRegendauer.Clear();
        m_straRegenspende.Clear();
    }

    /// <summary>
    /// Sets frequency "0.2" and, when presets are enabled, adds twelve durations from 15 to 720
    /// minutes with twelve matching rates.
    /// </summary>
    public void initDefault()
    {
        setEmpty();
        m_strHaeufigkeit = "0.2";
        m_strDatum = "";
        m_strBearbeiter = "";
        m_strZusatz1 = "";
        m_strZusatz2 = "";
        m_strZusatz3 = "";
        if (VsxSystem.setPresetValues() == true)
        {
            m_straRegendauer.Add("15");
            m_straRegendauer.Add("20");
            m_straRegendauer.Add("30");
            m_straRegendauer.Add("45");
            m_straRegendauer.Add("60");
            m_straRegendauer.Add("90");
            m_straRegendauer.Add("120");
            m_straRegendauer.Add("180");
            m_straRegendauer.Add("240");
            m_straRegendauer.Add("360");
            m_straRegendauer.Add("480");
            m_straRegendauer.Add("720");
            m_straRegenspende.Add("185.7");
            m_straRegenspende.Add("154.0");
            m_straRegenspende.Add("116.6");
            m_straRegenspende.Add("87.0");
            m_straRegenspende.Add("70.2");
            m_straRegenspende.Add("51.4");
            m_straRegenspende.Add("41.0");
            m_straRegenspende.Add("29.7");
            m_straRegenspende.Add("23.5");
            m_straRegenspende.Add("16.8");
            m_straRegenspende.Add("13.2");
            m_straRegenspende.Add("9.4");
        }
    }

    // Beispiel 1 - Regenreihe - KOSTRA
    // Haufigkeit n = 0,2
    // Regendauer [min] und Regenspenden [l/s·ha]
    public static VsxRegenreihe initRegenreihenBeispiel_N02()
    {
        VsxRegenreihe regReihe = new VsxRegenreihe("Beispiel 1, n=0,2");
        regReihe.setEmpty();
        regReihe.setHaeufigkeit("0.2");

        // Eighteen durations are paired by index with the eighteen rates below; the rates are
        // stored verbatim as text with comma decimals.
        regReihe.addRegendauer("5");
        regReihe.addRegendauer("10");
        regReihe.addRegendauer("15");
        regReihe.addRegendauer("20");
        regReihe.addRegendauer("30");
        regReihe.addRegendauer("45");
        regReihe.addRegendauer("60");
        regReihe.addRegendauer("90");
        regReihe.addRegendauer("120");
        regReihe.addRegendauer("180");
        regReihe.addRegendauer("240");
        regReihe.addRegendauer("360");
        regReihe.addRegendauer("540");
        regReihe.addRegendauer("720");
        regReihe.addRegendauer("1080");
        regReihe.addRegendauer("1440");
        regReihe.addRegendauer("2880");
        regReihe.addRegendauer("4320");

        regReihe.addRegenspende("338,9");
        regReihe.addRegenspende("204,6");
        regReihe.addRegenspende("152,6");
        regReihe.addRegenspende("124,0");
        regReihe.addRegenspende("92,6");
        regReihe.addRegenspende("69,2");
        regReihe.addRegenspende("56,4");
        regReihe.addRegenspende("42,0");
        regReihe.addRegenspende("34,1");
        regReihe.addRegenspende("25,4");
        regReihe.addRegenspende("20,7");
        regReihe.addRegenspende("15,4");
        regReihe.addRegenspende("11,5");
        regReihe.addRegenspende("9,3");
        regReihe.addRegenspende("3,8");
        regReihe.addRegenspende("5,5");
        regReihe.addRegenspende("3,0");
        regReihe.addRegenspende("2,3");

        return (regReihe);
    }

    // Beispiel 1 - Regenreihe - KOSTRA
    // Haufigkeit n = 1,0
    // Regendauer [min] und Regenspenden [l/s·ha]
    public static VsxRegenreihe initRegenreihenBeispiel_N10()
    {
        VsxRegenreihe regReihe = new VsxRegenreihe("Beispiel 1, n=1,0");
        regReihe.setEmpty();
        regReihe.setHaeufigkeit("1.0");

        regReihe.addRegendauer("5");
        regReihe.addRegendauer("10");
        regReihe.addRegendauer("15");
        regReihe.addRegendauer("20");
        regReihe.addRegendauer("30");
        regReihe.addRegendauer("45");
        regReihe.addRegendauer("60");
        regReihe.addRegendauer("90");
        regReihe.addRegendauer("120");
        regReihe.addRegendauer("180");
        regReihe.addRegendauer("240");
        regReihe.addRegendauer("360");
        regReihe.addRegendauer("540");
        regReihe.addRegendauer("720");
        regReihe.addRegendauer("1080");
        regReihe.addRegendauer("1440");
        regReihe.addRegendauer("2880");
        regReihe.addRegendauer("4320");

        regReihe.addRegenspende("201");
        regReihe.addRegenspende("127,1");
        regReihe.addRegenspende("97,2");
        regReihe.addRegenspende("80,4");
        regReihe.addRegenspende("61,5");
        regReihe.addRegenspende("47");
        regReihe.addRegenspende("38,9");
        regReihe.addRegenspende("28,9");
        regReihe.addRegenspende("23,4");
        regReihe.addRegenspende("17,3");
        regReihe.addRegenspende("14");
        regReihe.addRegenspende("10,4");
        regReihe.addRegenspende("7,7");
        regReihe.addRegenspende("6,3");
        regReihe.addRegenspende("4,6");
        regReihe.addRegenspende("3,8");
        regReihe.addRegenspende("2,2");
        regReihe.addRegenspende("1,7");

        return (regReihe);
    }

    /// <summary>
    /// Returns the new count; the two lists are not kept the same length here, so callers must add
    /// a duration and a rate for each pair.
    /// </summary>
    public int addRegendauer(String regendauer)
    {
        this.m_straRegendauer.Add(regendauer);
        return (m_straRegendauer.Count);
    }

    public int addRegenspende(String regenspende)
    {
        this.m_straRegenspende.Add(regenspende);
        return (m_straRegenspende.Count);
    }

    /// <summary>
    /// Returns null when the index is outside the list.
    /// </summary>
    public String getRegendauerAt(int index)
    {
        int cnt = m_straRegendauer.Count;
        if ((index > -1) && (index < cnt))
        {
            Object obj = m_straRegendauer[index];
            if (obj != null)
            {
                if (obj is String)
                {
                    return (obj.ToString());
                }
                else if (obj is StringBuilder)
                {
                    return ((obj as StringBuilder).ToString());
                }
            }
        }
        return (null);
    }

    public String getRegenspendeAt(int index)
    {
        int cnt = m_straRegenspende.Count;
        if ((index > -1) && (index < cnt))
        {
            Object obj = m_straRegenspende[index];
            if (obj != null)
            {
                if (obj is String)
                {
                    return (obj.ToString());
                }
                else if (obj is StringBuilder)
                {
                    return ((obj as StringBuilder).ToString());
                }
            }
        }
        return (null);
    }

    /// <summary>
    /// Returns the first position whose parsed duration lies within 1e-5 of the argument, or -1 if
    /// none does. In the example series, 60.0 matches "60" at index 6.
    /// </summary>
    public int getIndexFromRegendauer(double RegDauerT_gew)
    {
        int index = 0;
        foreach (String strRegDau in m_straRegendauer)
        {
            double dblVal = VsxSystem.ExStrtoDbl(strRegDau);
            if (Math.Abs(RegDauerT_gew - dblVal) < 1e-5)
            {
                return (index);
            }
            index++;
        }
        return (-1);
    }

    /// <summary>
    /// Logs the header fields, then one numbered line per complete pair, starting at 1.
    /// </summary>
    public void logRegenreihe()
    {
        VsxSystem.logMsg("Haeufigkeit:" + m_strHaeufigkeit.ToString(), 0);
        VsxSystem.logMsg("Datum      :" + m_strDatum.ToString(), 0);
        VsxSystem.logMsg("Bearbeiter :" + m_strBearbeiter.ToString(), 0);
        VsxSystem.logMsg("Bezeichnung:" + m_strBezeichnung.ToString(), 0);
        int cnt = getNumVals();
        VsxSystem.logMsg("Nr   Regendauer  Regenspende", 0);
        for (int i = 0; i < cnt; i++)
        {
            String strDau = getRegendauerAt(i);
            String strSpe = getRegenspendeAt(i);
            VsxSystem.logMsg((i + 1).ToString() + " | " + strDau + " | " + strSpe, 0);
        }
    }
}

/// <summary>
/// Serialisable mirror of VsxRegenreihe; AnzahlWerte records the pair count at export and is not
/// read back by getObjFromXmlSer.
/// </summary>
public class VsxRegenreiheXmlSer
{
    public String Haeufigkeit;
    public String Datum;
    public String Bearbeiter;
    public String Bezeichnung;
    public String Zusatz1;
    public String Zusatz2;
    public String Zusatz3;
    public int AnzahlWerte;

    [XmlArray("Liste_Regendauer")]
    [XmlArrayItem("RDauer", typeof(String))]
    public List<String> ListeRegendauer;

    [XmlArray("Liste_Regenspende")]
    [XmlArrayItem("Regenspende", typeof(String))]
    public List<String> ListeRegenspende;
    
    
    public VsxRegenreiheXmlSer() // Constructor 1
    {
        Haeufigkeit = "";
        Datum = "";
        Bearbeiter = "";
        Bezeichnung = "";
        Zusatz1 = "";
        Zusatz2 = "";
        Zusatz3 = "";
        AnzahlWerte = 0;
        ListeRegendauer = null;
        ListeRegenspende = null;
    }

    /// <summary>
    /// Copies only the first getNumVals pairs, so both exported lists always have equal length.
    /// </summary>
    public VsxRegenreiheXmlSer(VsxRegenreihe data) // Constructor 2
    {
        Haeufigkeit = data.getHaeufigkeit();
        Datum = data.getDatum();
        Bearbeiter = data.getBearbeiter();
        Bezeichnung = data.getBezeichnung();
        Zusatz1 = data.getZusatz1();
        Zusatz2 = data.getZusatz2();
        Zusatz3 = data.getZusatz3();

        ListeRegendauer = new List<String>();
        ListeRegenspende = new List<String>();

        AnzahlWerte = data.getNumVals();
        for (int i = 0; i < AnzahlWerte; i++)
        {
            String strDauer = data.getRegendauerAt(i);
            String strSpende = data.getRegenspendeAt(i);
            ListeRegendauer.Add(strDauer);
            ListeRegenspende.Add(strSpende);
        }
    }

    /// <summary>
    /// setEmpty wipes the name the constructor just stored, which is why setBezeichnung follows it.
    /// Both lists must be non-null and are copied independently, without checking AnzahlWerte.
    /// </summary>
    public VsxRegenreihe getObjFromXmlSer()
    {
        VsxRegenreihe pReg = new VsxRegenreihe(this.Bezeichnung);
        pReg.setEmpty();
        pReg.setBezeichnung(this.Bezeichnung);
        pReg.setHaeufigkeit(this.Haeufigkeit);
        pReg.setDatum(this.Datum);
        pReg.setBearbeiter(this.Bearbeiter);
        pReg.setZusatz1(this.Zusatz1);
        pReg.setZusatz2(this.Zusatz2);
        pReg.setZusatz3(this.Zusatz3);

        for (int i = 0; i < ListeRegendauer.Count; i++)
        {
            String val = ListeRegendauer[i];
            pReg.addRegendauer(val);
        }

        for (int i = 0; i < ListeRegenspende.Count; i++)
        {
            String val = ListeRegenspende[i];
            pReg.addRegenspende(val);
        }

        return (pReg);
    }
}
