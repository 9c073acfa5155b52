namespace GalroVex.Model.PoolSwims;

/// Applies all the suggestions found for a swim.
public sealed record ApplySuggestionsEdit : IPoolSwimEdit {
	/// <summary>
	/// Find's suggestions are all applied at once; any failure comes back as the string error.
	/// </summary>
	public Result<PoolSwim, string> Apply(PoolSwim swim) => PoolSwimSuggestion.ApplyAll(swim, PoolSwimSuggestion.Find(swim));
}
