/*
 * Holds the data for a chart: a title, two style codes, a single-Y-axis flag and a list of curves.
 * Each curve has X and Y value lists, annotation lists, labels, a legend and optional axis ranges.
 * Each runtime class has a twin with public fields and XmlSerializer attributes that give the
 * German element names. The XmlSer constructors copy a runtime object into that form, and
 * getObjFromXmlSer builds a new runtime object back. Value lists are copied item by item in both
 * directions, so the two forms share no lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace VersickerungsExpert {
  /// <summary>
  /// this class is for transfer of data to the panel Chart
  /// </summary>
  public class VsxChartData {
    string m_strTitel;
    /// <summary>
    /// Style codes are only stored and copied here; this class gives them no meaning. setEmpty
    /// resets them to 0.
    /// </summary>
    long m_dwGraphStyle = 0;
    long m_dwAxisStyle = 0;
    bool m_bSingleYAxis = false;
    /// <summary>
    /// Owned list of curves in drawing order; the ListCurveData setter replaces it with the
    /// caller's list, which is then shared.
    /// </summary>
    private List<VsxChartSingleCurve> listCurveData = new List<VsxChartSingleCurve>();

    public VsxChartData() {
      // The effective default for SingleYAxis is true, matching the XmlSer default and the reset
      // in removeAllCurves.
      m_bSingleYAxis = true;
    }

    ~VsxChartData() {
    }

    /// <summary>
    /// Appends a new empty curve and returns it so the caller can fill it in place.
    /// </summary>
    public VsxChartSingleCurve addSingleCurveData() {
      VsxChartSingleCurve newCurveData = new VsxChartSingleCurve();
      return addSingleCurveData(newCurveData);
    }

    /// <summary>
    /// No null or duplicate check: the same instance added twice appears twice. The argument is
    /// returned for chaining.
    /// </summary>
    public VsxChartSingleCurve addSingleCurveData(VsxChartSingleCurve singleCurveData) {
      listCurveData.Add(singleCurveData);
      return singleCurveData;
    }

    public List<VsxChartSingleCurve> ListCurveData {
      set { listCurveData = value; }
      get { return listCurveData; }
    }



    public string Titel {
      set { m_strTitel = value; }
      get { return m_strTitel; }
    }

    public long GraphStyle {
      set { m_dwGraphStyle = value; }
      get { return m_dwGraphStyle; }
    }
    public long AxisStyle {
      set { m_dwAxisStyle = value; }
      get { return m_dwAxisStyle; }
    }

    public bool SingleYAxis {
      set { m_bSingleYAxis = value; }
      get { return m_bSingleYAxis; }
    }

    /// <summary>
    /// Resets title and style codes, then removes the curves and resets SingleYAxis to true. The
    /// removed curve objects are not emptied.
    /// </summary>
    public void setEmpty() {
      m_strTitel = "";
      m_dwGraphStyle = 0;
      m_dwAxisStyle = 0;
      removeAllCurves();
    }

    /// <summary>
    /// Also resets SingleYAxis to true, so callers that want two axes must set it again after
    /// clearing.
    /// </summary>
    public void removeAllCurves() {
      m_bSingleYAxis = true;
      listCurveData.Clear();
    }

  } // end of class VsxChartData











  /// <summary>
  /// This class is for serialization of class VsxChartData
  /// to xml.
  /// </summary>
  [XmlRoot("VsxGrafikDaten")]
  public class VsxChartDataXmlSer {
    /// <summary>
    /// Public fields are what XmlSerializer writes; each becomes an element with the field's name
    /// under the "VsxGrafikDaten" root.
    /// </summary>
    public string Titel;
    public long GraphStyle;
    public long AxisStyle;
    public bool SingleYAxis;

    /// <summary>
    /// The curve list is written as a "Liste_GrafikDaten" wrapper with one "Grafikdatum" element
    /// per curve.
    /// </summary>
    [XmlArray("Liste_GrafikDaten"), XmlArrayItem("Grafikdatum", typeof(VsxChartSingleCurveXmlSer))]
    public List<VsxChartSingleCurveXmlSer> ListChartData;

    /// <summary>
    /// for serialization
    /// </summary>
    public VsxChartDataXmlSer() {
      Titel = "";
      GraphStyle = 0;
      AxisStyle = 0;
      SingleYAxis = true;
      // Left null for the deserializer to fill; getObjFromXmlSer reads its Count, so it must be
      // non-null by then.
      ListChartData = null;
    }

    /// <summary>
    /// constructor to generate a serializable object from a VsxChartData object
    /// </summary>
    /// <param name="data"></param>
    public VsxChartDataXmlSer(VsxChartData data) {
      // Scalars are copied directly; each curve is wrapped in its own XmlSer object in list order.
      Titel = data.Titel;
      GraphStyle = data.GraphStyle;
      AxisStyle = data.AxisStyle;
      SingleYAxis = data.SingleYAxis;
      ListChartData = new List<VsxChartSingleCurveXmlSer>();

      foreach (VsxChartSingleCurve singleCurveData in data.ListCurveData) {
        ListChartData.Add(new VsxChartSingleCurveXmlSer(singleCurveData));
      }
    } // end of constructor VsxChartDataXmlSer

    public VsxChartData getObjFromXmlSer() {
      VsxChartData objFromXmlSer = new VsxChartData();

      // setEmpty runs before the assignments, so the stored SingleYAxis value wins over the reset
      // it performs.
      objFromXmlSer.setEmpty();
      objFromXmlSer.Titel = Titel;
      objFromXmlSer.GraphStyle = GraphStyle;
      objFromXmlSer.AxisStyle = AxisStyle;
      objFromXmlSer.SingleYAxis = SingleYAxis;

      // Curves are rebuilt in stored order, each through its own getObjFromXmlSer, so the
      // resulting chart owns new curve objects.
      for (int i = 0; i < ListChartData.Count; i++) {
        VsxChartSingleCurve newCurveData = ListChartData[i].getObjFromXmlSer();

        objFromXmlSer.addSingleCurveData(newCurveData);
      }

      return objFromXmlSer;

    } // end of method getObjFromXmlSer
  } // end of class VsxChartDataXmlSer











  /// <summary>
  /// One curve: X and Y values are kept in separate lists, and nothing here keeps their lengths
  /// equal or pairs them. The range limits are stored next to their SetRange flags, and this class
  /// does not tie the two together.
  /// </summary>
  public class VsxChartSingleCurve {
    long m_lVarTypeID = 0;
    /// <summary>
    /// Lists exist from construction, so add and clear methods work at once; the property setters
    /// swap in the caller's list without copying.
    /// </summary>
    List<double> m_ArrY = new List<double>();
    List<double> m_ArrX = new List<double>();
    List<string> m_ArrAnnoX = new List<string>();
    List<string> m_ArrAnnoY = new List<string>();
    /// <summary>
    /// The string fields start as null, unlike the XmlSer twin, which starts them as "".
    /// </summary>
    string m_strVarName;
    string m_strYLabel;
    string m_strXLabel;
    string m_strVarEinheit;
    string m_strLegend;
    bool m_bDoDrawLegendX = false;
    bool m_bSetRangeY = false;
    Double m_dblRangeYMin = 0;
    Double m_dblRangeYMax = 0;
    bool m_bSetRangeX = false;
    Double m_dblRangeXMin = 0;
    Double m_dblRangeXMax = 0;
    bool m_bLogX = false;
    public VsxChartSingleCurve() {
    }

    ~VsxChartSingleCurve() {
    }

    public long VarTypeID {
      set { m_lVarTypeID = value; }
      get { return m_lVarTypeID; }
    }

    public List<double> ArrY {
      set { m_ArrY = value; }
      get { return m_ArrY; }
    }

    public List<double> ArrX {
      set { m_ArrX = value; }
      get { return m_ArrX; }
    }

    public List<string> ArrAnnoY {
      set { m_ArrAnnoY = value; }
      get { return m_ArrAnnoY; }
    }

    public List<string> ArrAnnoX {
      set { m_ArrAnnoX = value; }
      get { return m_ArrAnnoX; }
    }

    public string VarName {
      set { m_strVarName = value; }
      get { return m_strVarName; }
    }

    public string YLabel {
      set { m_strYLabel = value; }
      get { return m_strYLabel; }
    }

    public string XLabel {
      set { m_strXLabel = value; }
      get { return m_strXLabel; }
    }

    public string VarEinheit {
      set { m_strVarEinheit = value; }
      get { return m_strVarEinheit; }
    }

    public string Legend {
      set { m_strLegend = value; }
      get { return m_strLegend; }
    }

    public bool DoDrawLegendX {
      set { m_bDoDrawLegendX = value; }
      get { return m_bDoDrawLegendX; }
    }

    public bool SetRangeY {
      set { m_bSetRangeY = value; }
      get { return m_bSetRangeY; }
    }

    public bool SetRangeX {
      set { m_bSetRangeX = value; }
      get { return m_bSetRangeX; }
    }

    public bool LogX {
      set { m_bLogX = value; }
      get { return m_bLogX; }
    }

    public double RangeYMin {
      set { m_dblRangeYMin = value; }
      get { return m_dblRangeYMin; }
    }

    public double RangeYMax {
      set { m_dblRangeYMax = value; }
      get { return m_dblRangeYMax; }
    }

    public double RangeXMin {
      set { m_dblRangeXMin = value; }
      get { return m_dblRangeXMin; }
    }

    public double RangeXMax {
      set { m_dblRangeXMax = value; }
      get { return m_dblRangeXMax; }
    }

    // -------------------------------------------------

    public void addX(double x) {
      m_ArrX.Add(x);
    }

    /// <summary>
    /// add a value to to array ArrY
    /// </summary>
    /// <param name="y"></param>
    public void addY(double y) {
      m_ArrY.Add(y);
    }

    public void addAnnoX(string anno_x) {
      m_ArrAnnoX.Add(anno_x);
    }

    public void addAnnoY(string anno_y) {
      m_ArrAnnoY.Add(anno_y);
    }

    /// <summary>
    /// Removes values but keeps the annotations; labels, legend and ranges are untouched.
    /// </summary>
    public void clearPoints() {
      m_ArrY.Clear();
      m_ArrX.Clear();
    }

    /// <summary>
    /// Clears all four lists but leaves labels, legend, flags and ranges as they are.
    /// </summary>
    public void setEmpty() {
      m_ArrY.Clear();
      m_ArrX.Clear();
      m_ArrAnnoY.Clear();
      m_ArrAnnoX.Clear();
    }

  } // end of class  VsxChartSingleCurve














  /// <summary>
  /// This class is for serialization of class VsxChartSingleCurve
  /// to xml.
  /// </summary>
  public class VsxChartSingleCurveXmlSer {
    /// <summary>
    /// Public fields for XmlSerializer; non-list fields are written as elements named after the
    /// field.
    /// </summary>
    public long VarTypeID;

    /// <summary>
    /// Each list gets its own wrapper element and item name, such as "Liste_YWerte" containing
    /// "YWert" items.
    /// </summary>
    [XmlArray("Liste_YWerte"), XmlArrayItem("YWert", typeof(Double))]
    public List<double> ArrY;

    [XmlArray("Liste_XWerte"), XmlArrayItem("XWert", typeof(Double))]
    public List<double> ArrX;

    [XmlArray("Liste_BezYWerte"), XmlArrayItem("BezYWert", typeof(string))]
    public List<string> ArrAnnoY;

    [XmlArray("Liste_BezXWerte"), XmlArrayItem("BezXWert", typeof(string))]
    public List<string> ArrAnnoX;

    public string VarName;
    public string YLabel;
    public string XLabel;
    public string VarEinheit;
    public string Legend;
    public bool DoDrawLegendX;
    public bool SetRangeY;
    public double RangeYMin;
    public double RangeYMax;
    public bool SetRangeX;
    public double RangeXMin;
    public double RangeXMax;
    public bool LogX;

    /// <summary>
    /// for serialization
    /// </summary>
    public VsxChartSingleCurveXmlSer() {
      // Defaults used when XML lacks an element: lists null, strings empty, flags false, ranges 0.
      VarTypeID = 0;
      ArrY = null;
      ArrX = null;
      ArrAnnoY = null;
      ArrAnnoX = null;
      VarName = "";
      YLabel = "";
      XLabel = "";
      VarEinheit = "";
      Legend = "";
      DoDrawLegendX = false;
      SetRangeY = false;
      RangeYMin = 0;
      RangeYMax = 0;
      SetRangeX = false;
      RangeXMin = 0;
      RangeXMax = 0;
      LogX = false;

    }

    /// <summary>
    /// constructor to generate a serializable object from a VsxChartSingleCurve object
    /// </summary>
    /// <param name="data"></param>
    public VsxChartSingleCurveXmlSer(VsxChartSingleCurve data) {
      // The four lists are copied item by item into new lists, so later edits to the runtime curve
      // do not change this object. The source lists must be non-null.
      VarTypeID = data.VarTypeID;
      ArrY = new List<double>();
      for (int i = 0; i < data.ArrY.Count; i++) {
        ArrY.Add(data.ArrY[i]);
      }
      ArrX = new List<double>();
      for (int i = 0; i < data.ArrX.Count; i++) {
        ArrX.Add(data.ArrX[i]);
      }
      ArrAnnoY = new List<string>();
      for (int i = 0; i < data.ArrAnnoY.Count; i++) {
        ArrAnnoY.Add(data.ArrAnnoY[i]);
      }
      ArrAnnoX = new List<string>();
      for (int i = 0; i < data.ArrAnnoX.Count; i++) {
        ArrAnnoX.Add(data.ArrAnnoX[i]);
      }
      VarName = data.VarName;
      YLabel = data.YLabel;
      XLabel = data.XLabel;
      VarEinheit = data.VarEinheit;
      Legend = data.Legend;
      DoDrawLegendX = data.DoDrawLegendX;
      SetRangeY = data.SetRangeY;
      RangeYMin = data.RangeYMin;
      RangeYMax = data.RangeYMax;
      SetRangeX = data.SetRangeX;
      RangeXMin = data.RangeXMin;
      RangeXMax = data.RangeXMax;
      LogX = data.LogX;
    } // end of constructor VsxChartSingleCurveXmlSer

    /// <summary>
    /// All four lists must be non-null here, because each loop reads Count. A curve built by the
    /// other constructor satisfies this.
    /// </summary>
    public VsxChartSingleCurve getObjFromXmlSer() {
      VsxChartSingleCurve objFromXmlSer = new VsxChartSingleCurve();

      objFromXmlSer.setEmpty();
      objFromXmlSer.VarTypeID = VarTypeID;
      // Items are added into the new curve's own lists rather than assigning these lists, so the
      // two objects share nothing.
      for (int i = 0; i < ArrY.Count; i++) {
        objFromXmlSer.ArrY.Add(ArrY[i]);
      }
      for (int i = 0; i < ArrX.Count; i++) {
        objFromXmlSer.ArrX.Add(ArrX[i]);
      }
      for (int i = 0; i < ArrAnnoY.Count; i++) {
        objFromXmlSer.ArrAnnoY.Add(ArrAnnoY[i]);
      }
      for (int i = 0; i < ArrAnnoX.Count; i++) {
        objFromXmlSer.ArrAnnoX.Add(ArrAnnoX[i]);
      }
      objFromXmlSer.VarName = VarName;
      objFromXmlSer.YLabel = YLabel;
      objFromXmlSer.XLabel = XLabel;
      objFromXmlSer.VarEinheit = VarEinheit;
      objFromXmlSer.Legend = Legend;
      objFromXmlSer.DoDrawLegendX = DoDrawLegendX;
      objFromXmlSer.SetRangeY = SetRangeY;
      objFromXmlSer.RangeYMin = RangeYMin;
      objFromXmlSer.RangeYMax = RangeYMax;
      objFromXmlSer.SetRangeX = SetRangeX;
      objFromXmlSer.RangeXMin = RangeXMin;
      objFromXmlSer.RangeXMax = RangeXMax;
      objFromXmlSer.LogX = LogX;

      return objFromXmlSer;

    } // ende of method getObjFromXmlSer
  } // end of class VsxChartSingleCurveXmlSer

} // end of namespace VersickerungsExpert
