/*
 * Strips GPS positions that fall inside a circle and then repairs session bounding boxes. Apply
 * first records the times of records whose positions are inside, because those positions are gone
 * once stripping runs. It then removes every inside latitude/longitude pair from every message.
 * Finally, each session whose time range holds one of those times gets its corners rebuilt from
 * the record positions still left.
 */
using Dynastream.Fit;
using GalroVex.Model;
using DateTime = System.DateTime;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Fit.Edits
{
    /// Strips every position field at points inside the circle from the whole file,
    /// recalculating the containing sessions' bounding boxes based on the points
    /// remaining.
    public class RedactGpsEdit : IGalroVex
    {
        private const string Lat = "PositionLat";
        private const string Long = "PositionLong";
        /// <summary>
        /// Bounding-box corner fields, dropped together when a session has no positions left.
        /// </summary>
        private static readonly string[] Corners = ["NecLat", "NecLong", "SwcLat", "SwcLong"];

        private readonly FitFile _fit;

        private readonly GeoCircle _circle;

        public RedactGpsEdit(FitFile fit, GeoCircle circle)
        {
            _fit = fit;
            _circle = circle;
        }

        /// Returns the records whose positions are inside the circle.
        public IReadOnlyList<RecordMesg> FindRecordsInside()
            => _fit.Records.Where(r => IsInside(r, "")).ToList();

        public FitFile Apply()
        {
            // The times of the records inside are taken before their positions are
            // stripped.
            List<DateTime> recordTimes = FindRecordsInside().Select(r => r.InstantOfTime()).ToList();

            RemovePositionsInsideFromEveryMessage();

            RecalculateBoundingBoxesOfSessionsContaining(recordTimes);
            return _fit;
        }

        private void RemovePositionsInsideFromEveryMessage()
        {
            foreach (Mesg mesg in _fit.Messages)
            {
                // The prefixes are collected into a list first, so removing fields does not alter
                // the collection being enumerated.
                foreach (string prefix in FindPositionFieldPrefixes(mesg).Where(p => IsInside(mesg, p)))
                {
                    mesg.RemoveField(mesg.GetField(prefix + Lat));
                    mesg.RemoveField(mesg.GetField(prefix + Long));
                }
            }
        }

        private void RecalculateBoundingBoxesOfSessionsContaining(List<DateTime> recordTimes)
        {
            foreach (SessionMesg session in _fit.Sessions)
            {
                DateTime start = session.Start();
                DateTime end = session.End();

                // Both bounds are inclusive. Sessions that held no redacted record keep their
                // corners unchanged.
                if (recordTimes.Any(t => t >= start && t <= end))
                {
                    RecalculateBoundingBox(session, start, end);
                }
            }
        }

        /// <summary>
        /// Pairs come from field names. "PositionLat" gives prefix "", and "StartPositionLat" gives
        /// "Start", but only when a matching "StartPositionLong" field exists.
        /// </summary>
        private static IEnumerable<string> FindPositionFieldPrefixes(Mesg mesg)
            => mesg.Fields.Select(f => f.Name)
                .Where(n => n.EndsWith(Lat))
                .Select(n => n[..^Lat.Length])
                .Where(p => mesg.GetField(p + Long) != null)
                .ToList();

        private bool IsInside(Mesg mesg, string prefix)
        {
            // Both values must be present as int before ToDegrees conversion. Otherwise the pair
            // counts as outside and is kept.
            return mesg.GetFieldValue(prefix + Lat) is int lat
                && mesg.GetFieldValue(prefix + Long) is int lon
                && _circle.Contains(new GeoPoint(lat.ToDegrees(), lon.ToDegrees()));
        }

        private void RecalculateBoundingBox(Mesg mesg, DateTime start, DateTime end)
        {
            // This runs after stripping, so only positions outside the circle are gathered.
            List<(int Lat, int Long)> points = FindRecordPositionsBetween(start, end);

            if (points.Count == 0)
            {
                // With no positions remaining, the stale box is removed rather than left pointing
                // at redacted ground.
                RemoveCorners(mesg);
            }
            else
            {
                // The north-east corner takes the maxima and the south-west corner the minima. A
                // corner is only overwritten when the session already has it, so none are added.
                UpdateCornerIfPresent(mesg, "NecLat", points.Max(p => p.Lat));
                UpdateCornerIfPresent(mesg, "NecLong", points.Max(p => p.Long));
                UpdateCornerIfPresent(mesg, "SwcLat", points.Min(p => p.Lat));
                UpdateCornerIfPresent(mesg, "SwcLong", points.Min(p => p.Long));
            }
        }

        private List<(int Lat, int Long)> FindRecordPositionsBetween(DateTime start, DateTime end)
            => _fit.Records
                .Where(r => r.InstantOfTime() >= start && r.InstantOfTime() <= end)
                .Where(r => r.GetPositionLat() != null && r.GetPositionLong() != null)
                .Select(r => (r.GetPositionLat()!.Value, r.GetPositionLong()!.Value))
                .ToList();

        private static void RemoveCorners(Mesg mesg)
        {
            foreach (string corner in Corners)
            {
                Field? field = mesg.GetField(corner);
                if (field != null)
                {
                    mesg.RemoveField(field);
                }
            }
        }

        private static void UpdateCornerIfPresent(Mesg mesg, string name, int value)
        {
            if (mesg.GetField(name) != null)
            {
                mesg.SetFieldValue(name, value);
            }
        }
    }
}
