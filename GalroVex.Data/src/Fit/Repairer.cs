using Dynastream.Fit;
using GalroVex.Data.Fit.Edits;
using GalroVex.Data.Fit.Validation;
using GalroVex.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GalroVex.Data.Fit;

/// <summary>
/// Repairs files whose validation reports failures that a repair can remediate.
/// </summary>
public static class Repairer
{
	/// <summary>
	/// Validates the file and repairs it when any failure can be remediated by a repair.
	/// </summary>
	public static async Task<Result<RepairResult, string>> RunAsync(
		byte[]? versionBytes, FitFile fit, string fileName, TimeZoneInfo? timeZone,
		CancellationToken ct = default)
	{
		// Versioned bytes are validated when given. Otherwise the parsed file is validated. The
		// format defaults to Fit when detection fails.
		if ((await ValidateVersionAsync(versionBytes, fit, ct)).TryGetValue(out var before, out var error))
			return (await RunAsync(before, fit, fileName, timeZone, ct))
				.Match<Result<RepairResult, string>>(
					r => SetFormat(r, FileFormat.Detect(versionBytes ?? []) ?? FileFormat.Fit),
					e => e);
		else
			return error;
	}

	/// <summary>
	/// Only results that carry a report get the format; NothingToRepair passes through unchanged.
	/// </summary>
	private static RepairResult SetFormat(RepairResult result, FileFormat format)
		=> result switch
		{
			RepairResult.Repaired r => r with { Report = r.Report with { Format = format } },
			RepairResult.PartiallyRepaired p => p with { Report = p.Report with { Format = format } },
			_ => result
		};

	/// <summary>
	/// Repairs using an already available validation report.
	/// </summary>
	public static Task<Result<RepairResult, string>> RunAsync(
		IReadOnlyList<ValidationReportEntry> before, FitFile fit,
		string fileName, TimeZoneInfo? timeZone, CancellationToken ct = default)
		=> RunAsync(before, fit,
			source => new BackfillRepairEdit(source, fileName, timeZone).Apply(),
			source => new AdditiveRepairEdit(source, fileName, timeZone).Apply(), ct);

	/// <remarks>
	/// Backfill always runs first. Both rebuilds start from copies of the original parse, so the
	/// additive rebuild does not inherit the backfill's changes.
	/// </remarks>
	internal static async Task<Result<RepairResult, string>> RunAsync(
		IReadOnlyList<ValidationReportEntry> before, FitFile fit,
		Func<FitFile, FitFile> backfill, Func<FitFile, FitFile> repairAdditively,
		CancellationToken ct)
	{
		// Optional remediable failures also start a repair. Only required ones decide whether the
		// additive rebuild is tried.
		if (!before.Any(IsFailureThatRepairRemediates))
			return (RepairResult)new RepairResult.NothingToRepair();

		// The parse is copied so the backfill edit cannot change the original that the additive
		// rebuild starts from.
		var backfilled = backfill(new FitFile(fit));
		if (!(await ValidateAsync(backfilled, ct)).TryGetValue(out var after, out var error))
			return error;

		// BeforeCounts come from the original parse, so the report compares message totals across
		// the whole repair.
		var report = new RepairReport(before, after, fit.CountMessages(), backfilled.CountMessages(), IsAdditive: false);
		if (!after.Any(IsRequiredFailureThatRepairRemediates))
			return (RepairResult)new RepairResult.Repaired(backfilled, report);

		return await SuggestAdditiveRepairAsync(fit, repairAdditively, backfilled, report, ct);
	}

	internal static async Task<Result<IReadOnlyList<ValidationReportEntry>, string>> ValidateVersionAsync(
		byte[]? versionBytes, FitFile fit, CancellationToken ct)
		=> versionBytes is { } bytes
			&& await ValidationRunner.RunRepairValidationsAsync(bytes, ct) is Result<IReadOnlyList<ValidationReportEntry>, string>.Ok ok
			? ok
			: await ValidateAsync(fit, ct);

	/// <summary>True when the file has no local time offset.</summary>
	public static bool NeedsTimeZone(FitFile fit, string fileName)
		=> fit.GetLocalOffset(fileName, null) is null;

	public static bool IsRequiredFailureThatRepairRemediates(ValidationReportEntry entry)
		=> IsFailureThatRepairRemediates(entry) &&
			entry.Result is ValidationResult.Failed { Requirement: ValidationRequirement.Required };

	private static bool IsFailureThatRepairRemediates(ValidationReportEntry entry)
		=> entry.Validator.Remediation is ValidationFailureRemediation.Repair
			&& entry.Result is ValidationResult.Failed;

	/// <remarks>
	/// The additive rebuild is only offered when it leaves fewer required failures than the
	/// backfill; otherwise the backfilled result stands on its own.
	/// </remarks>
	private static async Task<RepairResult> SuggestAdditiveRepairAsync(
		FitFile fit, Func<FitFile, FitFile> repairAdditively,
		FitFile backfilled, RepairReport backfillReport, CancellationToken ct)
	{
		var repaired = new RepairResult.Repaired(backfilled, backfillReport);

		FitFile rebuilt;
		Result<IReadOnlyList<ValidationReportEntry>, string> validation;
		try
		{
			// The rebuild starts from the original, not the backfilled file, yet it is judged
			// against the backfill's failures.
			rebuilt = repairAdditively(new FitFile(fit));
			validation = await ValidateAsync(rebuilt, ct);
		}
		// A composite repair is a preview: if one of its internal repairs cannot round-trip the
		// file, keep the backfilled result instead of failing the whole offer.
		catch (Exception e) when (e is not OperationCanceledException) { return repaired; }
		// A validation error also falls back to the backfilled result instead of being returned.
		if (!validation.TryGetValue(out var after, out _) ||
			!AdditiveRepairImproves(backfillReport.After, after))
		{
			return repaired;
		}

		var additive = new AdditiveRepair(rebuilt,
			new RepairReport(backfillReport.After, after, backfilled.CountMessages(), rebuilt.CountMessages(), IsAdditive: true));
		// Both results are returned, and the additive one is only an offer.
		return new RepairResult.PartiallyRepaired(backfilled, backfillReport, additive);
	}

	private static bool AdditiveRepairImproves(
		IReadOnlyList<ValidationReportEntry> afterBackfill,
		IReadOnlyList<ValidationReportEntry> afterAdditive)
		=> afterAdditive.CountFailures(ValidationRequirement.Required) <
			afterBackfill.CountFailures(ValidationRequirement.Required);

	private static Task<Result<IReadOnlyList<ValidationReportEntry>, string>> ValidateAsync(FitFile fit, CancellationToken ct)
		=> ValidationRunner.RunRepairValidationsAsync(fit.GetBytes(), ct);
}
