using GalroVex.Data.Fit.Validation;
using static GalroVex.Data.Fit.Validation.Validator;
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    /// Applies the fix of each site rule in <see cref="ValidationCatalog.SiteRuleValidations"/>.
    public class FollowSiteRulesEdit : IGalroVex
    {
        private readonly FitFile _fit;

        private const byte ActivityMetricsSportFieldNum = 11;
        private const byte SplitEndTimeFieldNum = 27;
        private static readonly HashSet<byte> RestSetFieldNums = new() { 3, 4, 7, 8, 9 };

        public FollowSiteRulesEdit(FitFile fit)
            => _fit = fit;

        public FitFile Apply()
        {
            // The rules run in catalog order, and each fix works on the file as the previous fixes
            // left it.
            foreach (SiteRule rule in ValidationCatalog.SiteRuleValidations)
            {
                rule.Fix(_fit);
            }

            return _fit;
        }

        /// Removes Activity Metrics messages whose sport isn't that of any session. Thin
        /// wrapper over <see cref="FindActivityMetricsWithoutSession"/>.
        public static void RemoveActivityMetricsWithoutSession(FitFile f)
            => f.RemoveAll(FindActivityMetricsWithoutSession(f));

        /// Removes the rest-period defined fields from rest sets as strength set messages don't
        /// support setting them. Thin wrapper over <see cref="FindRestSetsWithWeightRepetitionsOrCategory"/>.
        public static void RemoveRestSetFields(FitFile f)
        {
            foreach (SetMesg set in FindRestSetsWithWeightRepetitionsOrCategory(f))
            {
                // The copy goes in after the original before the original is removed, so the set
                // keeps its place in the message order.
                f.InsertAfter(set, CopyWithoutRestSetFields(set));
                f.Remove(set);
            }
        }

        /// Removes split messages where the operation is invalid such as if the split ends
        /// earlier or repeated for that type. Thin wrapper over <see cref="FindInvalidSplits"/>.
        public static void RemoveInvalidSplits(FitFile f)
            => f.RemoveAll(FindInvalidSplits(f));

        /// Sets missing lap start times based on previous lap's or session's start time.
        public static void SetMissingLapStartTimes(FitFile f)
        {
            // The first lap falls back to the first session start that is set, or failing that to
            // the first record's timestamp. If neither exists, laps without a start stay unset
            // until a lap with a timestamp comes along.
            Dynastream.Fit.DateTime? previous = f.Get<SessionMesg>().Select(session => session.GetStartTime())
                .FirstOrDefault(start => start != null) ?? f.Records.FirstOrDefault()?.GetTimestamp();

            foreach (LapMesg lap in f.Get<LapMesg>())
            {
                if (lap.GetStartTime() == null && previous != null)
                {
                    lap.SetStartTime(previous);
                }

                // A lap without a timestamp leaves the previous value in place, so the next lap
                // missing a start borrows from an earlier lap.
                previous = lap.GetTimestamp() ?? previous;
            }
        }

        /// Removes all but the first summary of each split type. Thin wrapper over
        /// <see cref="FindRepeatedSplitSummaries"/>.
        public static void RemoveRepeatedSplitSummaries(FitFile f)
            => f.RemoveAll(FindRepeatedSplitSummaries(f));

        /// Moves the file's time created back off the start times of the sessions after the
        /// first. Thin wrapper over <see cref="FindTimeCreatedOffLaterSessionStarts"/>.
        public static void MoveTimeCreatedOffLaterSessionStarts(FitFile f)
        {
            Dynastream.Fit.DateTime? timeCreated = FindTimeCreatedOffLaterSessionStarts(f);
            if (timeCreated != null)
            {
                // This is only reached when a file id exists, because the finder returns null
                // without one.
                f.Get<FileIdMesg>()[0].SetTimeCreated(timeCreated);
            }
        }

        /// Returns the Activity Metrics messages whose sport isn't that of any session.
        public static List<Mesg> FindActivityMetricsWithoutSession(FitFile f)
        {
            // Sessions without a sport add nothing here, so metrics that name only such a sport
            // are treated as orphaned.
            HashSet<byte> sports = f.Get<SessionMesg>()
                .Select(session => session.GetSport())
                .OfType<Sport>()
                .Select(sport => (byte)sport)
                .ToHashSet();

            return f.Messages
                .Where(mesg => mesg.Num == 140)
                .Where(mesg =>
                {
                    object? value = mesg.GetFieldValue(ActivityMetricsSportFieldNum);
                    // A metrics message without a sport value never matches a session and is
                    // always returned.
                    return value == null || !sports.Contains(Convert.ToByte(value));
                })
                .ToList();
        }

        /// Returns the rest sets that have weight, repetitions, or category values even
        /// though strength set messages don't support setting them.
        public static List<SetMesg> FindRestSetsWithWeightRepetitionsOrCategory(FitFile f)
        {
            return f.Get<SetMesg>()
                .Where(set => set.GetSetType() == SetType.Rest)
                .Where(set => RestSetFieldNums.Any(num => set.GetNumFieldValues(num) > 0))
                .ToList();
        }

        /// The copy of a set without the rest-period defined fields.
        private static SetMesg CopyWithoutRestSetFields(SetMesg set)
        {
            // The local number is carried over so the copy is written with the same local message
            // definition as the original.
            SetMesg copy = new(new Mesg(set.Name, set.Num)) { LocalNum = set.LocalNum };
            foreach (Field field in set.Fields.Where(field => !RestSetFieldNums.Contains(field.Num)))
            {
                copy.SetField(new Field(field));
            }

            foreach (DeveloperField developerField in set.DeveloperFields.Values)
            {
                copy.SetDeveloperField(new DeveloperField(developerField));
            }

            return copy;
        }

        /// Returns the split messages where the operation is invalid such as if the split
        /// ends earlier or repeated for that type.
        public static List<SplitMesg> FindInvalidSplits(FitFile f)
        {
            Dictionary<SplitType, uint> latest = new();
            List<SplitMesg> invalid = new();

            foreach (SplitMesg split in f.Get<SplitMesg>())
            {
                SplitType type;
                object? start;
                object? end;

                // A split with no type, no start or no end cannot be ordered against the others,
                // so it is flagged as invalid straight away.
                if (split.GetSplitType() is { } splitType
                    && (start = split.GetFieldValue(9)) != null
                    && (end = split.GetFieldValue(SplitEndTimeFieldNum)) != null)
                {
                    type = splitType;
                }
                else
                {
                    invalid.Add(split);
                    continue;
                }

                uint startTime = Convert.ToUInt32(start);
                uint endTime = Convert.ToUInt32(end);

                // Only valid splits move the latest end for their type. An overlap is judged
                // against the last accepted split, never against one that was rejected. For
                // example, splits of one type spanning 10 to 20, 15 to 30 and 20 to 25 keep the
                // first and third and reject the second.
                if (endTime < startTime || latest.TryGetValue(type, out uint previousEnd) && startTime < previousEnd)
                {
                    invalid.Add(split);
                }
                else
                {
                    // A split that starts exactly where the previous one ended is accepted.
                    latest[type] = endTime;
                }
            }

            return invalid;
        }

        /// Returns the laps without a start time.
        public static List<LapMesg> FindLapsWithoutStartTime(FitFile f)
            => f.Get<LapMesg>().Where(lap => lap.GetStartTime() == null).ToList();

        /// Returns all but the first summary of each split type.
        public static List<SplitSummaryMesg> FindRepeatedSplitSummaries(FitFile f)
        {
            return f.Get<SplitSummaryMesg>()
                .GroupBy(summary => summary.GetSplitType())
                .SelectMany(summaries => summaries.Skip(1))
                .ToList();
        }

        /// Returns the file's time created moved off a later session's start time,
        /// or null when no adjustment is needed.
        public static Dynastream.Fit.DateTime? FindTimeCreatedOffLaterSessionStarts(FitFile f)
        {
            FileIdMesg? fileId = f.Get<FileIdMesg>().FirstOrDefault();
            // The earliest session start is dropped, so time created may still equal the first
            // session's start. Equal start times collapse in the set, so when two sessions share
            // the earliest start, that time is dropped as well.
            HashSet<uint> starts = f.Get<SessionMesg>()
                .Select(session => session.GetStartTime()?.GetTimeStamp())
                .OfType<uint>()
                .Order()
                .Skip(1) // Keep everything except the first session's start time.
                .ToHashSet();

            if (fileId?.GetTimeCreated()?.GetTimeStamp() is not uint timeCreated)
            {
                return null;
            }

            uint newTimeCreated = timeCreated;

            // Move time created back while it is in another session except the first.
            for (int steps = 0; steps < starts.Count && starts.Contains(newTimeCreated) && newTimeCreated > 0;
                 newTimeCreated--, steps++)
            {
            }

            // Null means time created already avoided the later starts, and callers leave the file
            // unchanged.
            return newTimeCreated != timeCreated ? new Dynastream.Fit.DateTime(newTimeCreated) : null;
        }
    }
}
