/*
 * Event categories with explicit values 1 through 10, declared out of numeric order.
 */
namespace GalroVex.Model.GarminConnect;
public enum EventTypeEnum
{
    All = 10,
    SpecialEvent = 3,
    Race = 1,
    Fitness = 8,
    Recreation = 2,
    Touring = 6,
    Training = 4,
    Uncategorized = 9,
    Transportation = 5,
    Geocaching = 7
}
