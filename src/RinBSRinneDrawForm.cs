/// <summary>
/// Drawing form for Bord and Spitzrinne, adding nothing to RinBaseEltDrawForm.
/// </summary>
public class RinBSRinneDrawForm : RinBaseEltDrawForm
{

    public RinBSRinneDrawForm() {}

    ~RinBSRinneDrawForm() 
    {
    }

}
