/*
 * An IEmailValidator that accepts any input, because IsValid always returns true.
 */
namespace GalroVex.Model.Validators
{
    public class NullEmailValidator : IEmailValidator
    {
        public bool IsValid(string email)
        {
            return true;
        }
    }
}
