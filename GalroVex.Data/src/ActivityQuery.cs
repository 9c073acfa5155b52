using System;
using System.Collections.Generic;
using System.Linq;
using GalroVex.Model;
using GalroVex.Model.Search;

namespace GalroVex.Data;

/// <summary>The shared "which recordings?" filter, evaluated against a <see cref="Workout"/>
/// by both the Workouts list and the export. The user composes it from a word search, a Date
/// range, Sports, Sub Sports, origins, links, a Distance and a Duration. Within one criterion
/// the alternatives mean "or"; the criteria themselves combine as "and". <see cref="IsAll"/>
/// is the "pick nothing" state.</summary>
public sealed record ActivityQuery
{
    /// <summary>The word search, tested against each activity's <see cref="Activity.Name"/>
    /// and <see cref="Activity.Description"/> through <see cref="NameMatch"/>. An empty search
    /// settles nothing.</summary>
    public SearchText Search { get; init; } = new("");

    /// <summary>The dates criterion, or <see langword="null"/> when empty. Compared against
    /// the local calendar date of each activity's start, inclusive at both ends.</summary>
    public DateRange? Dates { get; init; }

    /// <summary>The Sport criterion — the <see cref="FitSport"/>s the user selected. An
    /// empty set settles nothing; a non-empty set matches an Activity whose Sport is one of
    /// them.</summary>
    public IReadOnlySet<FitSport> Sports { get; init; } = new HashSet<FitSport>();

    /// <summary>The Sub Sport criterion — the <see cref="FitSubSport"/> members the user
    /// selected. Same shape as <see cref="Sports"/>.</summary>
    public IReadOnlySet<FitSubSport> SubSports { get; init; } = new HashSet<FitSubSport>();

    /// <summary>The origin criterion. An empty set settles nothing; a non-empty set matches a
    /// workout having an Activity of any of the selected origins.</summary>
    public IReadOnlySet<ActivityOrigin> Origins { get; init; } = new HashSet<ActivityOrigin>();

    /// <summary>The link criterion — which sites the workout is, or is not, linked to;
    /// <see cref="LinkFilter.Any"/> settles nothing.</summary>
    public LinkFilter Links { get; init; } = new LinkFilter.Any();

    /// <summary>The distance criterion in metres, or <see langword="null"/> when empty.
    /// Compared against each Activity's distance
    /// (<see cref="ActivitySummaryExtensions.GetMeters"/>).</summary>
    public NumberRange? Meters { get; init; }

    /// <summary>The duration criterion in seconds, or <see langword="null"/> when empty.
    /// Compared against each Activity's duration
    /// (<see cref="ActivitySummaryExtensions.GetSeconds"/>).</summary>
    public NumberRange? Seconds { get; init; }

    /// <summary>The "has a description" criterion: <see langword="true"/> keeps only
    /// activities whose description is non-blank, <see langword="false"/> (the default)
    /// settles nothing.</summary>
    public bool HasDescription { get; init; }

    /// <summary>The predicate-empty state — picks everything.</summary>
    public static readonly ActivityQuery All = new();

    /// <summary>Whether this is the predicate-empty state — no criterion set, the Search's
    /// words empty too.</summary>
    public bool IsAll =>
        Search.Words.Count == 0 && Dates is null && Sports.Count == 0 &&
        SubSports.Count == 0 && Origins.Count == 0 && Links is LinkFilter.Any &&
        Meters is null && Seconds is null && !HasDescription;

