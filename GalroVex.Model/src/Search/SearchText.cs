using System.Globalization;
using System.Text;

namespace GalroVex.Model.Search;

/// A piece of text folded and broken into words, ready to search by.
public sealed class SearchText {

	public IReadOnlyList<SearchWord> Words { get; }

	/// The words together, but for spaces.
	public string Letters { get; }

	public SearchText(string? text) {
		// Null reads as empty text, giving no words and so matching every name.
		Words = Split(Fold(text ?? "")).Select(w => new SearchWord(w)).ToList();
		Letters = string.Concat(Words.Select(w => w.Text));
	}

	/// Lower case, with the diacritics folded off, so Café is found as cafe.
	private static string Fold(string text) {
		var folded = new StringBuilder(text.Length);
		// Decomposing splits accented letters into base letters and combining marks, which are then dropped.
		foreach (var c in text.ToLowerInvariant().Normalize(NormalizationForm.FormD))
			if (CharUnicodeInfo.GetUnicodeCategory(c) is not UnicodeCategory.NonSpacingMark)
				folded.Append(c);
		// Back to composed form.
		return folded.ToString().Normalize(NormalizationForm.FormC);
	}

	private static IEnumerable<string> Split(string text) {
		StringBuilder word = new();
		foreach (var c in text) {
			// Anything but a letter or digit ends a word, so "5x100m" is one word and "café-bar"
			// two.
			if (char.IsLetterOrDigit(c)) {
				word.Append(c);
			} else if (word.Length > 0) {
				yield return word.ToString();
				word.Clear();
			}
		}
		// The last word is kept when the text ends in a letter or digit.
		if (word.Length > 0) yield return word.ToString();
	}
}
