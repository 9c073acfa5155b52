namespace GalroVex.Model.Search;

public static class EditDistance {
	/// The fewest single-character edits by which some prefix of name becomes the query, an exchanged adjacent pair counting as one. Stops early once every entry of a row exceeds most.
	public static int MeasureToClosestPrefix(string query, string name, int most) {
		var n = query.Length;
		var previous = new int[n + 1];
		var beforePrevious = new int[n + 1];
		var current = new int[n + 1];
		for (var i = 0; i <= n; i++) previous[i] = i;

		var best = previous[n];
		// Large but halved so adding one cannot overflow; it keeps the swap step unused on the
		// first row.
		Array.Fill(beforePrevious, int.MaxValue / 2);
		for (var j = 1; j <= name.Length; j++) {
			current[0] = j;
			for (var i = 1; i <= n; i++) {
				var replace = query[i - 1] == name[j - 1] ? 0 : 1;
				// Rows run over name letters, entries over query prefixes; row starts at j because
				// reaching the empty query from j name letters takes j deletions.
				var cost = Math.Min(Math.Min(previous[i] + 1, current[i - 1] + 1), previous[i - 1] + replace);
				// An adjacent pair exchanged counts as one edit.
				var swapped = i > 1 && j > 1 && query[i - 1] == name[j - 2] && query[i - 2] == name[j - 1];
				current[i] = swapped ? Math.Min(cost, beforePrevious[i - 2] + 1) : cost;
			}
			// Taking the minimum over every row scores the closest prefix of name, not the whole
			// name.
			best = Math.Min(best, current[n]);
			// Once every entry exceeds most, later rows cannot fall back below it.
			if (current.Min() > most) break;
			(beforePrevious, previous, current) = (previous, current, beforePrevious);
		}
		// An empty name returns the query length, all insertions.
		return best;
	}
}
