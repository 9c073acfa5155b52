/*
 * Lists the repair modes; Subtractive is the default value, zero.
 */
namespace GalroVex.Ui.ViewModels;

public enum RepairStrategy
{
    Subtractive,
    Additive,
    BackfillMissingFields
}
