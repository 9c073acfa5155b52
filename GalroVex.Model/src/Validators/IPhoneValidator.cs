/*
 * Checks one phone string and answers true or false.
 */
namespace GalroVex.Model.Validators;
public interface IPhoneValidator
{
    bool IsValid(string phone);
}
