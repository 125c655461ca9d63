/// <summary>
/// Levels of a log or message entry, passed as int to VsxSystem.logMsg and MsgBox.
/// </summary>
public class VsxConsistencyCheck
{
    public enum Loglevel
    {
        wrn
    }
}
