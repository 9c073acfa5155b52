/*
 * Reads an activity file's bytes and runs a list of validators over it, giving at most one report
 * entry per validator, in list order. The async entry points turn read failures into messages for
 * the user. The internal Run overloads take an already-read activity or a bare FIT file. All paths
 * end in the same per-validator dispatch on the validator's record kind.
 */
using System.Collections.Immutable;
using GalroVex.Model;

namespace GalroVex.Data.Fit.Validation;

public static class ValidationRunner
{
	/// <summary>
	/// Skip reason for validators whose AppliesTo rejects the format; only FIT SDK and site-rule
	/// validators can be rejected, which is why the text names FIT files.
	/// </summary>
	public const string AppliesToFitFiles = "Applies to FIT files.";

	public static Task<Result<IReadOnlyList<ValidationReportEntry>, string>> RunAsync(byte[] versionBytes, CancellationToken ct = default)
	{
		return RunAsync(versionBytes, ValidationCatalog.All, ct);
	}

	public static Task<Result<IReadOnlyList<ValidationReportEntry>, string>> RunRepairValidationsAsync(byte[] versionBytes, CancellationToken ct = default)
	{
		return RunAsync(versionBytes, ValidationCatalog.RepairValidations, ct);
	}

	private static async Task<Result<IReadOnlyList<ValidationReportEntry>, string>> RunAsync(byte[] versionBytes, IEnumerable<Validator> validators, CancellationToken ct)
	{
		// A ReadFailure.Unknown means the format wasn't recognized; any other failure gets the
		// re-export message, and no validator runs in either case.
		return (await ActivityReader.ReadAsWrittenAsync(versionBytes, ct)).Match<Result<IReadOnlyList<ValidationReportEntry>, string>>((ActivityRead r) => new Result<IReadOnlyList<ValidationReportEntry>, string>.Ok(Run(r, validators, ct)), (ReadFailure f) => new Result<IReadOnlyList<ValidationReportEntry>, string>.Error((f is ReadFailure.Unknown) ? "File format not recognized. Try a FIT file." : "The file could not be read. Export it again from its source and reopen it."));
	}

	internal static IReadOnlyList<ValidationReportEntry> Run(FitFile fit, IEnumerable<Validator> validators, CancellationToken ct = default(CancellationToken))
	{
		// Wrapping the file as a FIT read with no recoveries means decode validators report on an
		// empty recovery list.
		return Run(new ActivityRead(fit, global::GalroVex.Model.FileFormat.Fit, Array.Empty<Recovery>()), validators, ct);
	}

	internal static IReadOnlyList<ValidationReportEntry> Run(ActivityRead read, CancellationToken ct = default(CancellationToken))
	{
		return Run(read, ValidationCatalog.All, ct);
	}

	internal static IReadOnlyList<ValidationReportEntry> Run(ActivityRead read, IEnumerable<Validator> validators, CancellationToken ct = default(CancellationToken))
	{
		// ToList runs the whole projection here, so cancellation is checked before each validator
		// and the result is a finished list in validator order.
		return validators.Select<Validator, ValidationReportEntry>((Validator validator) => {
			ct.ThrowIfCancellationRequested();
			if (!validator.AppliesTo(read.Format))
			{
				return ValidationReportEntry.Skip(validator, AppliesToFitFiles);
			}
			Validator.Decode decode = validator as Validator.Decode;
			if (decode == null)
			{
				Validator.FitSdk fitSdk = validator as Validator.FitSdk;
				if (fitSdk != null)
				{
					FitSdkValidationResult fitSdkValidationResult = fitSdk.Run(read.Fit, fitSdk.Name);
					if (fitSdkValidationResult == null)
					{
						// A null SDK result becomes a null element, which OfType below drops, so
						// that validator gets no entry at all.
						return null;
					}
					return ValidationReportEntry.Create(fitSdk, fitSdkValidationResult);
				}
				Validator.SiteRule siteRule = validator as Validator.SiteRule;
				if (siteRule != null)
				{
					// Only IsBroken is consulted; the rule's Fix is not called during validation.
					return ValidationReportEntry.Create(siteRule, siteRule.IsBroken(read.Fit));
				}
				Validator.GalroVex galroVex = validator as Validator.GalroVex;
				if (galroVex != null)
				{
					return ValidationReportEntry.Create(galroVex, galroVex.Run(read.Fit));
				}
				// Reached only by a Validator subtype that none of the checks above handle.
				throw new ArgumentOutOfRangeException("validator");
			}
			// Decode validators don't look at the FitFile; they report on the recoveries collected
			// while the file was read.
			return ValidationReportEntry.Create(decode, read.Recoveries);
		}).OfType<ValidationReportEntry>().ToList();
	}
}
