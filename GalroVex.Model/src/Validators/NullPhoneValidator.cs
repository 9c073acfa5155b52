/*
 * An IPhoneValidator that accepts any input, because IsValid always returns true.
 */
namespace GalroVex.Model.Validators
{
    public class NullPhoneValidator : IPhoneValidator
    {
        public bool IsValid(string phone)
        {
            return true;
        }
    }
}
