/*
 * Reads a binary RTN rain-statistics file into a new VsxRegenDatenKostra. It scans the bytes and
 * groups runs of printable characters into text tokens. A token that is followed by five zero
 * bytes names a rain series. The byte after those zeros gives the number of value pairs, and
 * parseRegDauerSpende reads that many durations and then that many yields into the series. It
 * returns the index where the main scan resumes. Any other token is collected as a header string.
 * The fourth and fifth header strings become the remark and the station. Filename must be set
 * first, directly or through openRtnFileDlg.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VersickerungsExpert
{
    public class VsxRtnImporter
    {
        /// <summary>
        /// An empty name makes parseRtnFile return null without touching the disk.
        /// </summary>
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }
        private string m_filename = "";

        /// <summary>
        /// The whole file content, loaded by parseRtnFile and shared with parseRegDauerSpende and
        /// getByteAt, which both index into it and so depend on a parse having loaded it.
        /// </summary>
        private byte[] m_bytes;
        /// <summary>
        /// The result under construction; each parseRtnFile call replaces it with a fresh object.
        /// </summary>
        private VsxRegenDatenKostra m_RegDatKostra_local;



        public VsxRtnImporter()
        {
            m_filename = "";
        }
        ~VsxRtnImporter()
        {
        }
        /// <summary>
        /// Returns null for an empty Filename. Otherwise it builds and returns a new result on each
        /// call. File.ReadAllBytes throws if the file cannot be read, and the exception is not
        /// caught here.
        /// </summary>
        public VsxRegenDatenKostra parseRtnFile()
        {
            if (Filename.Length == 0)
            {
                return null;
            }

            m_RegDatKostra_local = new VsxRegenDatenKostra();
            m_RegDatKostra_local.setEmpty();

            m_bytes = File.ReadAllBytes(Filename);

            List<string> lisStrHeader = new List<string>();
            List<string> lisRegenstationen = new List<string>();

            string tmpstrData = "";
            char tmpch;
            bool bInString = false;
            int tmpistring = 0;

            for (int i = 0; i < m_bytes.Length; i++)
            {
                // Across this chain of ranges, every byte from 32 through 122 is appended to the
                // current token and marks it as open. Any other byte, such as a control byte, a
                // zero or a value above 122, falls to the final else and closes the token.
                if(getByteAt(i) >= 32 && getByteAt(i) <= 47)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    if (getByteAt(i) == 44 || getByteAt(i) == 46)
                    {
                        tmpstrData = tmpstrData + tmpch.ToString();
                    }
                    else
                    {
                        tmpstrData = tmpstrData + tmpch.ToString();
                    }
                }
                else if (getByteAt(i) >= 48 && getByteAt(i) <= 58) 
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpstrData = tmpstrData + tmpch.ToString();
                }
                else if (getByteAt(i) >= 59 && getByteAt(i) <= 64)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpstrData = tmpstrData + tmpch.ToString();
                }
                else if (getByteAt(i) >= 65 && getByteAt(i) <= 90)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpstrData = tmpstrData + tmpch.ToString();
                }
                else if (getByteAt(i) >= 91 && getByteAt(i) <= 96)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpstrData = tmpstrData + tmpch.ToString();
                }
                else if (getByteAt(i) >= 97 && getByteAt(i) <= 122)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpstrData = tmpstrData + tmpch.ToString();
                }
                else
                {
                    // tmpistring is the index of the last printable byte. At index 0 with a
                    // non-printable first byte there is no token yet, so nothing is closed.
                    if (tmpistring < i)
                    {
                        // bInString ensures that a run of several non-printable bytes closes the
                        // token only once; later bytes of the run just clear the already empty
                        // token.
                        if (bInString)
                        {
                            bInString = false;
                            // Requiring i + 5 inside the array lets the check below read bytes i
                            // through i + 5 without leaving the array. A token this close to the
                            // end of the file is always treated as a header string.
                            if ((i + 5) < m_bytes.Length)
                            {
                                if (getByteAt(i) == 0 && getByteAt(i + 1) == 0 &&
                                    getByteAt(i + 2) == 0 && getByteAt(i + 3) == 0 &&
                                    getByteAt(i + 4) == 0)
                                {
                                    // A token followed by five zero bytes is taken as a series
                                    // name. For example, "KOSTRA" followed by 00 00 00 00 00 0C
                                    // creates a series with 12 duration/yield pairs.
                                    lisRegenstationen.Add(tmpstrData);
                                    VsxRegenreihe tmpRrStat = m_RegDatKostra_local.createNewRegStat(tmpstrData);
                                    tmpRrStat.clearRegendauerSpende();
                                    // The pair count is one unsigned byte, so it is at most 255.
                                    // parseRegDauerSpende starts at i and returns the index of the
                                    // byte that ended its last number, and the loop's i++ then
                                    // continues after it.
                                    int numDateSpendenvalues = getByteAt(i + 5);

                                    // Daten Dauer-Spenden einlesen und speichern
                                    i = parseRegDauerSpende(i,  numDateSpendenvalues, tmpRrStat);
                                }
                                else
                                {
                                    lisStrHeader.Add(tmpstrData);
                                }
                            }
                            else
                            {
                                lisStrHeader.Add(tmpstrData);
                            }

                        }
                        // Reset so the next run of printable bytes starts a new token.
                        tmpstrData = "";
                    }
                }
            } // for

            // Remark and station are reset to empty and overwritten only when at least five header
            // tokens were found. With five tokens, index 3 becomes the remark and index 4 the
            // station.
            m_RegDatKostra_local.setBemerkung("");
            m_RegDatKostra_local.setStation("");
            if (lisStrHeader.Count >= 5)
            {
               m_RegDatKostra_local.setBemerkung(lisStrHeader[3]);
                m_RegDatKostra_local.setStation(lisStrHeader[4]);
            }

            return m_RegDatKostra_local;
        }



        // n Zahlenwerte
        public int parseRegDauerSpende(int idx, int numValuePairs,VsxRegenreihe rr)
        {
            // Collects runs of digits, ':', ',' and '.' as numbers. The first numValuePairs
            // numbers are added as durations and the next numValuePairs as yields. It stops after
            // 2 × numValuePairs numbers, returning the index of the byte that ended the last one,
            // or m_bytes.Length if the file ends first. For example, with 2 pairs and "5 10 120.3
            // 95.1", the durations are 5 and 10 and the yields are 120.3 and 95.1. With 0 pairs,
            // the first number found is added as a yield and the loop stops.
            List<string> lisStrData = new List<string>();
            string tmpData = "";
            char tmpch;
            bool bInString = false;
            int tmpistring = 0;

            int nCountNums = 0;
            int i = idx;
            for (; i < m_bytes.Length; i++)
            {
                if (getByteAt(i) >= 48 && getByteAt(i) <= 58)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpData = tmpData + tmpch.ToString();
                }
                else if (getByteAt(i) == 44 || getByteAt(i) == 46)
                {
                    tmpistring = i;
                    bInString = true;
                    tmpch = (Char)getByteAt(i);
                    tmpData = tmpData + tmpch.ToString();
                }
                else
                {
                    if (tmpistring < i)
                    {
                        if (bInString)
                        {
                            bInString = false;
                            if (tmpData.Length > 0) // noch eine Zahl gefunden
                            {
                                lisStrData.Add(tmpData);
                                // Numbers with a position below the pair count are durations; all
                                // later ones are yields.
                                if (nCountNums < numValuePairs)
                                {
                                    rr.addRegendauer(tmpData);
                                }
                                else
                                {
                                    rr.addRegenspende(tmpData);
                                }
                                nCountNums++;

                                // die vorgegebene Anzahl an Zahlen gefunden?
                                if (nCountNums >= (numValuePairs*2)) 
                                {
                                    // Breaking leaves i on the separator byte after the last
                                    // number, which is the position returned to the caller.
                                    break; // for(.;i...
                                }
                            } // if tmpData.length
                            tmpData = "";
                        }  // if bInString
                    }
                }
            }

            // idx zurückgeben, die Position hinter der Zahlenfolge
            idx = i;
            return idx;
        }

        /// <summary>
        /// Returns the byte at ix. For an index past the end, it shows a message box and returns 0.
        /// The callers in this class check bounds before calling, so they stay inside the array.
        /// </summary>
        private byte getByteAt(int ix)
        {
            if (ix < m_bytes.Length)
            {
                return m_bytes[ix];
            }
            else
            {
                VsxSystem.MsgBox("VsxRtnImporter: getByteAt: ungültiger Index: " + ix.ToString() + "\n" +
                  "Länge: "+(m_bytes.Length.ToString()) ,0);
                return 0;
            }
        }

        /// <summary>
        /// Uses the WPF OpenFileDialog, taking its initial name, default extension and filter from
        /// VsxSystem.RtnFileDlgInfo. ShowDialog returns a nullable bool, and only true, meaning the
        /// user confirmed, stores the chosen path in Filename and returns it. Cancelling returns
        /// null and leaves Filename unchanged.
        /// </summary>
        public string openRtnFileDlg()
        {
            Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
            openFileDlg.Title = "VersickerungsExpert: RTN Datei der Kostra Regenstatistik öffnen";

            // Set filter for file extension and default file extension 
            openFileDlg.FileName = VsxSystem.RtnFileDlgInfo.FileName;
            openFileDlg.DefaultExt = VsxSystem.RtnFileDlgInfo.DefaultExt;
            openFileDlg.Filter = VsxSystem.RtnFileDlgInfo.Filter;

            Nullable<bool> resultDlg = openFileDlg.ShowDialog();

            // Process open file dialog box results 
            if (resultDlg == true)
            {
                string fname = openFileDlg.FileName;
                m_filename = fname;
                return m_filename;

            }
            else
            {
                return null;
            }
        }
    }
}
