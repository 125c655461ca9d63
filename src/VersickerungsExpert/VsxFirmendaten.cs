/*
 * Holds a company's two name lines, street and postal-code/town text, plus an optional
 * customer-logo file URI, and moves them between the company-data dialog and XML storage. When the
 * dialog loads, the four strings fill its text boxes and the logo is tried as the logo box
 * background. When it closes, the text boxes are copied back. writeXML wraps the object in a
 * VsxFirmendatenXmlSer and returns the result of the shared serializer. The getters call ToString
 * on the fields, so the fields must not be null; the constructor starts them as empty strings.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Xml.Serialization;

namespace VersickerungsExpert {
  public class VsxFirmendaten {
    //Anzeigedaten im Formular
    String m_strName1;
    String m_strName2;
    String m_StrasseNr;
    String m_PlzOrt;

    //Daten in den internen Laufvariablen des Projects
    System.Uri m_uriBmpCustomer;

    public VsxFirmendaten() {
      m_strName1 = "";
      m_strName2 = "";
      m_StrasseNr = "";
      m_PlzOrt = "";
      VsxSystem.setPresetValues();
      m_uriBmpCustomer = null;
    }

    ~VsxFirmendaten() {
    }

    public void execFirmendaten_Loaded(VsxFirmenDatenDlg dlg) {
      dlg.tbFirmenname.Text = getName1();
      dlg.tbNameff.Text = getName2();
      dlg.tbStrasse.Text = getStrasseNr();
      dlg.tbOrt.Text = getPlzOrt();

      setImgFirmenlogoBackground(dlg);
    }

    /// <summary>
    /// Returns true only when a URI is set, names an existing local file and loads as a BitmapImage
    /// that becomes the logo box background. With no URI it returns false without any message; on
    /// any other failure the previous background stays in place.
    /// </summary>
    public bool setImgFirmenlogoBackground(VsxFirmenDatenDlg dlg) {
      bool isBackgroundSet = false;

      if (m_uriBmpCustomer != null) {
        // A missing file or a non-file URI is only logged here; the message box below then reports
        // it to the user as well.
        if (File.Exists(m_uriBmpCustomer.LocalPath) && m_uriBmpCustomer.IsFile) {
          ImageBrush _imageBrush = new ImageBrush();
          try {
            // Building the BitmapImage from the URI is where unreadable or undecodable files raise
            // the caught exceptions, and each of them leaves the flag false.
            _imageBrush.ImageSource = new BitmapImage(m_uriBmpCustomer);
            dlg.imgFirmenlogo.Background = _imageBrush;
            isBackgroundSet = true;
          }
          catch (System.ArgumentNullException val) {
            isBackgroundSet = false;
          }
          catch (System.IO.FileNotFoundException val) {
            isBackgroundSet = false;
          }
          // A file that is no image or has no decoder here.
          catch (System.NotSupportedException val) {
            isBackgroundSet = false;
          }
          catch (System.IO.FileFormatException val) {
            isBackgroundSet = false;
          }
        }
        else {
          VsxSystem.logMsg("Dateipfad für das Benutzer Logo:\n" + m_uriBmpCustomer.LocalPath + "\nFunktion LocalPath schlägt fehl!", 0);
        }

        if (isBackgroundSet == false) {
          VsxSystem.MsgBox("Die angegebene Datei oder der Dateipfad für das Benutzer Logo:\n\n" + m_uriBmpCustomer.LocalPath + "\n\nist ungültig!",
                            0);
        }
      }

      return isBackgroundSet;
    }

    public void execFirmendaten_Closed(VsxFirmenDatenDlg dlg) {
      setName1(dlg.tbFirmenname.Text);
      setName2(dlg.tbNameff.Text);
      setStrasseNr(dlg.tbStrasse.Text);
      setPlzOrt(dlg.tbOrt.Text);
    }

    //GenPropOT!::MBegin: Uri BmpCustomer==========================
    public System.Uri UriBmpCustomer { get { return m_uriBmpCustomer; } set { m_uriBmpCustomer = value; } }
    //GenPropOT!::MEnd
    public System.Uri initUriBmpCustomer(String str) {
      if ((str != null) && (str.Length > 0)) {
        m_uriBmpCustomer = new Uri(str);
      }
      return m_uriBmpCustomer;
    }

    //GenPropOT!::MBegin: String Name1==========================
    public String Name1 { get { return m_strName1; } set { m_strName1 = value; } }

    public String getName1() {
      return m_strName1.ToString();
    }

    public void setName1(String val) {
      m_strName1 = val;
    }
    //GenPropOT!::MEnd

    //GenPropOT!::MBegin: String Name2==========================
    public String Name2 { get { return m_strName2; } set { m_strName2 = value; } }

    public String getName2() {
      return m_strName2.ToString();
    }

    public void setName2(String val) {
      m_strName2 = val;
    }
    //GenPropOT!::MEnd

    //GenPropOT!::MBegin: String PlzOrt==========================
    public String PlzOrt { get { return m_PlzOrt; } set { m_PlzOrt = value; } }

    public String getPlzOrt() {
      return m_PlzOrt.ToString();
    }

    public void setPlzOrt(String val) {
      m_PlzOrt = val;
    }
    //GenPropOT!::MEnd

    //GenPropOT!::MBegin: String StrasseNr==========================
    public String StrasseNr { get { return m_StrasseNr; } set { m_StrasseNr = value; } }

    public String getStrasseNr() {
      return m_StrasseNr.ToString();
    }

    public void setStrasseNr(String val) {
      m_StrasseNr = val;
    }
    //GenPropOT!::MEnd

    public bool writeXML() {
      // Takes a snapshot of the current values, so later edits are not part of what is written;
      // returns the serializer's success flag.
      bool b = false;

      VsxFirmendatenXmlSer data = new VsxFirmendatenXmlSer(this);

      b = VsxSerialization.Current.SerializeFirmendaten(data);

      return b;
    }
  }
}
