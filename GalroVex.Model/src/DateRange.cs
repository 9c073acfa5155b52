/*
 * Inclusive span of days with ordered ends, which can shift by day, month or year.
 */
namespace GalroVex.Model;

public sealed record DateRange
{
	private DateRange(DateOnly from, DateOnly to)
	{
		From = from;
		To = to;
	}

	public static DateRange Create(DateOnly a, DateOnly b) =>
		a <= b
			? new DateRange(a, b)
			: new DateRange(b, a);

	public DateOnly From { get; }
	public DateOnly To { get; }
	
	public static DateRange CreateLastMonths(int months, DateOnly today) =>
		Create(today.AddMonths(-months), today);

	/// <summary>
	/// Seven or more days (To at least From plus 6) adds Month; reaching one month less a day, e.g.
	/// 1 Jan to 31 Jan, also adds Year.
	/// </summary>
	public IReadOnlyList<DateStep> Steps =>
	[
		DateStep.Day,
		..To >= From.AddDays(6) ? new[] { DateStep.Month } : [],
		..To >= From.AddMonths(1).AddDays(-1) ? new[] { DateStep.Year } : [],
	];

	public DateRange MoveLater(DateStep step) => Move(step, 1);
	public DateRange MoveEarlier(DateStep step) => Move(step, -1);

	public bool Contains(DateOnly day) => From <= day && day <= To;

	/// <summary>
	/// AddMonths clamps to month end, so 31 Jan moved one month becomes the last day of February.
	/// </summary>
	private DateRange Move(DateStep step, int by) => step switch
	{
		DateStep.Day => new DateRange(From.AddDays(by), To.AddDays(by)),
		DateStep.Month => new DateRange(From.AddMonths(by), To.AddMonths(by)),
		_ => new DateRange(From.AddYears(by), To.AddYears(by)),
	};
}
