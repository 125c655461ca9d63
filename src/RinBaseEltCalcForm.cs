/// <summary>
/// Abstract gutter calculation base adding nothing to PrjBaseEltCalc.
/// </summary>
public abstract class RinBaseEltCalcForm : PrjBaseEltCalc
{
    public RinBaseEltCalcForm() { }
    ~RinBaseEltCalcForm() { }
}
