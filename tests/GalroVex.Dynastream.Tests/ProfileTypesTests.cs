using Dynastream.Fit;

namespace GalroVex.Dynastream.Tests;

public class ProfileTypesTests
{
    [Theory]
    [InlineData("Sport", "running", 1)]
    public void A_type_parses_a_name_and_a_number(string type, string name, int value)
    {
        Assert.True(ProfileTypes.TryGet(type, out var info));

        // Looks the name up and maps the value back; the name is compared ignoring case.
        Assert.Equal(value, Convert.ToInt32(info.NameValues[name]));
        Assert.Equal(name, info.ValueNames[value], ignoreCase: true);
    }

    [Fact]
    public void An_unknown_type_is_refused()
    {
        Assert.False(ProfileTypes.TryGet("NoSuchType", out var info));
        // A refused lookup leaves info null.
        Assert.Null(info);
    }
}
