/*
 * Flat, public-field form of the company data for XML serialization, with conversion in both
 * directions. The logo URI is stored as its absolute string, and an empty string means no logo.
 * Converting back, an empty string leaves the new object's URI null, and a non-empty one must
 * parse as an absolute URI.
 */
using System;
using System.Xml.Serialization;

namespace VersickerungsExpert {
  public class VsxFirmendatenXmlSer {
    public String Name1;
    public String Name2;
    public String StrasseNr;
    public String PlzOrt;
    public String UriBmpKunde;

    public VsxFirmendatenXmlSer() {
      Name1 = "";
      Name2 = "";
      StrasseNr = "";
      PlzOrt = "";
      UriBmpKunde = "";
    }

    public VsxFirmendatenXmlSer(VsxFirmendaten data) {
      Name1 = data.getName1();
      Name2 = data.getName2();
      StrasseNr = data.getStrasseNr();
      PlzOrt = data.getPlzOrt();
      UriBmpKunde = "";

      if (data.UriBmpCustomer != null) {
        UriBmpKunde = data.UriBmpCustomer.AbsoluteUri;
      }
    }

    public VsxFirmendaten getVsxFirmendaten() {
      VsxFirmendaten data = new VsxFirmendaten();

      data.setName1(Name1);
      data.setName2(Name2);
      data.setPlzOrt(PlzOrt);
      data.setStrasseNr(StrasseNr);
      data.initUriBmpCustomer(UriBmpKunde);
      return data;
    }
  }
  //end of VsxFirmendatenXmlSer
}
