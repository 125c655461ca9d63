/// <summary>
/// Holds the subproject an input dialog works on, through SubProject.
/// </summary>
public class RinBaseInputDlg 
{
    protected VsxSubProject m_subProject;
	
    public VsxSubProject SubProject
    {
        get { return m_subProject; }
        set { m_subProject = value; }
    }

    public RinBaseInputDlg() { }
    ~RinBaseInputDlg() { }


}
