/*
 * Builds the fixed catalog of every check GalroVex runs on a file, as static lists filled once
 * when the class is first used. Decode checks match a reader `Recovery` with a type-test
 * predicate. FIT SDK checks delegate to `FitSdkValidator` methods. Site-rule checks pair a finder
 * from `FollowSiteRulesEdit`, which counts as failing when it returns any item or a non-null
 * result, with the edit that fixes it. `RepairValidations` and `All` are concatenations of those
 * lists. Static field initializers run in textual order, so the shared remediations must stay
 * above the lists that use them, and each combined list must stay below the lists it spreads;
 * otherwise they would read null.
 */
using GalroVex.Data.Fit.Edits;
using GalroVex.Model;
using Recovery = GalroVex.Model.Recovery;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
///     Every validation GalroVex runs on a file, grouped by <see cref="Validator" /> kind, and the
///     lists composed from those groups.
/// </summary>
public static class ValidationCatalog
{
    /// <summary>
    /// One remediation instance of each kind is shared by every validation below that offers it.
    /// </summary>
    private static readonly ValidationFailureRemediation Repair = new ValidationFailureRemediation.Repair();
    /// <summary>
    /// Shared by exactly two validations, the session sport and sub sport checks. They are the only
    /// checks here whose remedy is to change the sport rather than to repair.
    /// </summary>
    private static readonly ValidationFailureRemediation ChangeSport = new ValidationFailureRemediation.ChangeSport();
    /// <summary>
    /// Used only by the Gaps validation in `BuildGalroVexValidations`. It is initialized before
    /// `GalroVexValidations`, whose initializer calls that builder, so the Gaps entry receives a
    /// non-null instance.
    /// </summary>
    private static readonly ValidationFailureRemediation RemoveGaps = new ValidationFailureRemediation.RemoveGaps();

