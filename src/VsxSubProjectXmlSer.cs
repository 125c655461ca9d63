/*
 * XML-serializable snapshot of a sub-project. The constructor that takes a VsxSubProject copies
 * its basic data, connected areas and elements into serializable forms, and stores the rain data
 * only as a file path. getVsxSubProject reverses this and builds a new sub-project from the
 * fields. The parameterless constructor lets XmlSerializer create the object before it fills the
 * public fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using VersickerExpert;


public class VsxSubProjectXmlSer
{
  public VsxGrunddatenXmlSer GrundDaten;
  public string RegenDatenKostraDateiPfad;
  public VsxAngeschlFlaechenMgrXmlSer AngeschlFlaechen;
  public int AnzahlElemente;

  /// <summary>
  /// Written as an element named Liste_Elemente with one Versickerungselement child per list entry.
  /// </summary>
  [XmlArray("Liste_Elemente")]
  [XmlArrayItem("Versickerungselement", typeof(PrjBaseEltXmlSer))]
  public List<PrjBaseEltXmlSer> ListVsxElements;

  /// <summary>
  /// AngeschlFlaechen is not set here and stays null until deserialization fills it.
  /// </summary>
  public VsxSubProjectXmlSer() {
    GrundDaten = null;
    RegenDatenKostraDateiPfad = "";
    ListVsxElements = null;
    AnzahlElemente = 0;
  }

  public VsxSubProjectXmlSer(VsxSubProject data) {
    GrundDaten = new VsxGrunddatenXmlSer(data.GrundDaten);
    RegenDatenKostraDateiPfad = data.RegenDatenKostra.getDateiname();
    AngeschlFlaechen = new VsxAngeschlFlaechenMgrXmlSer(data.AngeschlFlaechenMgr);
    ListVsxElements = new List<PrjBaseEltXmlSer>();
    // The count is stored for the file only; getVsxSubProject iterates over ListVsxElements.Count
    // instead.
    AnzahlElemente = data.getNumElements();
    for (int i = 0; i < AnzahlElemente; i++) {
      PrjBaseEltXmlSer eltXmlSer = data.getElement(i).createObjToSerialize();
      ListVsxElements.Add(eltXmlSer);
    }
  }

  /// <summary>
  /// Requires GrundDaten, AngeschlFlaechen and ListVsxElements to be present; any of them being
  /// null makes this method throw.
  /// </summary>
  public VsxSubProject getVsxSubProject() {
    VsxSubProject subProject = new VsxSubProject();
    subProject.GrundDaten = GrundDaten.getVsxGrunddaten();
    subProject.AngeschlFlaechenMgr = AngeschlFlaechen.getVsxAngeschlFlaechenMgr();
    subProject.RegenDatenKostra.setDateiname(RegenDatenKostraDateiPfad);
    // Called before the loop so that the elements added next are the saved ones, in their saved
    // order.
    subProject.removeElements();
    for (int i = 0; i < ListVsxElements.Count; i++) {
      PrjBaseElt elt = ListVsxElements[i].getObjFromXmlSer();
      subProject.addElement(elt);
    }
    return subProject;
  }
}
