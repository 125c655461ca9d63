/*
 * Tests the two ways rain statistics reach the program: parsing a binary rain-series file with
 * VsxRtnImporter, and saving and reopening a VsxRegenDatenKostra through its XML wrapper. The
 * roundTrip helper writes to a temp file and reads it back with one XmlSerializer, so a checked
 * field must survive both directions.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using VersickerungsExpert;
using Xunit;

public class RegenDatenTests
{
    /// <summary>
    /// Writes and reads an object the way VsxSerialization does, with XmlTextWriter and
    /// XmlTextReader and the serializer's extra types.
    /// </summary>
    internal static T roundTrip<T>(T obj, params System.Type[] extraTypes)
    {
        string file = Path.GetTempFileName();
        // The temp file is deleted in finally, even when serializing or reading throws.
        try
        {
            XmlSerializer ser = new XmlSerializer(typeof(T), extraTypes);
            using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8))
            {
                ser.Serialize(writer, obj);
            }
            // The writer's using block has already closed it, so the file is flushed before the
            // reader opens it.
            using (XmlTextReader reader = new XmlTextReader(file))
            {
                return (T)ser.Deserialize(reader);
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void RtnFileIsImportedWithStationAndSeries()
    {
        // Header tokens end with a non-printable byte; a token followed by five zero bytes is a
        // frequency, the next byte the number of pairs, then the durations and the rates.
        string file = Path.GetTempFileName();
        byte[] data = Encoding.ASCII.GetBytes("RTN\nV1\nX\nMessung 2014\nFuhrberg\n0.2\0\0\0\0\0\u0002" +
                                              "5\0" + "10\0" + "300\0" + "200,5\0");
        File.WriteAllBytes(file, data);
        try
        {
            VsxRtnImporter importer = new VsxRtnImporter { Filename = file };
            VsxRegenDatenKostra regenDaten = importer.parseRtnFile();

            Assert.Equal("Fuhrberg", regenDaten.getStation());
            Assert.Equal("Messung 2014", regenDaten.getBemerkung());
            // The frequency comes back as the text "0.2", while findRegStat is called here with
            // the double 0.2 and in the next test with a string.
            Assert.Equal(new[] { "0.2" }, regenDaten.getListHaeufigkeiten());
            VsxRegenreihe rr = regenDaten.findRegStat(0.2);
            Assert.Equal(2, rr.getNumVals());
            // Index 1 is the second pair; values stay as text, so "200,5" keeps its comma.
            Assert.Equal("10", rr.getRegendauerAt(1));
            Assert.Equal("200,5", rr.getRegenspendeAt(1));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void StatisticSurvivesSaveAndOpen()
    {
        VsxRegenDatenKostra regenDaten = new VsxRegenDatenKostra();
        regenDaten.setEmpty();
        regenDaten.setStation("Fuhrberg");
        regenDaten.setBemerkung("Messung");
        regenDaten.setDateiname("regen.rtnx");
        VsxRegenreihe rr = regenDaten.createNewRegStat("0.5");
        // Clearing first makes the added pair sit at index 0.
        rr.clearRegendauerSpende();
        rr.addRegendauer("15");
        rr.addRegenspende("120");
        // This second statistic has no values; it checks that frequencies come back in the order
        // they were created.
        regenDaten.createNewRegStat("0.1");

        // The wrapper is serialized, not the model, and getVsxRegenDatenKostra rebuilds the model
        // from it.
        VsxRegenDatenKostra read = roundTrip(new VsxRegenDatenKostraXmlSer(regenDaten)).getVsxRegenDatenKostra();

        Assert.Equal("Fuhrberg", read.getStation());
        Assert.Equal("Messung", read.getBemerkung());
        Assert.Equal("regen.rtnx", read.getDateiname());
        Assert.Equal(new[] { "0.5", "0.1" }, read.getListHaeufigkeiten());
        Assert.Equal("15", read.findRegStat("0.5").getRegendauerAt(0));
        Assert.Equal("120", read.findRegStat("0.5").getRegenspendeAt(0));
    }
}
