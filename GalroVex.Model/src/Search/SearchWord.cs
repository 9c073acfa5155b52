namespace GalroVex.Model.Search;

/// One word of a piece of text, and how many single-letter mistakes to allow in it: none up to three letters, one up to seven, two beyond.
public sealed class SearchWord {
	public SearchWord(string text) {
		Text = text;
		// For example, "swim" allows one typo and "freestyle" two.
		Typos = text.Length <= 3 ? 0 : text.Length <= 7 ? 1 : 2;
	}

	public string Text { get; }

	public int Typos { get; }
}
