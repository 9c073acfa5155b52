/*
 * Judges workout records one at a time and decides whether each one is corrupt. It keeps the last
 * good timestamp, position, distance and temperature as reference values. EvaluateRecord repairs
 * the timestamp through RepairTimestamp, then counts jumps and out-of-range values against that
 * reference state. It then either rejects the record, leaving the state untouched, or updates the
 * state and reports Accepted or RestartCandidate. Records must reach one instance in order,
 * because each call depends on the state that earlier calls left.
 */
using System;
using System.Linq;

namespace GalroVex.Model.Workouts
{
    public class RecordCorruptionDetector
    {
        /// <summary>
        /// This is 30 days in seconds (2,592,000). A forward gap larger than this is a timestamp
        /// jump, and a backward gap larger than this counts as long before the last timestamp.
        /// </summary>
        private static readonly uint MaxTimestampJump = (uint)TimeSpan.FromDays(30).TotalSeconds;
        /// <summary>
        /// This is 730 days in seconds (63,072,000). The reference timestamp only moves to a new
        /// value that lies within this distance of it, in either direction.
        /// </summary>
        private static readonly uint MaxReferenceTimestampJump = (uint)TimeSpan.FromDays(730).TotalSeconds;
        private const uint MaxTimestamp = 2000000000;
        private const double MaxPositionJump = MaxDistanceJump;
        /// <summary>
        /// The count grows once per axis, so with both coordinates present this is reached after
        /// about 51 records.
        /// </summary>
        private const int MinPositionsBeforeJumpsCount = 100;
        private const uint MinAbsoluteTimestamp = 268435456;
        private const double MaxDistanceJumpAcrossClockShift = 100;
        private const double MaxPositionJumpAcrossClockShift = 10000;
        private const double MinAltitude = -250;
        public const double MaxAltitude = 5000;
        public const double MaxHeartRate = 220;
        private const double MaxDistanceJump = 5000000;
        public const double MaxSpeed = 100 / 3.6;
        private const double MinTemperature = -30;
        public const double MaxTemperature = 70;
        private const double MaxTemperatureJump = 30;

        /// <summary>
        /// Zero means no timestamp has been taken yet, and the repair and forward-jump checks are
        /// skipped while it is zero.
        /// </summary>
        private uint _lastTimestamp;
        /// <summary>
        /// This amount is added to timestamps that fall long before the last one. It grows each
        /// time a counter restart is accepted.
        /// </summary>
        private uint _clockShift;
        private double? _lastLatitude;
        private double? _lastLongitude;
        private int _positionsWithoutJump;
        private double? _lastDistance;
        private double? _lastTemperature;

        public uint LastTimestamp => _lastTimestamp;

        public static bool IsAbsoluteTimestamp(uint timestamp)
        {
            return timestamp >= MinAbsoluteTimestamp && timestamp <= MaxTimestamp;
        }

        /// <summary>
        /// If the top 16 bits are all ones, the value is not uint.MaxValue and a reference exists,
        /// only the low 16 bits are kept. The high bits come from the last timestamp, plus one if
        /// the low part wrapped. For example, last 0x0005FFF0 and input 0xFFFF0010 give 0x00060010.
        /// Otherwise, a timestamp long before the last one gets the clock shift added.
        /// </summary>
        public uint RepairTimestamp(uint timestamp)
        {
            if (timestamp >> 16 == ushort.MaxValue
                && timestamp != uint.MaxValue
                && _lastTimestamp != 0)
            {
                var lowBits = timestamp & ushort.MaxValue;
                var highBits = _lastTimestamp >> 16;
                if (lowBits < (_lastTimestamp & ushort.MaxValue))
                    highBits += 1;
                return (highBits << 16) | lowBits;
            }

            if (!IsLongBeforeLastTimestamp(timestamp))
                return timestamp;

            return timestamp + _clockShift;
        }

