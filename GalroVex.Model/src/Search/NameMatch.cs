namespace GalroVex.Model.Search;

/// Whether a search query picks a name out: by its words, allowing for typos, or by its letters in order within one word.
public static class NameMatch {
	/// The fewest query letters for which the in-order letter test is tried.
	private const int FewestLettersInOrder = 3;

	/// <summary>
	/// An empty query matches every name.
	/// </summary>
	public static bool Matches(SearchText name, SearchText query) =>
		query.Words.Count is 0
		// Every word of the query fits a different word of the name.
		|| MatchesWords(query.Words, name.Words.ToList(), IsSpellingVariation)
			// Otherwise the query's letters may still appear, in order, within a single word of the name.
			|| query.Letters.Length >= FewestLettersInOrder && name.Words.Any(w => IsInOrder(query.Letters, w.Text));

	/// Matches each query word against a different one of the remaining name words; name words left over do not matter.
	private static bool MatchesWords(IReadOnlyList<SearchWord> queries, List<SearchWord> names, Func<SearchWord, SearchWord, bool> fits) {
		if (queries.Count is 0) return true;
		var query = queries[0];
		// Word order is free, so each query word tries every remaining name word, backtracking
		// when the rest fail.
		var rest = queries.Skip(1).ToList();
		for (var i = 0; i < names.Count; i++) {
			if (!fits(query, names[i])) continue;
			// The chosen name word is removed so two query words cannot both claim it.
			var remaining = names.Slice(0, i);
			remaining.AddRange(names.Slice(i + 1, names.Count - (i + 1)));
			if (MatchesWords(rest, remaining, fits)) return true;
		}
		return false;
	}

	private static bool IsSpellingVariation(SearchWord query, SearchWord name) =>
		// The query word appears within the name word.
		name.Text.Contains(query.Text, StringComparison.Ordinal)
		|| query.Typos > 0
			// The name word is not too short to be reached within the typo allowance.
			&& name.Text.Length >= query.Text.Length - query.Typos
			&& MayMatch(query, name)
			// A prefix of the name word is within the typo allowance of the query word.
			&& EditDistance.MeasureToClosestPrefix(query.Text, name.Text, query.Typos) <= query.Typos;

	/// The cheap test first: the words' starts, as long as the typo allowance plus one, must share at least one letter.
	private static bool MayMatch(SearchWord query, SearchWord name) =>
		query.Text[..Math.Min(query.Typos + 1, query.Text.Length)] is var queryStart
		&& name.Text[..Math.Min(query.Typos + 1, name.Text.Length)] is var nameStart
		&& queryStart.Any(nameStart.Contains);

	/// Within, every letter of wanted, in order.
	private static bool IsInOrder(string wanted, string within) {
		// Greedy matching suffices: taking each letter at its first chance never loses a later
		// match.
		var found = 0;
		foreach (var letter in within)
			if (found < wanted.Length && wanted[found] == letter)
				found++;
		return found == wanted.Length;
	}
}
