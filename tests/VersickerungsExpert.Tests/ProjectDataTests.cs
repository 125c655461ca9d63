using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using VersickerungsExpert;
using Xunit;

public class ProjectDataTests
{
    [Fact]
    public void GrunddatenSurviveTheProjectFile()
    {
        VsxGrunddaten grunddaten = new VsxGrunddaten();
        grunddaten.setObjektname("Wohnanlage");
        grunddaten.setObjekttyp("Dach");
        grunddaten.setStrasseNr("Hauptstr. 1");
        grunddaten.setPlzOrt("30000 Hannover");
        grunddaten.setBearbeiter("Meier");
        grunddaten.setDatum("14.12.2026");
        grunddaten.setBemerkung("Zeile 1\r\nZeile 2");

        VsxGrunddaten read = RegenDatenTests.roundTrip(new VsxGrunddatenXmlSer(grunddaten)).getVsxGrunddaten();

        Assert.True(read.IsEqual(grunddaten));
    }

    [Fact]
    public void SubprojectSurvivesTheProjectFile()
    {
        VsxSubProject sp = FacilityCalcTests.createSwaleSubProject();
        sp.GrundDaten.setObjektname("Wohnanlage");
        sp.RegenDatenKostra.setDateiname("regen.rtnx");

        // The element types that VsxSerialization hands to every XmlSerializer of a project file.
        Type[] extraTypes = (Type[])typeof(VsxSerialization)
            .GetMethod("getExtraTypes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        XmlSerializer ser = new XmlSerializer(typeof(VsxSubProjectXmlSer), extraTypes);
        StringBuilder xml = new StringBuilder();
        using (XmlWriter writer = XmlWriter.Create(xml))
        {
            ser.Serialize(writer, new VsxSubProjectXmlSer(sp));
        }
        VsxSubProject read;
        using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
        {
            read = ((VsxSubProjectXmlSer)ser.Deserialize(reader)).getVsxSubProject();
        }

        Assert.Equal("Wohnanlage", read.GrundDaten.getObjektname());
        Assert.Equal("regen.rtnx", read.RegenDatenKostra.getDateiname());
        Assert.Equal(1000.0, read.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes(), 6);
        Assert.Equal(sp.getNumElements(), read.getNumElements());
        Assert.True(read.setActWorkEltMulde());
        VsxMuldeElt mulde = (VsxMuldeElt)read.ActualWorkElt;
        Assert.Equal("100", mulde.Versickerungsflaeche);
        Assert.Equal("1e-5", mulde.DurchlaessigkeitKF);
        Assert.True(read.setActWorkEltStrassenMulde());
    }

    [Fact]
    public void CompanyDataKeepsItsLogoOnlyWhenOneIsSet()
    {
        VsxFirmendaten firma = new VsxFirmendaten();
        firma.setName1("Musterplan GmbH");
        firma.setPlzOrt("30000 Hannover");
        firma.UriBmpCustomer = new Uri("file:///C:/logo.png");

        VsxFirmendaten read = RegenDatenTests.roundTrip(new VsxFirmendatenXmlSer(firma)).getVsxFirmendaten();
        VsxFirmendaten readNoLogo = RegenDatenTests.roundTrip(new VsxFirmendatenXmlSer(new VsxFirmendaten())).getVsxFirmendaten();

        Assert.Equal("Musterplan GmbH", read.getName1());
        Assert.Equal("30000 Hannover", read.getPlzOrt());
        Assert.Equal(firma.UriBmpCustomer, read.UriBmpCustomer);
        Assert.Null(readNoLogo.UriBmpCustomer);
    }
}
