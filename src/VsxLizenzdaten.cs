/*
 * Keeps the license number, holder and term shown by the program and switches demo mode through
 * VsxSystem. loadLicenseFile first puts demo mode and demo values in place. It then loads a
 * Portable.Licensing file, checks its expiry date and its signature against the embedded public
 * key, and compares its HardwareID attribute with the volume serial of drive C read through WMI.
 * Only when all checks pass are the stored values replaced and demo mode turned off. decodeA138AB
 * separately turns the file VSXAB.CDX into a138.xps in the working directory, keeping the previous
 * a138.xps as a138_demo.xps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.CodeDom.Compiler;
using System.IO;
using Portable.Licensing;
using Portable.Licensing.Validation;
using System.Security;

public class VsxLizenzdaten
{
    String m_Lizenznummer;
    String m_Lizenznehmer;
    String m_Lizenzdauer;
    /// <summary>
    /// Passed to getUniqueID as a bare drive letter; getVolumeSerial appends the colon itself.
    /// </summary>
    String strHardwareId = "C"; // hardware drive for generating HardwareID
    /// <summary>
    /// Key used by the signature check in loadLicenseFile; a file signed with another key fails
    /// validation.
    /// </summary>
    private string PublicKey = "MIIBKjCB4wYHKoZIzj0CATCB1wIBATAsBgcqhkjOPQEBAiEA/////wAAAAEAAAAAAAAAAAAAAAD///////////////8wWwQg/////wAAAAEAAAAAAAAAAAAAAAD///////////////wEIFrGNdiqOpPns+u9VXaYhrxlHQawzFOw9jvOPD4n0mBLAxUAxJ02CIbnBJNqZnjhE50mt4GffpAEIQNrF9Hy4SxCR/i85uVjpEDydwN9gS3rM6D0oTlF2JjClgIhAP////8AAAAA//////////+85vqtpxeehPO5ysL8YyVRAgEBA0IABDk06fKpD9Qkitx2kPG8bp0UfeumTNSCwqj0RXGuh4LgieOCrykYwi9Hw9G4j1ylxUp5KYsKakAKUTDe6K1cDlI=";

    public VsxLizenzdaten()
      {
        setDefault();
        VsxSystem.setPresetValues();
      } 
    void setDefault()
    {
        Lizenznummer = "Demoversion";
        Lizenznehmer = "Demolizenz";
        Lizenzdauer = "--.--.----";
    }


    public string Lizenznummer
    {
        get { return m_Lizenznummer; }
        set { m_Lizenznummer = value; }
    }
    public string Lizenznehmer
    {
        get { return m_Lizenznehmer; }
        set { m_Lizenznehmer = value; }
    }
    public string Lizenzdauer
    {
        get { return m_Lizenzdauer; }
        set { m_Lizenzdauer = value; }
    }


    public bool loadLicenseFile(string filename)
    {
        bool bRet = false;

        // Demo mode and demo values are set before any check, so every early return or failed
        // check leaves the program in demo state.
        VsxSystem.setDemoVersion(true);
        setDefault();

        if (!File.Exists(filename))
        {
            VsxSystem.logMsg("Die Lizenzdatei: " + filename + " existiert nicht!", (int)VsxConsistencyCheck.Loglevel.wrn);
            return bRet;
        }

        Portable.Licensing.License license;
        using (StreamReader reader = new StreamReader(filename))
        {
            license = Portable.Licensing.License.Load(reader);            
        }

        // Any failure from either the expiry check or the signature check marks the file invalid
        // below.
        IEnumerable<IValidationFailure> failures = license.Validate()
              .ExpirationDate()
              .And()
              .Signature(PublicKey)
              .AssertValidLicense();

        string strFailures = "";
        // Materializes the sequence once, so the loop and Any below read the same failures.
        IValidationFailure[] forFailures = failures as IValidationFailure[] ?? failures.ToArray<IValidationFailure>();
        foreach (IValidationFailure failure in forFailures)
        {
            strFailures = strFailures + failure.Message + ": " + failure.HowToResolve + "\n";
        }

        string strLizNummer = "";
        string strLizNehmer = "";
        string strLizDauer = "";

        bool bIsInvalid = forFailures.Any();
        if (!bIsInvalid)
        {             
            strLizNehmer = license.Customer.Name;
            var strCustomerMail = license.Customer.Email;
            var strHwId = license.AdditionalAttributes.Get("HardwareID");
            strLizDauer = license.Expiration.ToString();
            strLizNummer = license.AdditionalAttributes.Get("Lizenznummer");

            // True while the expiry lies after the current local time; it is checked again here
            // alongside the hardware match.
            bool isExceed = (license.Expiration.CompareTo(DateTime.Now) > 0);

            // get HDD volume serial
            string uid = getUniqueID(strHardwareId);
            // The license binds to a machine by the volume serial only; an expired license also
            // reaches the hardware message in the else branch.
            if (isExceed && uid.Equals(strHwId))
            {
                bRet = true;
            }
            else
            {
                VsxSystem.MsgBox("Die Lizenznummer ist nicht für diesen Rechner gültig!");
            }
        }
        else
        {
            VsxSystem.MsgBox("Ungültige Lizenzdatei - bitte Support kontaktieren!");
        }

        if (bRet) // setze LIzensdaten
        {
            Lizenznehmer = strLizNehmer;
            Lizenznummer = strLizNummer;
            Lizenzdauer = strLizDauer;
            // Expiry years beyond 2900 are shown as unlimited instead of as a date.
            if (license.Expiration.Year > 2900) Lizenzdauer = "unbefristet";

            VsxSystem.setDemoVersion(false);
        }

        return bRet;
    }

    /// <summary>
    /// Returns the volume serial of the given drive letter; an empty name falls back to the root of
    /// the first ready drive.
    /// </summary>
    public string getUniqueID(string drive)
    {
        if (drive == string.Empty)
        {
            //Find first drive
            foreach (DriveInfo compDrive in System.IO.DriveInfo.GetDrives())
            {
                if (compDrive.IsReady)
                {
                    drive = compDrive.RootDirectory.ToString();
                    break;
                }
            }
        }

        // Strips the two-character suffix, e.g. "C:\" becomes "C", because getVolumeSerial appends
        // its own colon.
        if (drive.EndsWith(":\\"))
        {
            //C:\ -->  C
            drive = drive.Substring(0, drive.Length - 2);
        }

        var res = getVolumeSerial(drive);
        var cpuid = getCPUID();
        var mac = GetMACAddress();

        return res;
    }

    #region unique HW id

    //  return MAC address of the first NIC
    private String GetMACAddress()
    {
        // Walks all adapter configurations, keeps the first MAC of an IP-enabled adapter and
        // disposes each object.
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        String MACAddress = String.Empty;
        foreach (ManagementObject mo in moc)
        {
            if (MACAddress == String.Empty)  // only return MAC Address from first card
            {
                if ((bool)mo["IPEnabled"]) MACAddress = mo["MacAddress"].ToString();
            }
            mo.Dispose();
        }
        return MACAddress;
    }
    private string getVolumeSerial(string drive)
    {
        // Queries the win32_logicaldisk instance whose DeviceID is the letter plus a colon, e.g.
        // "C:"; Get loads its properties before VolumeSerialNumber is read.
        ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + ":\"");
        disk.Get();
        string volumeSerial = disk["VolumeSerialNumber"].ToString();
        disk.Dispose();
        
        return volumeSerial;
    }
    private string getCPUID()
    {
        string cpuID = "";
        ManagementClass mc = new ManagementClass("win32_processor");
        ManagementObjectCollection moc = mc.GetInstances();

        foreach (ManagementObject mo in moc)
        {
            if (cpuID == "")
            {
                cpuID = mo.Properties["processorID"].Value.ToString();
                break;
            }
        }

        return cpuID;
    }
    #endregion

    // decode A-138 AB

    public bool decodeA138AB()
    {
        // Returns false when VSXAB.CDX is missing or cannot be opened or decoded; after the files
        // are replaced it returns true.
        bool bRet = false;

        // read A-138 AB
        string AB_file = "VSXAB.CDX";

        if (!File.Exists(AB_file))
        {
            VsxSystem.logMsg("Das kodierte Arbeitsblatt: " + AB_file + " existiert nicht!", (int)VsxConsistencyCheck.Loglevel.wrn);
            VsxSystem.MsgBox("Das kodierte Arbeitsblatt: " + AB_file + " existiert nicht!", (int)VsxConsistencyCheck.Loglevel.wrn);
            return bRet;
        }

        FileInfo fiInput = new FileInfo(AB_file);
        byte[] inputBuffer = new byte[fiInput.Length];
        FileStream inFile = null;

        try
        {
            inFile = new FileStream(AB_file, FileMode.Open);
            inFile.Read(inputBuffer, 0, (int)fiInput.Length);
        }
        catch (Exception e)
        {
            VsxSystem.MsgBox("Das kodierte Arbeitsblatt: " + AB_file + " kann nicht geöffnet werden: \n" + e.Message, (int)VsxConsistencyCheck.Loglevel.wrn);
        }

        // A null stream means the open failed and the message above was already shown.
        if (inFile == null)
        {
            return false;
        }

        inFile.Close();

        // decode A-138 AB

        string AB_decoded_file = "A138_AB_tmp.xps";
        try
        {
            // read byte array and write AB_decoded_file
            FileStream outFile1 = new FileStream(AB_decoded_file, FileMode.Create);
            BinaryWriter wFile1 = new BinaryWriter(outFile1);
            // Keeps only the bytes at even offsets, e.g. a 10-byte input yields bytes 0, 2, 4, 6
            // and 8 in the output.
            for (int i = 0; i < fiInput.Length; i++)
            {
                if (i % 2 == 0) wFile1.Write(inputBuffer[i]);
            }
            outFile1.Close();

        }
        catch (Exception e)
        {
            VsxSystem.MsgBox("Das kodierte Arbeitsblatt: " + AB_file + " kann nicht dekodiert werden: \n" + e.Message, (int)VsxConsistencyCheck.Loglevel.wrn);
            return false;
        }

        // compare with A_138 AB
        string old_file = "a138.xps";
        string cpy_file = "a138_demo.xps";

        // The previous a138.xps is kept as a138_demo.xps before it is overwritten, replacing any
        // earlier copy.
        if ((File.Exists(old_file) && (File.Exists(AB_decoded_file))))
        {
            File.Copy(old_file, cpy_file, true);
        }

        // save as new file
        if ((File.Exists(AB_decoded_file)))
        {
            File.Copy(AB_decoded_file, old_file, true);
            File.Delete(AB_decoded_file);
        }

        return (true);
    }

};
