using System;

// Basisklasse für Versicherungselemente zur Gafik-Berechnung

public abstract class VsxBaseEltCalcGraph : PrjBaseEltCalc
{
    // die Berechnung von Formulardaten und Grafikdaten wird separat vollzogen.

    // Klassenkonstante
    public static int CM_TABLE = 0;         // menue: display table
    /// <summary>
    /// Mode values are compared against the mode argument of processCalc.
    /// </summary>
    public static int CM_GRAPH_1 = 1;       // menue: display graph der Speichervolumens des Beckens
    public static int CM_GRAPH_2 = 2;       // menue: display 
    public static int CM_GRAPH_3 = 3;       // menue: display 
    public static int CM_GRAPH_4 = 4;       // menue: display 
    public static int CM_GRAPH_5 = 5;       // menue: display


    // Klassenkonstante
    public static int CX_GRAPH_VBAR = 11;    // vertical bar graph
    /// <summary>
    /// The graph style values (11–13) and axis style values (21–22) use separate ranges, so the two
    /// kinds are not confused.
    /// </summary>
    public static int CX_GRAPH_XYSCATTERA_EX = 12;   // allowed linear regre
    public static int CX_GRAPH_XYSCATTERA = 13;      // xy curve, NO regression

    public static int CX_AXIS_XYSCATTER = 21;    // scatter data
    public static int CX_AXIS_CLASSIC = 22;      // normal (bar graph)

    /// <summary>
    /// Created in the constructor, so it is never null unless it is replaced through the setter.
    /// </summary>
    private VsxChartData chartData;         // ChartData in der Klasse VsxChartData ist flexibel genug im Grafikmodus (unsymetrisch-Array)



    // statische Felder
    public static int nArrBodendurchlbeiwKF = 15;
    /// <summary>
    /// The 15 entries match nArrBodendurchlbeiwKF; change the count together with the array.
    /// </summary>
    public static string[] strArrArrBodendurchlbeiwKF ={
            "5.0e-7", "7.5e-7", "1.0e-6", "2.5e-6", "5.0e-6", "7.5e-6",
            "1.0e-5", "2.5e-5", "5.0e-5", "7.5e-5", "1.0e-4", 
            "2.5e-4", "5.0e-4", "7.5e-4", "1.0e-3"
    };

    public static int nArrDauerBemRegenT = 2;
    /// <summary>
    /// Two entries, matching nArrDauerBemRegenT.
    /// </summary>
    public static string[] strArrDauerBemRegenT = { "10", "15" };



    // Konstruktoren
    public VsxBaseEltCalcGraph()
        : base()
    {
        this.chartData = new VsxChartData();
    }


    // Destruktor
    ~VsxBaseEltCalcGraph() { }


    // setter getter
    public VsxChartData ChartData
    {
        get { return this.chartData; }
        set { this.chartData = value; }
    }


    // statische methode
    public static bool processGraph(VsxChartData chartData)
    {
        // Writes the chart data to an exchange XML file, then starts the charting executable,
        // which is expected to read it.
        bool bRes = false;
        VsxChartDataXmlSer objToSerialize = new VsxChartDataXmlSer(chartData);

        // The external process is started only if serialization succeeded; the result reports
        // failure of either step.
        bRes = VsxSerialization.Current.SerializeChartData(objToSerialize, "VsxChartDataExc.xml");

        if (bRes == true)
        {
            // über Läufweg ausgeführt
            string strExeFile = "VsxCharting.exe";
            string strIdentStr = null;
            bRes = VsxSystem.startProcess(strExeFile, strIdentStr);
        }
        return bRes;
    }


}// end class
