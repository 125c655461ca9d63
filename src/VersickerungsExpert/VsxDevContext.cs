/*
 * Wraps a WPF DrawingContext behind a small drawing interface with integer codes for text
 * alignment and colour, a selected font and a printing flag. DrawContext must be assigned before
 * anything is drawn, and SelFont as well for text. Otherwise each draw method returns false and
 * draws nothing. Alignment and colour are kept between calls and turned into WPF values on every
 * text draw. Bitmaps come either from a URI or from a System.Drawing.Bitmap and are stretched into
 * the given rectangle.
 */
using System;
using System.Windows;

namespace VersickerungsExpert {
  public class VsxDevContext {

    /// <summary>
    /// Alignment codes read by convertAlignment; any value other than left, right or center falls
    /// back to left.
    /// </summary>
    public static int TA_UNDEF = 0;
    public static int TA_LEFT = 1;
    public static int TA_RIGHT = 2;
    public static int TA_CENTER = 3;

    /// <summary>
    /// Colour codes read by convertTextColor; any value other than black, blue or orange falls back
    /// to black.
    /// </summary>
    public static int TC_UNDEF = 0;
    public static int TC_BLACK = 1;
    public static int TC_BLUE = 2;
    public static int TC_ORANGE = 3;

    /// <summary>
    /// Only stored and returned through IsPrinting; no drawing method here reads it.
    /// </summary>
    bool m_IsPrinting = false;
    /// <summary>
    /// Null until DrawContext is set; every draw method checks it first and returns false while it
    /// is null.
    /// </summary>
    System.Windows.Media.DrawingContext m_drawContext;
    VsxSelFont m_selFont;
    int m_Alignment = TA_LEFT;
    int m_TextColor = TC_BLACK;

    public VsxDevContext() {
      m_IsPrinting = false;
      m_Alignment = TA_LEFT;
    }

    ~VsxDevContext() {
    }

    public VsxSelFont SelFont {
      set { m_selFont = value; }
      get { return m_selFont; }
    }

    public int TextColor {
      set { m_TextColor = value; }
      get { return m_TextColor; }
    }

    /// <summary>
    /// Any integer is accepted and true is always returned; an unknown code later draws as
    /// left-aligned.
    /// </summary>
    public bool SetTextAlign(int align) {
      m_Alignment = align;
      return true;
    }

    private System.Windows.TextAlignment convertAlignment() {
      if (m_Alignment == TA_LEFT) {
        return System.Windows.TextAlignment.Left;
      }
      if (m_Alignment == TA_RIGHT) {
        return System.Windows.TextAlignment.Right;
      }
      if (m_Alignment == TA_CENTER) {
        return System.Windows.TextAlignment.Center;
      }
      return System.Windows.TextAlignment.Left; // default
    } // end of convertAlignment

    private System.Windows.Media.SolidColorBrush convertTextColor() {
      if (m_TextColor == TC_BLACK) {
        return System.Windows.Media.Brushes.Black;
      }
      if (m_TextColor == TC_BLUE) {
        return System.Windows.Media.Brushes.Blue;
      }
      if (m_TextColor == TC_ORANGE) {
        return System.Windows.Media.Brushes.Orange;
      }
      return System.Windows.Media.Brushes.Black; // default
    } // end of convertTextColor

    /// <summary>
    /// Draws the string at the rectangle's top-left corner with the font height as size, invariant
    /// culture and left-to-right flow. Unlike TextOut, no underline is applied.
    /// </summary>
    public bool DrawText(string strText, int lenText, VsxRect rect) {
      if (m_drawContext == null) {
        return false;
      }

      if (m_selFont == null) {
        return false;
      }

      double fontSize = m_selFont.Height;
      System.Windows.Media.SolidColorBrush textColor = convertTextColor();

      System.Windows.Media.FormattedText ft = new System.Windows.Media.FormattedText(
          strText, System.Globalization.CultureInfo.InvariantCulture, System.Windows.FlowDirection.LeftToRight, m_selFont.TheTypeface, fontSize, textColor);

      ft.TextAlignment = convertAlignment();

      m_drawContext.DrawText(ft, new System.Windows.Point(rect.Left, rect.Top));

      return true;

    } // end of method DrawText

    /// <summary>
    /// Same text setup as DrawText, placed at the given point, and underlined when the selected
    /// font reports underline.
    /// </summary>
    public bool TextOut(int xpnt, int ypnt, string strText) {
      if (m_drawContext == null) {
        return false;
      }

      if (m_selFont == null) {
        return false;
      }

      double fontSize = m_selFont.Height;
      System.Windows.Media.SolidColorBrush textColor = convertTextColor();

      System.Windows.Media.FormattedText ft = new System.Windows.Media.FormattedText(
          strText, System.Globalization.CultureInfo.InvariantCulture, System.Windows.FlowDirection.LeftToRight, m_selFont.TheTypeface, fontSize, textColor);

      ft.TextAlignment = convertAlignment();
      if (m_selFont.getUnderline()) {
        ft.SetTextDecorations(System.Windows.TextDecorations.Underline);
      }

      m_drawContext.DrawText(ft, new System.Windows.Point(xpnt, ypnt));

      return true;
    } // end of method TextOut