        public RecordCorruptionStatus EvaluateRecord(RecordValues record)
        {
            var (timestamp, latitude, longitude, altitude, heartRate, distance, speed, temperature) = record;
            var repairedTimestamp = timestamp.HasValue ? RepairTimestamp((uint)timestamp.Value) : null as double?;
            // A counter restart needs an absolute-looking timestamp far behind the last one, a
            // distance that grew by at most 100, and no move over 10000 on either axis. A null
            // distance or null last distance makes the comparison false, so it rules out a
            // restart.
            var isCounterRestart = repairedTimestamp is >= MinAbsoluteTimestamp
                && IsLongBeforeLastTimestamp((uint)repairedTimestamp.Value)
                && distance > _lastDistance
                && distance - _lastDistance <= MaxDistanceJumpAcrossClockShift
                && !IsJump(latitude, _lastLatitude, MaxPositionJumpAcrossClockShift)
                && !IsJump(longitude, _lastLongitude, MaxPositionJumpAcrossClockShift);
            var isAbsoluteTimestampJump = repairedTimestamp is > MaxTimestamp
                || (repairedTimestamp is { } t && IsLongBeforeLastTimestamp((uint)t) && !isCounterRestart);
            // Only forward gaps count here. The subtraction is done in double, so an earlier
            // timestamp gives a negative value instead of wrapping.
            var isTimestampJump = repairedTimestamp is { } timeValue
                && _lastTimestamp != 0
                && timeValue - _lastTimestamp > MaxTimestampJump;
            var isLatitudeJump = IsJump(latitude, _lastLatitude, MaxPositionJump);
            var isLongitudeJump = IsJump(longitude, _lastLongitude, MaxPositionJump);
            // Position jumps only count after more than 100 positions without a jump, so early GPS
            // fixes are not held against a record.
            var useJumpDetection = _positionsWithoutJump > MinPositionsBeforeJumpsCount;
            var isTemperatureJump = temperature is < MinTemperature or > MaxTemperature
                || IsJump(temperature, _lastTemperature, MaxTemperatureJump);
            // A null field fails none of these checks, because comparisons with null are false and
            // IsJump needs both values.
            var suspicious = new[]
            {
                isLatitudeJump && useJumpDetection,
                isLongitudeJump && useJumpDetection,
                altitude is < MinAltitude or > MaxAltitude,
                heartRate > MaxHeartRate,
                IsJump(distance, _lastDistance, MaxDistanceJump),
                speed > MaxSpeed,
                isTemperatureJump,
            }.Count(suspicious => suspicious);

            if (isAbsoluteTimestampJump || (isTimestampJump && suspicious >= 2) || suspicious >= 4)
                return RecordCorruptionStatus.Rejected;

            // For example, with last 1,000,000,000 and restart 300,000,000, the shift grows by
            // 700,000,001 and the record becomes 1,000,000,001. A later 300,000,010 is then
            // repaired to 1,000,000,011.
            if (isCounterRestart && repairedTimestamp is { } absoluteTimestamp)
            {
                _clockShift += _lastTimestamp + 1 - (uint)absoluteTimestamp;
                repairedTimestamp = _lastTimestamp + 1;
            }

            // Keeping the reference within 730 days stops one wild timestamp from shifting every
            // later comparison.
            if (repairedTimestamp is { } timestampValue
                && (_lastTimestamp == 0 || Math.Abs(timestampValue - _lastTimestamp) <= MaxReferenceTimestampJump))
            {
                _lastTimestamp = (uint)timestampValue;
            }

            if (latitude.HasValue && !isLatitudeJump)
                _positionsWithoutJump++;
            if (longitude.HasValue && !isLongitudeJump)
                _positionsWithoutJump++;
            // Missing values keep the old reference. Position updates even after a jump, but
            // temperature does not.
            _lastLatitude = latitude ?? _lastLatitude;
            _lastLongitude = longitude ?? _lastLongitude;
            _lastDistance = distance ?? _lastDistance;
            if (!isTemperatureJump)
                _lastTemperature = temperature ?? _lastTemperature;

            // A passing record with a forward timestamp gap or more than one suspicious field is
            // Accepted. Every other passing record is a RestartCandidate.
            if (isTimestampJump || suspicious > 1)
                return RecordCorruptionStatus.Accepted;

            return RecordCorruptionStatus.RestartCandidate;
        }

        /// <summary>
        /// The first check keeps the unsigned subtraction from wrapping around.
        /// </summary>
        private bool IsLongBeforeLastTimestamp(uint timestamp)
        {
            return timestamp < _lastTimestamp
                && _lastTimestamp - timestamp > MaxTimestampJump;
        }

        /// <summary>
        /// A missing value or a missing reference is never a jump.
        /// </summary>
        private static bool IsJump(double? value, double? last, double maxJump)
        {
            return value is { } v && last is { } l && Math.Abs(v - l) > maxJump;
        }
    }

    /// <summary>
    /// Every field defaults to null, which means the value was not recorded. Positions are in
    /// semicircles, and the names give the units of the other fields.
    /// </summary>
    public readonly record struct RecordValues(
        double? Timestamp = null,
        double? LatitudeSemicircles = null,
        double? LongitudeSemicircles = null,
        double? AltitudeMeters = null,
        double? HeartRateBpm = null,
        double? DistanceMeters = null,
        double? SpeedMetersPerSecond = null,
        double? TemperatureCelsius = null);
}
