using GalroVex.Model.Workouts;

namespace GalroVex.Model.Tests;

public class RecordCorruptionDetectorTests
{
    private const double Reference = 1_000_000_000;

    [Theory]
    [InlineData(100, 60, 3, 20, RecordCorruptionStatus.RestartCandidate)]
    [InlineData(6000, 250, 3, 20, RecordCorruptionStatus.Accepted)]
    [InlineData(6000, 250, 50, 80, RecordCorruptionStatus.Rejected)]
    public void Suspicious_fields_lower_the_verdict(double altitude, double heartRate, double speed, double temperature, RecordCorruptionStatus expected)
    {
        var detector = new RecordCorruptionDetector();

        var status = detector.EvaluateRecord(new(Reference, AltitudeMeters: altitude, HeartRateBpm: heartRate,
            SpeedMetersPerSecond: speed, TemperatureCelsius: temperature));

        Assert.Equal(expected, status);
    }

    [Fact]
    public void A_timestamp_beyond_the_maximum_is_rejected_and_moves_nothing()
    {
        var detector = new RecordCorruptionDetector();
        detector.EvaluateRecord(new(Reference));

        Assert.Equal(RecordCorruptionStatus.Rejected, detector.EvaluateRecord(new(2_100_000_000)));
        // A rejected record leaves the last timestamp where it was.
        Assert.Equal((uint)Reference, detector.LastTimestamp);
    }

    [Fact]
    public void A_16_bit_timestamp_joins_the_high_bits_of_the_last_one()
    {
        var detector = new RecordCorruptionDetector();
        detector.EvaluateRecord(new(0x0005FFF0));

        // Joining the low bits 0x0010 to the high bits 0x0005 would fall before 0x0005FFF0, so the
        // high part advances to 0x0006.
        Assert.Equal(0x00060010u, detector.RepairTimestamp(0xFFFF0010));
    }

    [Fact]
    public void A_clock_restart_shifts_later_timestamps_past_the_reference()
    {
        var detector = new RecordCorruptionDetector();
        detector.EvaluateRecord(new(Reference, DistanceMeters: 100));

        // Going 10,000,000 s back while the distance grows only from 100 to 150 counts as a
        // restart. The record is placed at Reference + 1.
        Assert.Equal(RecordCorruptionStatus.RestartCandidate, detector.EvaluateRecord(new(990_000_000, DistanceMeters: 150)));
        Assert.Equal((uint)Reference + 1, detector.LastTimestamp);
        // Later times shift by the same offset: 990_000_005 − 990_000_000 + Reference + 1.
        Assert.Equal((uint)Reference + 6, detector.RepairTimestamp(990_000_005));
    }

    [Fact]
    public void Going_far_back_without_a_restart_is_rejected()
    {
        var detector = new RecordCorruptionDetector();
        detector.EvaluateRecord(new(Reference, DistanceMeters: 100));

        // The same jump back with the distance at 5000 is refused rather than taken as a restart.
        Assert.Equal(RecordCorruptionStatus.Rejected, detector.EvaluateRecord(new(990_000_000, DistanceMeters: 5000)));
    }
}