    /// <summary>
    /// A null brush gives an outline only, with a black pen of width 1. The WPF Rect built from two
    /// corner points spans both corners, so swapped corners still draw.
    /// </summary>
    public bool DrawRectangle(VsxRect rect) {

      // ref: http://msdn.microsoft.com/de-de/library/aa970668.aspx
      if (m_drawContext == null) {
        return false;
      }

      m_drawContext.DrawRectangle(null, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), new System.Windows.Rect(new System.Windows.Point(rect.Left, rect.Top), new System.Windows.Point(rect.Right, rect.Bottom)));

      return true;
    } // end of method DrawRectangle

    /// <summary>
    /// Thinner black pen of width 0.5 than the rectangle outline.
    /// </summary>
    public bool DrawLine(int xa, int ya, int xe, int ye) {

      // Quelle: http://msdn.microsoft.com/de-de/library/aa970276.aspx
      // ref: http://msdn.microsoft.com/de-de/library/aa970668.aspx

      if (m_drawContext == null) {
        return false;
      }

      m_drawContext.DrawLine(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.5), new System.Windows.Point(xa, ya), new System.Windows.Point(xe, ye));

      return true;
    } // end of method DrawLine

    /// <summary>
    /// Loads the image from the URI and draws it stretched to the rectangle. A missing file and any
    /// other load error each return false, and bMsgIfBmpNotAvail decides whether a message box
    /// names the path first.
    /// </summary>
    public bool DrawBitmapFromUri(VsxRect rect, System.Uri aUri, bool bMsgIfBmpNotAvail) {
      if (m_drawContext == null) {
        return false;
      }

      if (aUri == null) {
        return false;
      }

      System.Windows.Media.Imaging.BitmapImage bmpImage = new System.Windows.Media.Imaging.BitmapImage();
      try {
        // Errors raised between BeginInit and EndInit are caught below; the missing-file case is
        // handled first so it gets its own message.
        bmpImage.BeginInit();
        bmpImage.UriSource = aUri;
        bmpImage.EndInit();

      } catch (System.IO.FileNotFoundException) {
        if (bMsgIfBmpNotAvail) {
          VsxSystem.MsgBox("Die angegebene Datei für die Bitmap: <" + aUri.AbsolutePath + "> konnte nicht gefunden werden.", 0);
        }
        return false;
      } catch (System.Exception) {
        if (bMsgIfBmpNotAvail) {
          VsxSystem.MsgBox("Fehler bei der Verarbeitung der Datei für die Bitmap: <" + aUri.AbsolutePath + ">.", 0);
        }
        return false;
      }

      if (bmpImage != null) {
        m_drawContext.DrawImage(bmpImage, new System.Windows.Rect(new System.Windows.Point(rect.Left, rect.Top),
                                                                  new System.Windows.Point(rect.Right, rect.Bottom)));

      } else {
        return false;
      }

      return true;
    } // end of DrawBitmapFromUri

    /// <summary>
    /// Converts through VsxSystem.ConvertBitmap and draws stretched to the rectangle. True is
    /// returned whenever a context exists, even if conversion gave null and nothing was drawn.
    /// </summary>
    public bool DrawBitmap(VsxRect rect, System.Drawing.Bitmap aBitmap) {
      if (m_drawContext == null) {
        return false;
      }

      System.Windows.Media.Imaging.BitmapSource bmpSource = VsxSystem.ConvertBitmap(aBitmap);

      if (bmpSource != null) {
        m_drawContext.DrawImage(bmpSource, new System.Windows.Rect(new System.Windows.Point(rect.Left, rect.Top),
          new System.Windows.Point(rect.Right, rect.Bottom)));
      }

      return true; 

    } // end of method DrawBitmap

    private System.Windows.Media.Imaging.BitmapSource ConvertBitmapA(System.Drawing.Bitmap bmp) {
      IntPtr ip = bmp.GetHbitmap();
      System.Windows.Int32Rect intRect = new System.Windows.Int32Rect(0, 0, bmp.Width, bmp.Height);
      return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, intRect, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
    } // end of method ConvertBitmapA

    public bool IsPrinting {
      set { m_IsPrinting = value; }
      get { return m_IsPrinting; }
    }

    /// <summary>
    /// Assigning a context enables all draw methods; assigning null makes them return false again.
    /// </summary>
    public System.Windows.Media.DrawingContext DrawContext {
      set {
        m_drawContext = value;
      }
      get { return m_drawContext; }
    }

  } // end of class VsxDevContext
} // end of namespace VersickerungsExpert
