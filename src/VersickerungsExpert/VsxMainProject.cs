using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace VersickerungsExpert
{
    // This class implements the mainproject with a list of subprojects
    // By default a mainproject contains one subproject. 
    // If more than one project will be oppend and combined 
    // they will be later distinguished in subprojects
    // all loaded into this mainproject
    // Later on each subproject will have its own list of elements
    public class VsxMainProject
    {
        /// <summary>
        /// Status codes stored in m_DocStatus. Unknown is never assigned here and is only reachable
        /// through the DocStatus setter.
        /// </summary>
        private static int DocStatusUnknown = 0;
        private static int DocStatusUnchanged = 1;
        private static int DocStatusChanged = 2;

        private string m_IOFilename;
        private MainWindow theMainWindow;
        private VsxFirmendaten m_Firmendaten;
        private VsxLizenzdaten m_Lizenzdaten;
        private VsxMode m_ProgrammMode;
        private VsxRtnImporter m_RtnImporter;
        private VsxRwnImporter m_RwnImporter;
        private List<VsxSubProject> m_listSubProjects;
        private VsxPaperLayout m_PaperLayout;
        private VsxDevContext m_DevContext;
        private int m_DocStatus;        // 0= unknown, 1= unchanged, 2=changed

        // Variables for opened page
        private System.Windows.Controls.Page m_actualOpenedPage;
        private Func<int> funcGetDlgData;
        private Func<int> funcCheckDocStatusChanged;

        //------------------------------------------------------------------
        // transfer variables and fuction from/to mainWindow UI

        public Func<int> FuncGetDlgData
        {
            get { return funcGetDlgData; }
            set { funcGetDlgData = value; }
        }

        public Func<int> FuncCheckDocStatusChanged
        {
            get { return funcCheckDocStatusChanged; }
            set { funcCheckDocStatusChanged = value; }
        }


        //------------------------------------------------------------------

        public VsxMainProject()
        {
            m_IOFilename = "";
            theMainWindow = null;
            m_Firmendaten = new VsxFirmendaten();
            m_Lizenzdaten = new VsxLizenzdaten();
            m_ProgrammMode = new VsxMode();
            m_RtnImporter = new VsxRtnImporter();
            m_RwnImporter = new VsxRwnImporter();
            m_listSubProjects = new List<VsxSubProject>();
            m_PaperLayout = new VsxPaperLayout();
            m_DevContext = new VsxDevContext();
            // A new project counts as unchanged, so closing it right away asks for no save.
            setDocStatusUnchanged();

            // Variables for opened page
            m_actualOpenedPage = null;

            // Creates the first subproject, so getActualSubProject returns non-null after
            // construction.
            init();
        }

        public int DocStatus
        {
            get { return m_DocStatus; }
            set { m_DocStatus = value; }
        }
        // Methods for DocStatus
        public bool isDocStatusChanged()
        {
            return m_DocStatus == DocStatusChanged;
        }

        public void setDocStatusChanged()
        {
            m_DocStatus = DocStatusChanged;
        }

        public void setDocStatusUnchanged()
        {
            m_DocStatus = DocStatusUnchanged;
        }

        public MainWindow TheMainWindow
        {
            get { return theMainWindow; }
            set { theMainWindow = value; }
        }

        public string IOFilename
        {
            get { return m_IOFilename; }
            set { m_IOFilename = value; }
        }

        public bool hasIOFilename()
        {
            // IOFilename must not be null. An empty name means "never saved".
            return m_IOFilename.Length > 0;
        }

        public VsxMode ProgrammMode
        {
            get { return m_ProgrammMode; }
            set { m_ProgrammMode = value; }
        }
        public VsxFirmendaten Firmendaten
        {
            get { return m_Firmendaten; }
            set { m_Firmendaten = value; }
        }
        public VsxLizenzdaten Lizenzdaten
        {
            get { return m_Lizenzdaten; }
            set { m_Lizenzdaten = value; }
        }

        public VsxPaperLayout PaperLayout
        {
            get { return m_PaperLayout; }
            set { m_PaperLayout = value; }
        }

        public VsxDevContext DevContext
        {
            get { return m_DevContext; }
            set { m_DevContext = value; }
        }
        public int getNumSubprojects()
        {
            return m_listSubProjects.Count;
        }
        public void init()
        {
            createNewProject();
        }
        /// <summary>
        /// Adds a subproject and does not replace existing ones. Calling it again without
        /// removeAllSubProjects leaves the new one unreachable by getActualSubProject.
        /// </summary>
        public void createNewProject()
        {
            // create the top project
            VsxSubProject sp = new VsxSubProject();
            sp.MainProject = this;
            m_listSubProjects.Add(sp);
        }
        public void addSubProject(VsxSubProject subProject)
        {
            subProject.MainProject = this;
            m_listSubProjects.Add(subProject);
        }
        public void removeAllSubProjects()
        {
            m_listSubProjects.Clear();
        }
        // get the actual subproject
        public VsxSubProject getActualSubProject()
        {
            // The current subproject is always the first in the list. It is null only after
            // removeAllSubProjects with nothing added.
            if (m_listSubProjects.Count >= 1)
            {
                return m_listSubProjects[0];
            }
            return null;
        }
        // get the subproject with the parameter index
        public VsxSubProject getSubProject(int idx)
        {
            // Only the upper bound is checked. A negative index throws.
            if (idx >= m_listSubProjects.Count)
            {
                return null;
            }
            return m_listSubProjects[idx];
        }


        public void saveProject()
        {
            if (hasIOFilename())
            {
                saveProject(IOFilename);
            }
        }
        //---------------------------------------------------------
        public Page ActualOpenedPage
        {
            get { return m_actualOpenedPage; }
            set { m_actualOpenedPage = value; }
        }
        // the data from dialoges are saved in the data structures
        public void getDataFromActualOpenedPage()
        {
            // The page callbacks run only while a page is open and a delegate is set. Their int
            // result is ignored.
            if (m_actualOpenedPage != null)
            {
                if (FuncGetDlgData != null)
                {
                    FuncGetDlgData();
                }
            }
        }
        // the data from dialoges are checked if they have been chnged
        public bool checkForDocStatusChanged()
        {
            if (m_actualOpenedPage != null)
            {
                if (FuncCheckDocStatusChanged != null)
                {
                    FuncCheckDocStatusChanged();
                    // true means the check was run, not that the document changed.
                    return true;
                }
            }
            return false;
        }


        //---------------------------------------------------------

        public void saveProject(string filename)
        {
            // get the data from the actually opened page
            getDataFromActualOpenedPage();

            VsxMainProjectXmlSer data = new VsxMainProjectXmlSer(this);
            VsxSerialization.Current.SerializeObject(data, filename);
            IOFilename = filename;
            // The changed status is cleared only after serializing succeeded. An exception leaves
            // the document marked as changed.
            setDocStatusUnchanged();
        }

        public void readProject(string filename)
        {
            VsxMainProjectXmlSer readData = VsxSerialization.Current.DeserializeObject(filename);
            // Loads into this existing object and replaces all subprojects. The doc status is not
            // reset here.
            readData.getVsxMainProject(this);
            IOFilename = filename;
        }
        /// <summary>
        /// Rain statistics are stored by file name only and reloaded from that file after loading.
        /// If the file can't be read, the subproject keeps what the project file provided.
        /// </summary>
        public bool postInitSubprojects()
        {
            // read the kostra data for all subprojects
            foreach (VsxSubProject k in m_listSubProjects)
            {
                string filenameKostra = k.RegenDatenKostra.getDateiname();
                VsxRegenDatenKostraXmlSer ser = VsxSerialization.Current.DeserializeKostraRegendaten(filenameKostra);
                if (ser != null)
                {
                    VsxRegenDatenKostra krd = ser.getVsxRegenDatenKostra();
                    // The file name is set again because the loaded data does not carry the path
                    // it came from.
                    krd.setDateiname(filenameKostra);
                    k.RegenDatenKostra = krd;
                }

            }
            return true;
        }
        // Title of mainwindow is set to filename without drive and folder + extension
        public bool setMainWindowTitle()
        {
            if (TheMainWindow == null) return false;

            TheMainWindow.setMainWindowTitle();
            return true;
        }
        ~VsxMainProject()
        {
        }
    }
    //XmlRoot specifies the name of the XML element for an XML-serialized object.
    [System.Xml.Serialization.XmlRoot("HauptProjekt")]
    public class VsxMainProjectXmlSer
    {
        //--------------------------------------------------------
        // put here all data needed to serialize
        //--------------------------------------------------------
        public string Bezeichnung;           // Vsx
        /// <summary>
        /// Written from the program's version string on save. Loading does not check it.
        /// </summary>
        public string Version;               // Version Vsx
        public VsxFirmendatenXmlSer Firmendaten;
        //----------------------------------------
        // XmlArray is a Array that holds a list of a partial serialized class
        // XmlArrayItems for the liste of elements see the liste VsxList
        [System.Xml.Serialization.XmlArray("Liste_Subprojekte")]
        // XmlArrayItem are the Items of this serialized array
        [System.Xml.Serialization.XmlArrayItem("Subprojekt", typeof(VsxSubProjectXmlSer))]
        public List<VsxSubProjectXmlSer> ListSubProjects;
        
        //----------------------------------------

        public VsxMainProjectXmlSer()
        {
            Bezeichnung = "";
            Version = "";
            Firmendaten = null;
            ListSubProjects = null;
        }
        // Konstruktion: constructor from original class
        public VsxMainProjectXmlSer(VsxMainProject data)
        {
            Bezeichnung = VsxSystem.strBezeichnung;
            Version = VsxSystem.strVersionString;
            Firmendaten = new VsxFirmendatenXmlSer(data.Firmendaten);
            ListSubProjects = new List<VsxSubProjectXmlSer>();

            // write all subprojects to XML serializable classes that will be
            // saved later in an xml-file

            int num = data.getNumSubprojects();
            for (int i = 0; i < num; i++)
            {
                VsxSubProjectXmlSer subEltXml = new VsxSubProjectXmlSer(data.getSubProject(i));

                ListSubProjects.Add(subEltXml);
            }

        }
        public VsxMainProject getVsxMainProject(VsxMainProject mp)
        {
            // Company data from the project file is used only when no separate company data file
            // exists. Otherwise the current company data is kept.
            if (!VsxSerialization.existsFileFirmendaten())
            {
                mp.Firmendaten = Firmendaten.getVsxFirmendaten();
            }
            // ListSubProjects must not be null here. It is null only if the file has no
            // "Liste_Subprojekte" element, and then this throws after the subprojects are already
            // cleared.
            mp.removeAllSubProjects();
            for (int i = 0; i < ListSubProjects.Count; i++)
            {
                VsxSubProject sub = ListSubProjects[i].getVsxSubProject();

                mp.addSubProject(sub);                
            }
            return mp;
        }
    }
}
