/*
 * Describes the kinds of validation check as records that share a name and a remediation. Each
 * kind carries the delegates the runner calls: Decode filters and describes the recoveries made
 * while reading, FitSdk and GalroVex compute a result from the FitFile, and SiteRule tests the
 * file and can fix it. The base record decides which formats a check applies to and which tags it
 * carries.
 */
using System.Collections.Immutable;
using GalroVex.Model;

namespace GalroVex.Data.Fit.Validation;

public abstract record Validator(string Name, ValidationFailureRemediation Remediation)
{
	/// <summary>
	/// The upload site that rejects files failing this check; it keeps the enum's default value
	/// unless set in an object initializer.
	/// </summary>
	public UploadSite RejectedBy { get; init; }

	/// <summary>
	/// Casting UploadSite straight to ValidationTag relies on the two enums sharing bit values for
	/// the sites, so the site's tag merges with the kind tags.
	/// </summary>
	public ValidationTag Tags => (ValidationTag)RejectedBy | KindTags;

	public bool AppliesTo(global::GalroVex.Model.FileFormat format)
	{
		// Decode and GalroVex checks run on every format; FIT SDK and site rules need a FIT file.
		if (!(this is Decode) && !(this is GalroVex) && format != global::GalroVex.Model.FileFormat.Fit)
		{
			return false;
		}
		return true;
	}

	private ValidationTag KindTags
	{
		get
		{
			if (!(this is FitSdk))
			{
				// Decode checks with a Garmin requirement also count as FIT SDK; other non-SDK
				// checks are GalroVex only.
				if (this is Decode { Requirement: ValidationRequirement.Required })
				{
					return ValidationTag.FitSdk | ValidationTag.GalroVex;
				}
				return ValidationTag.GalroVex;
			}
			return ValidationTag.FitSdk;
		}
	}

	public sealed record Decode(string Name, ValidationRequirement Requirement, ValidationFailureRemediation Remediation, Func<Recovery, bool> Includes, Func<IReadOnlyList<Recovery>, string> Describe, string NextStep) : Validator(Name, Remediation)
	{
		/// <summary>
		/// Keeps the recoveries for which Includes returns true, in their original order; an empty
		/// list means nothing matched.
		/// </summary>
		public IReadOnlyList<global::GalroVex.Model.Recovery> FindIncluded(IReadOnlyList<global::GalroVex.Model.Recovery> recoveries)
		{
			return recoveries.Where<global::GalroVex.Model.Recovery>(Includes).ToList();
		}
	}

	public sealed record FitSdk(string Name, string Sentence, ValidationFailureRemediation Remediation, Func<FitFile, string, FitSdkValidationResult?> Run) : Validator(Name, Remediation);

	/// <summary>
	/// IsBroken reports whether the file breaks the site's rule; Fix returns nothing, so any repair
	/// must change the FitFile it is given.
	/// </summary>
	public sealed record SiteRule(string Name, string Sentence, ValidationFailureRemediation Remediation, Func<FitFile, bool> IsBroken, Action<FitFile> Fix) : Validator(Name, Remediation);

	public sealed record GalroVex(string Name, ValidationFailureRemediation Remediation, Func<FitFile, GalroVexValidationResult?> Run) : Validator(Name, Remediation);
}
