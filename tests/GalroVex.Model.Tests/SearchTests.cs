using GalroVex.Model.Search;

namespace GalroVex.Model.Tests;

public class SearchTests
{
    [Theory]
    [InlineData("Morning Run", "", true)]
    [InlineData("Morning Run", "run morning", true)]
    [InlineData("Freestyle swim", "frestyle", true)]
    [InlineData("Lunchtime ride", "lchtm", true)]
    [InlineData("Lunch ride", "lnchrd", false)]
    [InlineData("Run", "rnu", false)]
    [InlineData("Run", "run run", false)]
    public void NameMatch_allows_typos_word_order_and_letters_in_order(string name, string query, bool expected) =>
        Assert.Equal(expected, NameMatch.Matches(new SearchText(name), new SearchText(query)));

    [Fact]
    public void SearchText_folds_case_and_diacritics_into_words()
    {
        var text = new SearchText("Café-Bar 5x100m");

        Assert.Equal(["cafe", "bar", "5x100m"], text.Words.Select(w => w.Text));
        // The allowed typos depend on word length: four and six letters allow 1, three allow 0.
        Assert.Equal([1, 0, 1], text.Words.Select(w => w.Typos));
        // Letters joins the folded words with separators removed.
        Assert.Equal("cafebar5x100m", text.Letters);
    }

    [Theory]
    [InlineData("swim", "swimming", 0)]
    [InlineData("swmi", "swim", 1)]
    [InlineData("frestyle", "freestyle", 1)]
    [InlineData("abc", "", 3)]
    public void EditDistance_measures_to_the_closest_prefix(string query, string name, int expected) =>
        Assert.Equal(expected, EditDistance.MeasureToClosestPrefix(query, name, 2));
}
