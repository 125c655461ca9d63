/// <summary>
/// Abstract base whose processCalc runs a calculation on a subproject.
/// </summary>
public abstract class PrjBaseEltCalc
{
    public abstract bool processCalc(VsxSubProject project, int mode = 0);

    public PrjBaseEltCalc() {}
    ~PrjBaseEltCalc() { }
}
