/*
 * Declares numbered choices for flow control and for parity.
 */
namespace CASHIERSLib
{
    public enum FlowControlChoice
    {
        XonXoff = 1,
        Hardware = 2,
        FlowControlNone = 3,
    }

    /// <summary>
    /// Values start at one, so a default of zero matches no member.
    /// </summary>
    public enum __MIDL___MIDL_itf_Cashiers_0000_0002
    {
        Even = 1,
        Odd = 2,
        ParityNone = 3,
        Mark = 4,
        ParitySpace = 5,
    }
}
