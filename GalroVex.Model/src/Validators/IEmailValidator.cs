/*
 * Checks one email string and answers true or false.
 */
namespace GalroVex.Model.Validators;
public interface IEmailValidator
{
    bool IsValid(string email);
}
