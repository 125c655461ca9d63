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
}