    /// <summary>
    ///     Checks on what the reader had to recover from while decoding the file.
    /// </summary>
    public static readonly IReadOnlyList<Validator.Decode> DecodeValidations =
    [
        new Validator.Decode(
            "File CRC Is Valid",
            ValidationRequirement.Required,
            Repair,
            recovery => recovery is Recovery.CrcMismatch,
            _ => "The file's checksum is wrong. GalroVex read it anyway.",
            "Use Repair to save it with a correct one.")
        {
            // RejectedBy lists the sites that turn the file away when this check fails; a
            // validation that does not set it is not tied to any site.
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.Decode(
            "Data Size Is Correct",
            ValidationRequirement.Required,
            Repair,
            recovery => recovery is Recovery.DataSizeTooSmall,
            _ => "The file's header gives the wrong size. GalroVex read the whole file anyway.",
            "Use Repair to save it with the right size.")
        {
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.Decode(
            "File Is Complete",
            ValidationRequirement.Required,
            Repair,
            recovery => recovery is Recovery.EndedInsideMessage or Recovery.EndedEarly,
            _ => "The file ends partway through. GalroVex kept what came before.",
            "Use Repair to save it.")
        {
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.Decode(
            "File Has No Corrupt Data",
            ValidationRequirement.Required,
            Repair,
            recovery => recovery is Recovery.CorruptBytesSkipped or Recovery.GarbageDefinitionDropped or Recovery.GarbageRecordDropped or Recovery.SwallowedRecordMessageDropped,
            DecodeValidator.DescribeCorruptData,
            "Use Repair to save the data it kept.")
        {
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.Decode(
            "File ID Is Only at the Start",
            ValidationRequirement.Optional,
            Repair,
            recovery => recovery is Recovery.MidFileFileIdDropped,
            _ => "A second file ID is in the middle of the file. GalroVex left it out.",
            "Use Repair to save the file without it."),
        new Validator.Decode(
            "Timestamps Are Plausible",
            ValidationRequirement.Optional,
            Repair,
            recovery => recovery is Recovery.TimestampsReplaced,
            DecodeValidator.DescribeTimestamps,
            "Use Repair to save them.")
        {
            RejectedBy = UploadSite.Strava
        },
        new Validator.Decode(
            "Developer Fields Have a Developer Data ID",
            ValidationRequirement.Optional,
            Repair,
            recovery => recovery is Recovery.DeveloperDataIdAdded,
            _ => "A developer field does not have a developer data ID. GalroVex added one.",
            "Use Repair to save it."),
        new Validator.Decode(
            "Points Have Timestamps",
            ValidationRequirement.Optional,
            null,
            recovery => recovery is Recovery.UntimedPointsLeftOut,
            DecodeValidator.DescribeUntimedPoints,
            null),
        new Validator.Decode(
            "File Reads Without Error",
            ValidationRequirement.Required,
            Repair,
            recovery => recovery is Recovery.ReadStopped,
            _ => "GalroVex stopped reading at an error and kept what came before.",
            "Use Repair to save it.")
    ];

    /// <summary>
    ///     Checks against the FIT SDK's activity file rules.
    /// </summary>
    public static readonly IReadOnlyList<Validator.FitSdk> FitSdkValidations =
    [
        new Validator.FitSdk(
            "FileId Message Exists",
            "The file does not have a file ID. Use Repair.",
            Repair,
            FitSdkValidator.ValidateFileIdExists)
        {
            // Only a missing file ID is set as rejected by Garmin Connect; a file ID that is
            // present but not first is not linked to any site.
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.FitSdk(
            "FileId Message Is First",
            "The file ID is not the first message. Use Repair.",
            Repair,
            FitSdkValidator.ValidateFileIdIsFirst),
        new Validator.FitSdk(
            "FileId Message Type Is Activity",
            "This file is not an activity. Use Repair.",
            Repair,
            FitSdkValidator.ValidateFileIdType)
        {
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.FitSdk(
            "FileId Message Manufacturer Id Exists",
            "The file ID does not have a manufacturer. Review the source activity and export the file again.",
            null,
            FitSdkValidator.ValidateFileIdManufacturer),
        new Validator.FitSdk(
            "FileId Message Time Created Exists",
            "The file ID does not have a creation time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateFileIdTimeCreated)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.FitSdk(
            "Activity Message Exists",
            "The file does not have an activity summary. Use Repair.",
            Repair,
            FitSdkValidator.ValidateActivityExists)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.FitSdk(
            "Activity Message Timestamp Exists",
            "The activity summary does not have a time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateActivityTimestamp),
        new Validator.FitSdk(
            "Activity Message Local Timestamp is Valid",
            "The activity's local time zone is missing or impossible. Use Repair.",
            Repair,
            FitSdkValidator.ValidateActivityLocalTimestamp),
        new Validator.FitSdk(
            "Activity Message total_timer_time is Equal to the Sum of Session Messages total_timer_time Values",
            "The activity's timer time does not match its sessions. Use Repair.",
            Repair,
            FitSdkValidator.ValidateActivityTotalTimerTime),
        new Validator.FitSdk(
            "Activity Message Session Count Is Equal To Actual Session Count",
            "The activity's session count is wrong. Use Repair.",
            Repair,
            FitSdkValidator.ValidateActivitySessionCount),
        new Validator.FitSdk(
            "Session Message Exists",
            "The file does not have a session. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionExists)
        {
            RejectedBy = UploadSite.GarminConnect | UploadSite.Strava
        },
        new Validator.FitSdk(
            "Session Message Timestamps are Valid",
            "A session does not have a time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionTimestamps),
        new Validator.FitSdk(
            "Session Message Start Time Is Valid",
            "A session does not have a start time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionStartTime)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.FitSdk(
            "Session Message Total Timer Time and Total Elapsed Time are Valid",
            "A session's timer time is longer than its elapsed time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionTimerAndElapsed),
        new Validator.FitSdk(
            "Session Message First Lap Index and Num Laps are Valid",
            "The sessions do not contain every lap. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionLapIndexes),
        new Validator.FitSdk(
            "Session Message Total Timer Time Is Equal To Sum of Lap Messages Total Timer Time",
            "A session's timer time does not match its laps. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionTotalTimerTime),
        new Validator.FitSdk(
            "Session Message Total Elapsed Time Is Equal To Sum of Lap Messages Total Elapsed Time",
            "A session's elapsed time does not match its laps. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionTotalElapsedTime),
        new Validator.FitSdk(
            "Session Message Sport Exists",
            "A session does not have a sport. Use Change sport to set it.",
            ChangeSport,
            FitSdkValidator.ValidateSessionSport),
        new Validator.FitSdk(
            "Session Message Sub Sport Exists",
            "A session does not have a sub sport. Use Change sport to set it.",
            ChangeSport,
            FitSdkValidator.ValidateSessionSubSport),
        new Validator.FitSdk(
            "Session Message Are Sequential and Abut",
            "Sessions overlap or have gaps between them. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionsAbut),
        new Validator.FitSdk(
            "Session Message Valid Message Index",
            "Sessions are not numbered in order. Use Repair.",
            Repair,
            FitSdkValidator.ValidateSessionMessageIndexes),
        new Validator.FitSdk(
            "Lap Message Exists",
            "The file does not have a lap. Use Repair.",
            Repair,
            FitSdkValidator.ValidateLapExists),
        new Validator.FitSdk(
            "Lap Message Valid Message Index",
            "Laps are not numbered in order. Use Repair.",
            Repair,
            FitSdkValidator.ValidateLapMessageIndexes),
        new Validator.FitSdk(
            "Lap Message Start Time and Timestamp are Valid",
            "A lap starts or ends outside its session. Use Repair.",
            Repair,
            FitSdkValidator.ValidateLapStartAndEnd),
        new Validator.FitSdk(
            "Lap Message Are Sequential and Abut",
            "Laps overlap or have gaps between them. Use Repair.",
            Repair,
            FitSdkValidator.ValidateLapsAbut),
        new Validator.FitSdk(
            "Record Message Timestamps Fall Within Session Message Times",
            "Some records are outside every session. Use Repair.",
            Repair,
            FitSdkValidator.ValidateRecordsWithinSessions),
        new Validator.FitSdk(
            "Record Messages Are in Chronological Ascending Order",
            "Records are out of time order. Use Repair.",
            Repair,
            FitSdkValidator.ValidateRecordsChronological),
        new Validator.FitSdk(
            "Device Info Message Timestamps are Valid",
            "A device does not have a time. Use Repair.",
            Repair,
            FitSdkValidator.ValidateDeviceInfoTimestamps),
        new Validator.FitSdk(
            "Device Info Message Device Index is Valid",
            "No device is marked as the one that recorded the activity. Use Repair.",
            Repair,
            FitSdkValidator.ValidateDeviceInfoCreator),
        new Validator.FitSdk(
            "Device Info Message Manufacturer Id is Valid",
            "A device's manufacturer is unknown. Review the source activity and export the file again.",
            null,
            FitSdkValidator.ValidateDeviceInfoManufacturer)
    ];

    /// <summary>
    ///     Checks against the rules upload sites apply to a file.
    /// </summary>
    public static readonly IReadOnlyList<Validator.SiteRule> SiteRuleValidations =
    [
        new Validator.SiteRule(
            "Activity Metrics Have a Session of Their Sport",
            "Activity metrics are for a sport that does not match any session. Use Repair to remove them.",
            Repair,
            fit => FollowSiteRulesEdit.FindActivityMetricsWithoutSession(fit).Count > 0,
            FollowSiteRulesEdit.RemoveActivityMetricsWithoutSession),
        new Validator.SiteRule(
            "Rest Sets Have No Weight, Repetitions or Category",
            "A rest set has a weight, repetitions or a category. Use Repair to remove them.",
            Repair,
            fit => FollowSiteRulesEdit.FindRestSetsWithWeightRepetitionsOrCategory(fit).Count > 0,
            FollowSiteRulesEdit.RemoveRestSetFields)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.SiteRule(
            "Splits Are Complete, Ordered and Do Not Overlap",
            "A split is incomplete, ends before it starts, or overlaps another. Use Repair to remove it.",
            Repair,
            fit => FollowSiteRulesEdit.FindInvalidSplits(fit).Count > 0,
            FollowSiteRulesEdit.RemoveInvalidSplits)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.SiteRule(
            "Each Split Type Has One Split Summary",
            "A split type has more than one split summary. Use Repair to remove the extra ones.",
            Repair,
            fit => FollowSiteRulesEdit.FindRepeatedSplitSummaries(fit).Count > 0,
            FollowSiteRulesEdit.RemoveRepeatedSplitSummaries)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.SiteRule(
            "Laps Have a Start Time",
            "A lap has no start time. Use Repair to set it.",
            Repair,
            fit => FollowSiteRulesEdit.FindLapsWithoutStartTime(fit).Count > 0,
            FollowSiteRulesEdit.SetMissingLapStartTimes)
        {
            RejectedBy = UploadSite.GarminConnect
        },
        new Validator.SiteRule(
            "File Is Not Created When a Later Session Starts",
            "The file's creation time is a later session's start. Use Repair to move it.",
            Repair,
            fit => FollowSiteRulesEdit.FindTimeCreatedOffLaterSessionStarts(fit) is not null,
            FollowSiteRulesEdit.MoveTimeCreatedOffLaterSessionStarts)
        {
            RejectedBy = UploadSite.GarminConnect
        }
    ];

    /// <summary>
    ///     GalroVex's own data checks: gaps, and spikes, dropouts and missing data for each sensor field.
    /// </summary>
    public static readonly IReadOnlyList<Validator.GalroVex> GalroVexValidations = BuildGalroVexValidations();

    /// <summary>
    ///     The decode, FIT SDK and site rule validations.
    /// </summary>
    public static readonly IReadOnlyList<Validator> RepairValidations =
        [.. DecodeValidations, .. FitSdkValidations, .. SiteRuleValidations];

    /// <summary>
    ///     Every validation.
    /// </summary>
    public static readonly IReadOnlyList<Validator> All = [.. RepairValidations, .. GalroVexValidations];

    /// <summary>
    /// Validations are built in a fixed order: Gaps first, then every sensor's spike check, then
    /// every sensor's missing-data check, each in SensorField declaration order.
    /// </summary>
    private static IReadOnlyList<Validator.GalroVex> BuildGalroVexValidations()
    {
        // Gaps is seeded first so it leads the list. Each following `AddRange` consumes its lazy
        // `Select` at once, appending one validation per `SensorField` value. With N values the
        // result holds 1 + 2N entries. For example, three values give seven entries: Gaps, three
        // spike checks, then three missing-data checks. `Enum.GetValues` yields the values sorted
        // by their underlying numeric value.
        var validations = new List<Validator.GalroVex>
        {
            new(
                "Gaps",
                RemoveGaps,
                GalroVexValidator.ValidateGaps)
        };

        // Each spike check has its own CleanUpData remediation for its field, and the lambda
        // captures f, so each validation checks only its own sensor.
        validations.AddRange(Enum.GetValues<SensorField>().Select(f => new Validator.GalroVex(
            "Spikes and dropouts: " + f.GetName(),
            new ValidationFailureRemediation.CleanUpData(f),
            fit => GalroVexValidator.ValidateSpikes(fit, f))));

        // Missing-data checks have no remediation, because data that was never recorded cannot be
        // made up.
        validations.AddRange(Enum.GetValues<SensorField>().Select(f => new Validator.GalroVex(
            "Missing data: " + f.GetName(),
            null,
            fit => GalroVexValidator.ValidateMissing(fit, f))));

        // Collecting into a new array means callers receive a list that this builder no longer
        // holds.
        return [.. validations];
    }
}
