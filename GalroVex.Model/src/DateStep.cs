/*
 * Unit for stepping through dates: a day, a month or a year.
 */
namespace GalroVex.Model;
public enum DateStep
{
    Day,
    Month,
    Year
}
