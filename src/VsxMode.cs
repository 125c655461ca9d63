/*
 * Reads the process command line once, when constructed, to set two flags: preset values and demo
 * mode. Demo mode also turns preset values on.
 */
using System;
using System.Linq;
using System.Management;

public class VsxMode
{
    private bool m_IsDemo;
    private bool m_IsPresetValues;

    public bool IsPresetValues
    {
        get
        {
            return m_IsPresetValues;
        }

        set
        {
            m_IsPresetValues = value;
        }
    }
    public bool IsDemo
    {
        get
        {
            return m_IsDemo;
        }

        set
        {
            m_IsDemo = value;
        }
    }

    public VsxMode()
    {
        IsPresetValues = checkArgsIfPSV();
        IsDemo = checkArgsIfDemo();
        // This must run after both checks so that demo mode always wins over a preset check that
        // found nothing.
        if (IsDemo == true) IsPresetValues = true;
    }

    public static bool checkArgsIfDemo()
    {
        string[] args = Environment.GetCommandLineArgs();
        bool retVal = false;
        // Each argument is tested as a case-sensitive substring, including element 0, which is the
        // program's own path. The loop keeps scanning after a match.
        foreach (String arg in args) 
        {
            if (arg.Contains("demo")) retVal = true;
        }
        return retVal;
    }
    public static bool checkArgsIfPSV()
    {
        string[] args = Environment.GetCommandLineArgs();
        bool retVal = false;
        foreach (String arg in args) 
        {
            if (arg.Contains("psv")) retVal = true;
        }
        return retVal;
    }

    ~VsxMode()
    {
    }
}
