/*
 * Picks the earlier or later of two times; on a tie both return b.
 */
namespace GalroVex.Model;

public static class DateTimes
{
	public static DateTime PickEarlier(DateTime a, DateTime b) => a < b ? a : b;
	public static DateTime PickLater(DateTime a, DateTime b) => a > b ? a : b;
}
