/*
 * Names the input mask kinds; None is zero and so the default.
 */
namespace MaskedTextBox
{
    public enum Mask
    {
        None = 0,
        DateOnly = 1,
        PhoneWithArea = 2,
        IpAddress = 3,
        SSN = 4,
        Decimal = 5,
        Digit = 6
    }
}
