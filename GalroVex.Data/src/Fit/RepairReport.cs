/*
 * Compares validation entries from before and after a repair, along with message counts, and
 * derives which required, repair-remediable failures were fixed and which remain.
 */
using GalroVex.Data.Fit.Validation;
using GalroVex.Model;
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Data.Fit;

/// <remarks>
/// <paramref name="After"/> is the validation of the repaired file's bytes.
/// </remarks>
public sealed record RepairReport(
	IReadOnlyList<ValidationReportEntry> Before,
	IReadOnlyList<ValidationReportEntry> After,
	MessageCounts BeforeCounts,
	MessageCounts AfterCounts,
	bool IsAdditive)
{
	public FileFormat Format { get; init; } = FileFormat.Fit;

	public IReadOnlyList<ValidationReportEntry> Remaining => After.Where(Repairer.IsRequiredFailureThatRepairRemediates).ToList();

	/// <summary>
	/// A failure counts as repaired only when no After entry with an equal Validator is still a
	/// required, repair-remediable failure.
	/// </summary>
	public IReadOnlyList<ValidationReportEntry> Repaired
		=> Before.Where(Repairer.IsRequiredFailureThatRepairRemediates)
			.Where(before => !After.Any(after => after.Validator == before.Validator && Repairer.IsRequiredFailureThatRepairRemediates(after)))
			.ToList();
}
