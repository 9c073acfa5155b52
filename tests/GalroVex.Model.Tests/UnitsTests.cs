using GalroVex.Model;
using GalroVex.Model.PoolSwims;
using GalroVex.Model.Workouts;
using Units;

namespace GalroVex.Model.Tests;

public class UnitsTests
{
    [Theory]
    [InlineData("4:30 /km", 4.5, Unit.MinutesPerKilometer, "4:30/km")]
    [InlineData("8:05 min/mile", 8.0833, Unit.MinutesPerMile, "8:05/mi")]
    [InlineData("12.5 km/h", 12.5, Unit.KilometersPerHour, "12.5km/h")]
    public void Speed_parses_paces_and_speeds_with_their_unit(string text, double value, Unit unit, string shown)
    {
        var speed = new Speed(text);

        Assert.Equal(value, speed.Value, 4);
        Assert.Equal(unit, speed.Unit);
        Assert.Equal(shown, speed.ToString());
    }

    [Fact]
    public void Speed_converts_between_paces_and_speeds()
    {
        // 12 min/km × 1.609344 km/mi = 19.3121 min/mi.
        Assert.Equal(19.3121, new Speed("12:00 /km").Convert(Unit.MinutesPerMile).Value, 4);
        // 4:00/km is 60 / 4 = 15 km/h.
        Assert.True(new Speed("4:00/km") == new Speed(15, "km/h"));
        // Zero speed converts to a shown pace of 0:00 rather than an endless one.
        Assert.Equal("0:00/km", new Speed(0, Unit.MetersPerSecond).Convert(Unit.MinutesPerKilometer).ToString());
    }

    [Theory]
    [InlineData("3.1 miles", 4988.9664, "3.1mi")]
    public void Distance_parses_a_number_and_a_unit(string text, double meters, string shown)
    {
        var distance = new Distance(text);

        Assert.Equal(meters, distance.Meters(), 6);
        Assert.Equal(shown, distance.ToString());
        // ToString must parse back to the same unit.
        Assert.Equal(distance.Unit, new Distance(distance.ToString()).Unit);
    }

    [Theory]
    [InlineData("km 5")]
    [InlineData("5 furlongs")]
    [InlineData("4:30 /km")]
    public void Distance_refuses_text_it_cannot_read(string text) =>
        Assert.Throws<FormatException>(() => new Distance(text));

    [Theory]
    [InlineData(2, Unit.Yard, null)]
    [InlineData(25, Unit.Mile, "A pool length is in meters or yards.")]
    [InlineData(100.5, Unit.Meter, "The pool length must be from 2 to 100.")]
    [InlineData(22.861, Unit.Yard, "The pool length can have at most 2 decimals.")]
    public void PoolLength_accepts_meters_or_yards_within_bounds(double value, Unit unit, string? error)
    {
        var created = PoolLength.Create(value, unit);

        Assert.Equal(error, created.Match<string?>(_ => null, e => e));
    }

    [Fact]
    public void PoolLength_from_meters_rounds_into_the_unit()
    {
        // 22.86 m is exactly 25 yd (25 × 0.9144). Four lengths give 91.44 m.
        var pool = PoolLength.FromMeters(22.86, Unit.Yard);

        Assert.Equal(new PoolLength(25, Unit.Yard), pool);
        Assert.Equal(22.86 * 4, pool.GetDistanceMeters(4), 9);
        Assert.Equal("25yd", pool.ToString());
    }

    [Fact]
    public void GeoCircle_measures_its_radius_in_meters()
    {
        var circle = new GeoCircle(new GeoPoint(0, 0), new Quantity(1, Unit.Kilometer));

        // At the equator 0.008° of longitude is about 890 m, inside 1 km; 0.01° is about 1112 m,
        // outside.
        Assert.True(circle.Contains(new GeoPoint(0, 0.008)));
        Assert.False(circle.Contains(new GeoPoint(0, 0.01)));
        // 1000 m / about 111 km per degree ≈ 0.009° east at bearing 90.
        Assert.Equal(0.009, circle.FindApproximateEdgePoint(new Quantity(90, Unit.Degree)).Longitude, 3);
    }
}
