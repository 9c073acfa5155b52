/*
 * Shared helpers for repairs that clean up or rebuild a damaged activity, with each subclass
 * supplying Apply and choosing among these steps. They drop byte-identical duplicate messages, put
 * a usable file ID first, rebuild records from pool swim lengths when records are missing,
 * estimate the pool length and pick a sport whose values are defined enum members. Most helpers
 * edit the FitFile passed in, while DropDuplicateMessages returns a new one built from the
 * filtered events.
 */
using System.IO;
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public abstract class Repair : IGalroVex
    {
        public abstract FitFile Apply();

        protected static FitFile DropDuplicateMessages(FitFile source)
        {
            HashSet<string> encodings = new();

            // Non-message events always pass. A message passes only the first time its encoding is
            // seen, because HashSet.Add returns false for a repeat, so later identical copies are
            // dropped and the order is kept.
            return new FitFile(source.Events.Where(e =>
                e is not MesgEventArgs m || encodings.Add(Base64Encode(m.mesg))));
        }

        private static string Base64Encode(Mesg mesg)
        {
            // Local message number 0 is fixed so that the same content encodes the same way
            // whatever local number it was read with.
            MesgDefinition def = new(mesg) { LocalMesgNum = 0 };
            using MemoryStream stream = new();

            def.Write(stream);
            long dataHeaderPosition = stream.Position;
            mesg.Write(stream, def);

            byte[] bytes = stream.ToArray();
            // The byte after the definition is the data record header; zeroing it makes the
            // comparison rest on the definition and field bytes alone.
            bytes[dataHeaderPosition] = 0;

            return Convert.ToBase64String(bytes);
        }

        protected static void ReplaceInvalidFileId(FitFile f, System.DateTime start)
        {
            FileIdMesg? id = f.Get<FileIdMesg>().FirstOrDefault();

            // A file ID that has both a type and a creation time is kept as it is.
            if (id?.GetType() != null && id.GetTimeCreated() != null)
                return;

            if (id != null)
                f.Remove(id);

            // The old ID, which may be null here, is passed on with the start time, and the
            // replacement goes in as the first event.
            FileIdMesg newId = ActivityBuilder.CreateActivityFileId(id, start);
            f.InsertEvents(0, newId);
        }

        protected static void RebuildRecordsFromLengths(FitFile f)
        {
            List<LengthMesg> lengths = f.Get<LengthMesg>().Where(l => l.GetStartTime() != null).ToList();

            // Rebuild only when there are timed lengths, no laps, fewer records than lengths, and
            // a pool length can be found.
            if (!lengths.Any() || f.Get<LapMesg>().Any() || f.Get<RecordMesg>().Count >= lengths.Count ||
                GetPoolLength(f, lengths) is not { } poolLength)
                return;

            List<LengthMesg> orderedLengths = lengths.OrderBy(l => l.GetStartTime().GetDateTime()).ToList();

            // Interval sessions come with one length per rep, plus little rest periods in between, and no records. Old 310XTs
            // don't record sessions unless it's a pool swim, so fake the pool length and reconstruct some records from the
            // lengths.

            List<RecordMesg> records =
            [
                BuildRecord(orderedLengths[0].GetStartTime(), 0), // Fake record to the left of the waterfall chart
            ];

            // Each length adds one record at its start plus its elapsed time. Distance grows by
            // the pool length only for active lengths, so with a 25 m pool an active, rest, active
            // sequence gives 0, 25, 25, 50, counting the starting record.
            foreach (LengthMesg length in orderedLengths)
            {
                bool hasDistance = length.GetLengthType() == LengthType.Active;
                Dynastream.Fit.DateTime when = new(length.GetStartTime().GetDateTime().AddSeconds(length.GetTotalElapsedTime() ?? 0));

                // Every record is built with a distance, so the previous one's value is always
                // present.
                RecordMesg record = BuildRecord(when, records[^1].GetDistance()!.Value + (hasDistance ? poolLength: 0));

                if (hasDistance)
                {
                    record.SetSpeed(length.GetAvgSpeed());
                    record.SetEnhancedSpeed(length.GetAvgSpeed());
                    record.SetCadence(length.GetAvgSwimmingCadence());
                }

                records.Add(record);
            }

            f.RemoveAll<RecordMesg>();

            // The new records are chained in order after the last timed length in file order, each
            // inserted after the one before it.
            Mesg mostRecent = lengths[^1];

            foreach (RecordMesg record in records)
            {
                f.InsertAfter(mostRecent, record);
                mostRecent = record;
            }
        }

        private static RecordMesg BuildRecord(Dynastream.Fit.DateTime when, float distance)
        {
            RecordMesg record = new();
            record.SetTimestamp(when);
            record.SetDistance(distance);
            return record;
        }

        internal static float? GetPoolLength(FitFile f, List<LengthMesg> lengths)
        {
            // A positive pool length stored on a session wins over any estimate.
            if (f.Get<SessionMesg>().Select(s => s.GetPoolLength()).FirstOrDefault(p => p > 0) is { } found)
                return found;

            List<float> lengthDistances = lengths
                .Where(l => l.GetLengthType() == LengthType.Active &&
                    l.GetAvgSpeed() > 0 && l.GetTotalTimerTime() > 0)
                .Select(l => l.GetAvgSpeed()!.Value * l.GetTotalTimerTime()!.Value).Order().ToList();

            if (!lengthDistances.Any())
                return null;

            // Takes the middle of the sorted per-length distances, or the upper middle for an even
            // count, rounded to 0.1 m. For example, distances 24.8, 25.0 and 25.3 give 25.0.
            return (float)Math.Round(lengthDistances[lengthDistances.Count / 2], 1);
        }

        protected static (Sport sport, SubSport? subSport)? FindPlausibleSport(
            FitFile source, System.DateTime start, System.DateTime end)
        {
            // The first plausible sport message that has a sport value is used; otherwise the
            // choice goes to FindSport over the start and end times.
            if (source.Get<SportMesg>().FirstOrDefault(IsPlausible) is not { } sport || sport.GetSport() is not { } s)
                return source.FindSport(start, end);

            return (s, sport.GetSubSport());
        }

        /// <summary>
        /// A missing sport or sub sport passes, while a value outside its enum fails, and so does a
        /// name containing control characters.
        /// </summary>
        protected static bool IsPlausible(SportMesg sport)
            => (sport.GetSport() is not { } s || Enum.IsDefined(s)) &&
               (sport.GetSubSport() is not { } b || Enum.IsDefined(b)) && !GetText(sport.GetField(SportMesg.FieldDefNum.Name)).Any(char.IsControl);

        /// <summary>
        /// All values of the name field are joined as bytes with zero bytes dropped, then decoded
        /// as UTF-8; an absent field gives no characters.
        /// </summary>
        private static string GetText(Field? field)
            => field != null ? System.Text.Encoding.UTF8.GetString(Enumerable.Range(0, field.GetNumValues())
                .SelectMany(i => (byte[])field.GetValue(i)!).Where(b => b != 0).ToArray()) : "";
    }
}
