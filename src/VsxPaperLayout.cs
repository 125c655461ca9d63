/*
 * Keeps page-layout settings for drawing to screen or printer: start offsets, font sizes and line
 * spacing scaled by an enlargement factor, and page-numbering state. init sets the defaults and
 * derives the font sizes. getStartPointX and getStartPointY choose print or screen offsets from
 * the device context.
 */
using System.Windows;

public class VsxPaperLayout
{
    private int m_pointStartPrintX;
    private int m_pointStartPrintY;
    private int m_pointStartScreenX;
    private int m_pointStartScreenY;

    private int m_intFontSizeLogo;
    private int m_intFontSizeNormal;
    private int m_intFontSizeSmall;
    private int m_intFontSizeTitel;
    private int m_intDYLines;
    private int m_intDYLinesSmall;

    private bool m_bShowPageNumber;
    private int m_iPageNumber;
    private int m_iMaxPages;

    private double m_dblFactEnlarge;
    private double m_dblFactEnlargeScreen;
    private double m_dblFactEnlargePrint;

    public VsxPaperLayout()
    {
        init();
    }

    public void showPageNumber(bool show)
    {
        m_bShowPageNumber = show;
    }

    public bool isShowPageNumber()
    {
        return m_bShowPageNumber;
    }

    public void setPageNumber(int nr)
    {
        m_iPageNumber = nr;
    }

    public int getPageNumber()
    {
        return m_iPageNumber;
    }

    public void setMaxPage(int max)
    {
        m_iMaxPages = max;
    }

    public int getMaxPage()
    {
        return m_iMaxPages;
    }

    public int FontSizeTitel
    {
        get { return m_intFontSizeTitel; }
        set { m_intFontSizeTitel = value; }
    }
    public int FontSizeNormal
    {
        get { return m_intFontSizeNormal; }
        set { m_intFontSizeNormal = value; }
    }
    public int FontSizeSmall
    {
        get { return m_intFontSizeSmall; }
        set { m_intFontSizeSmall = value; }
    }
    public int FontSizeLogo
    {
        get { return m_intFontSizeLogo; }
        set { m_intFontSizeLogo = value; }
    }
    public int DYLines
    {
        get { return m_intDYLines; }
        set { m_intDYLines = value; }
    }
    public double FactEnlarge
    {
        get { return m_dblFactEnlarge; }
        set { m_dblFactEnlarge = value; }
    }


    /// <summary>
    /// The factor is set before initFontSizes because the sizes are scaled by it; it starts at the
    /// screen factor. Page numbering starts at page 1 of 1 and is shown.
    /// </summary>
    public void init()
    {
        m_pointStartPrintX = 16;
        m_pointStartPrintY = 10;

        m_pointStartScreenX = 10;
        m_pointStartScreenY = 20;

        m_dblFactEnlargeScreen = 1.0;
        m_dblFactEnlargePrint = 1.0;
        m_dblFactEnlarge = m_dblFactEnlargeScreen;

        initFontSizes();
        m_iMaxPages = 1;
        m_iPageNumber = 1;
        m_bShowPageNumber = true;
    }
    /// <summary>
    /// Base sizes are restored before scaling, so repeated calls do not compound. Changing
    /// FactEnlarge alone has no effect until this runs. The int cast truncates: at factor 1.5,
    /// Normal 12 becomes 18, Logo 25 becomes 37 and Titel 23 becomes 34.
    /// </summary>
    public void initFontSizes()
    {
        m_intFontSizeLogo = 25;
        m_intFontSizeNormal = 12;
        m_intFontSizeSmall = 10;
        m_intFontSizeTitel = 23;
        m_intDYLines = 4;
        m_intDYLinesSmall = 2;

        m_intFontSizeLogo = (int)(m_intFontSizeLogo * m_dblFactEnlarge);
        m_intFontSizeNormal = (int)(m_intFontSizeNormal * m_dblFactEnlarge);
        m_intFontSizeSmall = (int)(m_intFontSizeSmall * m_dblFactEnlarge);
        m_intFontSizeTitel = (int)(m_intFontSizeTitel * m_dblFactEnlarge);
        m_intDYLines = (int)(m_intDYLines * m_dblFactEnlarge);

        m_intDYLinesSmall = (int)(m_intDYLinesSmall * m_dblFactEnlarge);
    }


    /// <summary>
    /// Printing starts at x 16 and the screen at x 10; getStartPointY likewise gives 10 for
    /// printing and 20 for the screen.
    /// </summary>
    public int getStartPointX(VsxDevContext dc)
    {
        if (dc.IsPrinting)
            return m_pointStartPrintX;
        else 
            return m_pointStartScreenX;
    }

    public int getStartPointY(VsxDevContext dc)
    {
        if (dc.IsPrinting)
            return m_pointStartPrintY;
        else
            return m_pointStartScreenY;
    }

    ~VsxPaperLayout()
    {
    }

}
