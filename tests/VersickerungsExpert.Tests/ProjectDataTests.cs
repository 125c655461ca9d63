/*
 * Checks the project data around the calculations: the connected-area sums and their mean runoff
 * coefficient, and the area table's switch to hectares and back. It also covers the empty-field
 * rule of the integer validator and the number reader that every input goes through. Finally, a
 * whole subproject and the company data must come back unchanged after a write and read through
 * their XmlSer wrappers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VersickerungsExpert;
using Xunit;

public class ProjectDataTests
{
    [Fact]
    public void ConnectedAreasGiveTheImperviousAreaAndTheMeanPsi()
    {
        VsxAngeschlFlaechenMgr mgr = new VsxAngeschlFlaechenMgr();
        mgr.removeAngeschlFlaechen();
        mgr.addNewAngeschlFlaeche("1000", "0,9", "Dach");
        mgr.addNewAngeschlFlaeche("500,5", "0.3", "Hof");
        mgr.addNewAngeschlFlaeche("250", "1", "Weg");

        // Ae adds the areas, 1000 + 500.5 + 250 = 1750.5, reading "500,5" with its comma as
        // readily as the points.
        Assert.Equal(1750.5, mgr.calcAngeschlFlaecheAeGes(), 6);
        // Au weights each area by its psi, 900 + 150.15 + 250 = 1300.15, and psim = Au / Ae =
        // 0.742731.
        Assert.Equal(1300.15, mgr.calcUndurchlFlaecheAuGes(), 6);
        Assert.Equal(0.742731, mgr.calcMittlAbflussbeiwertPsim(), 6);

        // Without areas the mean psi is the error value -1.
        mgr.removeAngeschlFlaechen();
        Assert.Equal(-1.0, mgr.calcMittlAbflussbeiwertPsim());
    }

    [Fact]
    public void AreaTableKeepsSmallAreasThroughHectares()
    {
        VsxAngFlaecheGridExMgr grid = new VsxAngFlaecheGridExMgr();
        grid.copyListAngFlaechen(new List<VsxAngeschlFlaeche> { new VsxAngeschlFlaeche("30.25", "0.9", "Dach") });

        // The page switches the table to ha, and copies it back to m² for the project.
        grid.recalcValuesOnUnitChange(VsxSystem.UNIT_HA);
        // 30.25 m² is 0.003025 ha, and the nine-place check shows the small value is not rounded
        // away.
        Assert.Equal(0.003025, grid.calcAngeschlFlaecheAeGes(), 9);
        // Copying back with the table's unit turns the hectares into m² again.
        List<VsxAngeschlFlaeche> read = grid.copyElementsFromList(new List<VsxAngeschlFlaeche>(), VsxSystem.UNIT_HA);

        Assert.Equal(30.25, VsxSystem.ExStrtoDbl(Assert.Single(read).AngeschlFlaecheAe), 6);
    }

    [Fact]
    public void IntegerFieldMayStayEmptyWhenAllowed()
    {
        Assert.True(new VersickerExpert.VsxValidateCtrl("").validateInt(VersickerExpert.VsxValidateCtrl.VC_MAYEMPTY));
        Assert.False(new VersickerExpert.VsxValidateCtrl("").validateInt());
        // The flag only lets an empty field through, and text that is not a whole number still
        // fails.
        Assert.False(new VersickerExpert.VsxValidateCtrl("1,5x").validateInt(VersickerExpert.VsxValidateCtrl.VC_MAYEMPTY));
    }

    [Fact]
    public void EveryInputReadsCommaOrPointAndFallsBackToZero()
    {
        // Spaces inside the number are dropped and the comma is the decimal sign.
        Assert.Equal(1234.5, VsxSystem.ExStrtoDbl(" 1 234,5 "));
        Assert.Equal(0.35, VsxSystem.ExStrtoDbl("0.35"));
        Assert.Equal(5e-5, VsxSystem.ExStrtoDbl("5.0e-5"));
        Assert.Equal(0.0, VsxSystem.ExStrtoDbl(""));
        Assert.Equal(0.0, VsxSystem.ExStrtoDbl((string)null));
        // With both a comma and a point the text is not read as a number, and like any unreadable
        // input it gives 0.
        Assert.Equal(0.0, VsxSystem.ExStrtoDbl("1,234.5"));
        Assert.Equal(0.0, VsxSystem.ExStrtoDbl("abc"));
    }

    [Fact]
    public void ProjectFileKeepsEveryElementAreasBaseDataAndRainFile()
    {
        VsxSubProject sp = FacilityCalcTests.createSubProject("1000");
        sp.AngeschlFlaechenMgr.addNewAngeschlFlaeche("500,5", "0.3", "Hof");
        sp.GrundDaten.setObjektname("Wohnanlage");
        sp.GrundDaten.setBearbeiter("Meier");
        // A line break in the remark must survive the file.
        sp.GrundDaten.setBemerkung("Zeile 1\r\nZeile 2");
        sp.RegenDatenKostra.setDateiname(@"C:\Regen\hannover.rtnx");
        FacilityCalcTests.setSurface(sp);
        FacilityCalcTests.setSwale(sp);
        // setTrench returns the element, so the pipe flag is set on the element the subproject
        // holds.
        FacilityCalcTests.setTrench(sp).MitRohr = true;
        FacilityCalcTests.setShaft(sp);
        FacilityCalcTests.setSwaleTrench(sp);
        FacilityCalcTests.setBasin(sp);
        GutterCalcTests.setKerbGutter(sp);
        GutterCalcTests.setValleyGutter(sp);
        GutterCalcTests.setSwaleGutter(sp);
        GutterCalcTests.setRoadSwale(sp).QBem = "30";

        VsxMainProjectXmlSer project = new VsxMainProjectXmlSer();
        project.ListSubProjects = new List<VsxSubProjectXmlSer> { new VsxSubProjectXmlSer(sp) };
        // The element types that VsxSerialization hands to the XmlSerializer of a project file.
        Type[] extraTypes = (Type[])typeof(VsxSerialization)
            .GetMethod("getExtraTypes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        // The extra types let the XmlSerializer write and read the derived element classes in the
        // subproject's list.
        VsxMainProjectXmlSer readProject = RegenDatenTests.roundTrip(project, extraTypes);
        VsxSubProject read = Assert.Single(readProject.ListSubProjects).getVsxSubProject();

        Assert.True(read.GrundDaten.IsEqual(sp.GrundDaten));
        Assert.Equal(@"C:\Regen\hannover.rtnx", read.RegenDatenKostra.getDateiname());
        Assert.Equal(2, read.AngeschlFlaechenMgr.getCount());
        Assert.Equal("500,5", read.AngeschlFlaechenMgr.getAtIndex(1).AngeschlFlaecheAe);
        Assert.Equal("0.3", read.AngeschlFlaechenMgr.getAtIndex(1).Abflussbeiwert);
        Assert.Equal(sp.getNumElements(), read.getNumElements());
        for (int i = 0; i < sp.getNumElements(); i++)
        {
            // Each element type compares its own inputs.
            Assert.True(((dynamic)read.getElement(i)).IsEqual((dynamic)sp.getElement(i)), sp.getElement(i).GetType().Name);
        }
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
        // With no logo URI set, none appears after reading, rather than an empty one.
        Assert.Null(readNoLogo.UriBmpCustomer);
    }
}
