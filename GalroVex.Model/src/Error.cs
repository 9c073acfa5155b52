namespace GalroVex.Model;

/// <summary>
/// The app's failure cases. <see cref="SiteRefusal.UserMessage"/> is the sentence a place can show as it stands.
/// </summary>
public abstract record Error {
	protected Error() { }

	/// <summary>
	/// Copy constructor for record cloning; the derived records chain through it so a
	/// with-expression keeps the same subtype.
	/// </summary>
	protected Error(Error original) { }

	/// <summary>
	/// A site's door is shut. Every subtype names the site it turned away, so a screen says exactly
	/// which service wants attention.
	/// </summary>
	public abstract record SiteRefusal : Error {
		/// <summary>
		/// Each subtype builds its sentence from Site.Name, so the message always names the service
		/// that refused.
		/// </summary>
		public abstract string UserMessage { get; }

		protected SiteRefusal() { }
		protected SiteRefusal(SiteRefusal original) : base(original) { }

		public sealed record RateLimited(OnlineSite Site, TimeSpan? RetryAfter) : Error.SiteRefusal {
			/// <summary>
			/// Minutes round up and never show below 1, so 30 seconds reads "1 min" and 61 seconds
			/// reads "2 min" rather than "0 min" or "1 min".
			/// </summary>
			public override string UserMessage => RetryAfter is { } wait
				? $"{Site.Name} asked GalroVex to slow down. Try again in {Math.Max(1, (int)Math.Ceiling(wait.TotalMinutes))} min."
				: $"{Site.Name} asked GalroVex to slow down. Try again later.";
		}

		public sealed record SignedOut(OnlineSite Site) : Error.SiteRefusal {
			public override string UserMessage => $"{Site.Name} signed GalroVex out. Sign in again in Settings.";
		}

		public sealed record KeyRefused(OnlineSite Site) : Error.SiteRefusal {
			public override string UserMessage => $"{Site.Name} refused your key. It may have expired. Create a new key, then enter it in Settings.";
		}

		/// <summary>
		/// The service is having trouble rather than refusing a specific file, so there is nothing to fix
		/// on this end beyond waiting. This is the outcome that means the service is down.
		/// </summary>
		public sealed record Unavailable(OnlineSite Site, System.Net.HttpStatusCode Status) : Error.SiteRefusal {
			/// <summary>The site and its status code, in short.</summary>
			public string Reason => $"{Site.Name} error {(int)Status}";

			/// <summary>
			/// Reason already carries the site name, so the name appears twice, e.g. "X is having
			/// trouble (X error 503)".
			/// </summary>
			public override string UserMessage => $"{Site.Name} is having trouble ({Reason}). Try again later.";
		}
	}
}