    /// <summary>Judges <paramref name="workout"/> against this query. The link and origin
    /// criteria read the workout as a whole; the remaining criteria are judged per copy, and
    /// the workout matches when any copy matches. When no copy matches but some copies could
    /// not supply a checked field, the result is <see cref="MatchResult.Unknown"/> carrying
    /// the union of those fields.</summary>
    public MatchResult Judge(Workout workout)
    {
        // The sites the workout's copies are linked to.
        bool linkOk = Links.Fits(workout.Copies
            .SelectMany(c => c.Links)
            .Select(l => l.Site)
            .ToHashSet());

        // The Origin criterion: an empty set settles nothing; a non-empty set passes when
        // the workout has an Activity of any of the selected origins.
        bool originOk = Origins.Count == 0 ||
                        workout.Copies.Any(c => Origins.Contains(c.Origin));

        // Link and origin judge the workout as a whole, so failing either rules it out before any
        // copy is looked at; no per-copy result can rescue it.
        if (!linkOk || !originOk)
        {
            return new MatchResult.NoMatch();
        }

        // Each copy is judged on its own; one matching copy makes the workout match, and the
        // unknown fields of all copies are collected.
        var copyResults = workout.Copies.Select(Judge).ToList();
        // Reads as "some copy matched" — a single Match wins over any number of Unknown or NoMatch
        // results from other copies.
        bool anyCopyMatched = false;
        SummaryFields unknownBits = SummaryFields.None;
        foreach (var r in copyResults)
        {
            switch (r)
            {
                case MatchResult.Match: anyCopyMatched = true; break;
                case MatchResult.Unknown u: unknownBits |= u.Fields; break;
                default: break; // NoMatch — another copy may match.
            }
        }
        if (anyCopyMatched)
        {
            return new MatchResult.Match();
        }

        // Unknown is reported only when no copy matched; the fields are the union across copies,
        // e.g. one copy lacking Distance and another lacking Sport gives Sport | Distance.
        if (unknownBits != SummaryFields.None)
        {
            return new MatchResult.Unknown(unknownBits);
        }

        // Reached when every copy gave NoMatch, and also when the workout has no copies at all.
        return new MatchResult.NoMatch();
    }

    /// <summary>Judges one Activity against the search, date, description, Sport, Sub Sport,
    /// distance and duration criteria. A criterion the query leaves empty is settled by
    /// nothing. A checked summary field the Activity does not supply yields
    /// <see cref="MatchResult.Unknown"/> for that field.</summary>
    private MatchResult Judge(Activity act)
    {
        // Search, date and description never yield Unknown; they settle pass or fail outright
        // before the summary fields are read.
        bool passes;

        // The word search: either the name or the description may match.
        if (Search.Words.Count == 0 ||
            NameMatch.Matches(new SearchText(act.Name), Search) ||
            NameMatch.Matches(new SearchText(act.Description), Search))
        {
            // The calendar date of the Activity's start, in local time, inclusive at both ends.
            if (Dates is not null &&
                !Dates.Contains(DateOnly.FromDateTime(act.StartTime.ToLocalTime())))
            {
                // The start is converted to local time before taking the date, so an activity
                // starting just before midnight UTC can fall on the next or previous local day.
                passes = false;
            }
            else
            {
                // With HasDescription false this always passes; when true, a description of only
                // whitespace counts as having none.
                passes = !HasDescription || !string.IsNullOrWhiteSpace(act.Description);
            }
        }
        else
        {
            passes = false;
        }

        if (!passes)
        {
            return new MatchResult.NoMatch();
        }

        // Collects the fields that could not be checked; a definite mismatch on any later
        // criterion still returns NoMatch at once, overriding fields gathered so far.
        var unknown = SummaryFields.None;

        // Sport: an empty set settles nothing; a non-empty set passes when this Activity's
        // Sport is a member. A missing Sport leaves the criterion unknown.
        if (Sports.Count > 0)
        {
            // A missing Sport does not stop evaluation, so a later criterion can still rule the
            // Activity out.
            var sport = act.GetSport();
            if (sport is { } s)
            {
                if (!Sports.Contains(s)) return new MatchResult.NoMatch();
            }
            else unknown |= SummaryFields.Sport;
        }

        // Sub Sport, same contract as Sport.
        if (SubSports.Count > 0)
        {
            var sub = act.GetSubSport();
            if (sub is { } s)
            {
                if (!SubSports.Contains(s)) return new MatchResult.NoMatch();
            }
            else unknown |= SummaryFields.SubSport;
        }

        // The distance criterion; a missing distance leaves it unknown.
        if (Meters is { } m)
        {
            // Only a present distance is compared; an absent one adds Distance to the unknown
            // fields rather than failing.
            if (act.GetMeters() is { } meters)
            {
                if (!m.Contains(meters)) return new MatchResult.NoMatch();
            }
            else unknown |= SummaryFields.Distance;
        }

        // The duration criterion, as the distance above.
        if (Seconds is { } secs)
        {
            if (act.GetSeconds() is { } actSeconds)
            {
                if (!secs.Contains(actSeconds)) return new MatchResult.NoMatch();
            }
            else unknown |= SummaryFields.Duration;
        }

        // Match requires every set summary criterion to have been checked and passed; any missing
        // field turns the result into Unknown.
        return unknown != SummaryFields.None ? new MatchResult.Unknown(unknown) : new MatchResult.Match();
    }
}
