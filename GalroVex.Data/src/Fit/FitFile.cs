/*
 * Holds a FIT activity as one ordered list of decoder events (message definitions, messages and
 * developer field descriptions) and derives every read-only view from that list through a lazily
 * built cache that each edit discards. Editing methods insert, remove, sort and replace events;
 * inserted messages always get a fresh definition written just before them. Analysis methods
 * derive start and end times, distance, timer seconds, calories, sport periods and the local time
 * offset. The static Merge and Chain methods work on deep copies of several files and renumber
 * lengths, laps and developer data indexes so cross references stay consistent. The split methods
 * pass time ranges of records to ActivityBuilder.
 */
using Dynastream.Fit;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Numerics;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit;

public class FitFile
{
  /// <summary>
  /// Just under 2^32 milliseconds, about 49.7 days; Merge refuses results whose elapsed time
  /// exceeds it and reports its whole Days part in the error.
  /// </summary>
  private static readonly TimeSpan MaxElapsedTime = TimeSpan.FromMilliseconds(uint.MaxValue - 1.0);
  /// <summary>
  /// Used by GetPossibleLocalOffsets to read a device time offset as minutes.
  /// </summary>
  private const long SecondsPerMinute = 60;

  /// <summary>
  /// The single source of truth: every view and the cache are derived from this list, and Events
  /// wraps this same list, so it reflects later edits.
  /// </summary>
  private readonly List<EventArgs> _events;
  /// <summary>
  /// Null means stale; GetOrBuildCache rebuilds it on the next read of any view property.
  /// </summary>
  private Cache _cache;

  public IReadOnlyList<EventArgs> Events { get; }
  /// <summary>
  /// Each view reads the current cache, so a collection obtained before an edit keeps showing the
  /// state from before that edit.
  /// </summary>
  public IReadOnlyDictionary<int, IReadOnlyList<Mesg>> MessagesByDefinition => GetOrBuildCache().MessagesByDefinition;
  public IReadOnlyDictionary<int, MesgDefinition> MessageDefinitions => GetOrBuildCache().MessageDefinitions;
  public ReadOnlyCollection<Mesg> Messages => GetOrBuildCache().Messages;
  public ReadOnlyCollection<SessionMesg> Sessions => GetOrBuildCache().Sessions;
  public ReadOnlyCollection<LapMesg> Laps => GetOrBuildCache().Laps;
  public ReadOnlyCollection<RecordMesg> Records => GetOrBuildCache().Records;

  public FitFile() : this([])
  {
  }

  public FitFile(IEnumerable<EventArgs> events)
  {
    // ToList makes a new list, but the event objects inside it are still the caller's.
    _events = events.ToList();
    Events = _events.AsReadOnly();
  }

  /// <summary>
  /// Goes through Copy so messages and definitions are new objects; Merge and Chain rely on this
  /// because they renumber and alter the copied messages.
  /// </summary>
  public FitFile(FitFile other) : this(Copy(other._events))
  {
  }

  public void Add(Mesg mesg)
  {
    InsertEvents(_events.Count, mesg);
  }

  public bool InsertAfter(Mesg anchor, Mesg mesg)
  {
    // Returns false and leaves the events untouched when the anchor is not found.
    var index = IndexOf(anchor);
    if (index < 0)
    {
      return false;
    }

    InsertEvents(index + 1, mesg);
    return true;
  }

  public bool Remove(Mesg mesg)
  {
    // Only message events are removed; the definition written before the message stays in the
    // list.
    return RemoveEvents(e => e is MesgEventArgs args && args.mesg == mesg) > 0;
  }

  public int RemoveAll(IEnumerable<Mesg> mesgs)
  {
    // Matches by reference, so a different message object with equal contents is not removed;
    // definitions are left in place.
    var removed = new HashSet<Mesg>(mesgs, ReferenceEqualityComparer.Instance);
    return RemoveEvents(e => e is MesgEventArgs args && removed.Contains(args.mesg));
  }

  public void Sort<T>(Comparison<T> comparison) where T : Mesg
  {
    // Only the slots that hold a T message are reused; definitions and all other events stay where
    // they are. Example: events [D, Lap1, R, Lap0] sorted for LapMesg use slots 1 and 3 and become
    // [D, Lap0, R, Lap1].
    List<int> positions = Enumerable.Range(0, _events.Count)
      .Where(i => _events[i] is MesgEventArgs args && args.mesg is T)
      .ToList();
    List<T> sorted = positions
      .Select(i => (T)((MesgEventArgs)_events[i]).mesg)
      .Order(Comparer<T>.Create(comparison))
      .ToList();
    for (var i = 0; i < positions.Count; i++)
    {
      // A new event object is created for each slot rather than reusing the old one.
      _events[positions[i]] = new MesgEventArgs { mesg = sorted[i] };
    }

    ClearCache();
  }

  internal int IndexOf(Mesg mesg)
  {
    // First event whose message compares equal to the given one; -1 when none.
    return _events.FindIndex(e => e is MesgEventArgs args && args.mesg == mesg);
  }

  internal void InsertEvents(int index, Mesg mesg)
  {
    // Every inserted message gets its own definition built from its current fields, written just
    // before it, so the message can be encoded however it differs from its neighbours.
    List<EventArgs> added =
    [
      new MesgDefinitionEventArgs(new MesgDefinition(mesg)),
      new MesgEventArgs { mesg = mesg },
    ];
    // When something follows the insertion point, the new definition would also govern the later
    // messages that share its local number, so the definition that was active there is written
    // again after the new message. Example: [Drec(local 0), R1, R2] with a lap of local 0 inserted
    // at 2 becomes [Drec, R1, Dlap, Lap, Drec, R2].
    if (index < _events.Count)
    {
      var followed = _events.Take(index).OfType<MesgDefinitionEventArgs>()
        .LastOrDefault(d => d.mesgDef.LocalMesgNum == mesg.LocalNum);
      if (followed != null)
      {
        added.Add(new MesgDefinitionEventArgs { mesgDef = followed.mesgDef });
      }
    }

    _events.InsertRange(index, added);
    ClearCache();
  }

  internal void AddEvent(EventArgs e)
  {
    // Appends the event as it is, without generating a definition.
    _events.Add(e);
    ClearCache();
  }

  internal int RemoveEvents(Predicate<EventArgs> match)
  {
    var removed = _events.RemoveAll(match);
    ClearCache();
    return removed;
  }

  internal void ReplaceEvents(IEnumerable<EventArgs> events)
  {
    // Materialised before clearing, because the sequence may be a lazy query over this same list
    // and would be empty once the list is cleared.
    var eventList = events.ToList();
    _events.Clear();
    _events.AddRange(eventList);
    ClearCache();
  }

  private void ClearCache()
  {
    _cache = null;
  }

  private Cache GetOrBuildCache()
  {
    return _cache ??= BuildCache(_events);
  }

  private static Cache BuildCache(List<EventArgs> events)
  {
    // One pass over the events: definitions are keyed by global message number, so a later
    // definition for the same number replaces an earlier one.
    var messagesByDefinition = new Dictionary<int, List<Mesg>>();
    var definitions = new Dictionary<int, MesgDefinition>();
    var sessions = new List<SessionMesg>();
    var laps = new List<LapMesg>();
    var records = new List<RecordMesg>();
    foreach (var e in events)
    {
      if (e is MesgDefinitionEventArgs def)
      {
        definitions[def.mesgDef.GlobalMesgNum] = def.mesgDef;
        continue;
      }

      if (e is not MesgEventArgs args)
      {
        continue;
      }

      var mesg = args.mesg;
      // Messages are grouped by global number, so the Messages view lists all messages of one
      // number together rather than in event order.
      if (!messagesByDefinition.TryGetValue(mesg.Num, out var list))
      {
        list = messagesByDefinition[mesg.Num] = new List<Mesg>();
      }

      list.Add(mesg);

      // The typed lists keep event order within their type.
      switch (mesg)
      {
        case SessionMesg session:
          sessions.Add(session);
          break;
        case LapMesg lap:
          laps.Add(lap);
          break;
        case RecordMesg record:
          records.Add(record);
          break;
      }
    }

    return new Cache(
      messagesByDefinition.ToDictionary(kvp => kvp.Key, kvp => (IReadOnlyList<Mesg>)kvp.Value.AsReadOnly()),
      definitions,
      messagesByDefinition.Values.SelectMany(list => list).ToList().AsReadOnly(),
      sessions.AsReadOnly(),
      laps.AsReadOnly(),
      records.AsReadOnly());
  }

  private static List<EventArgs> Copy(List<EventArgs> events)
  {
    // Reference-keyed maps make a message or definition that appears in several events be copied
    // once, so the copies share objects the same way the source did.
    var mesgs = new Dictionary<Mesg, Mesg>(ReferenceEqualityComparer.Instance);
    var defs = new Dictionary<MesgDefinition, MesgDefinition>(ReferenceEqualityComparer.Instance);
    // Event kinds other than these three become null and are dropped by the OfType filter.
    return events
      .Select(x => x switch
      {
        MesgEventArgs m => (EventArgs)new MesgEventArgs { mesg = Mesg(m.mesg) },
        MesgDefinitionEventArgs d => new MesgDefinitionEventArgs { mesgDef = MesgDefinition(d.mesgDef) },
        DeveloperFieldDescriptionEventArgs developer => new DeveloperFieldDescriptionEventArgs(developer.Description),
        _ => null,
      })
      .OfType<EventArgs>()
      .ToList();

    Mesg Mesg(Mesg m)
    {
      return mesgs.TryGetValue(m, out var copy) ? copy : mesgs[m] = MessageFactory.Create(new Mesg(m));
    }

    MesgDefinition MesgDefinition(MesgDefinition d)
    {
      return defs.TryGetValue(d, out var copy) ? copy : defs[d] = new MesgDefinition(d);
    }
  }

  public byte[] GetBytes()
  {
    // Serialises this file through Writer into memory and returns the bytes.
    var stream = new MemoryStream();
    new Writer().Write(this, stream);
    return stream.ToArray();
  }

  public DateTime GetStartTime()
  {
    // The FileId creation time is used only if there are no records or it is not later than the
    // last record; a creation time after all the data cannot be the start. Example: created 10:05
    // with the last record at 10:00 falls through to the other sources.
    var fileIdTime = (Messages.FirstOrDefault(mesg => mesg is FileIdMesg) as FileIdMesg)
      ?.GetField(FileIdMesg.FieldDefNum.TimeCreated)
      ?.GetAbsoluteTime(0);
    DateTime? lastRecordTime = Records.LastOrDefault()?.InstantOfTime();
    if (fileIdTime is { } created && (lastRecordTime is not { } last || created <= last))
    {
      return created;
    }

    DateTime? eventTime = (Messages.FirstOrDefault(mesg => mesg is EventMesg) as EventMesg)?.GetTimestamp()?.GetDateTime();
    // Fallback order: first event message, first record, first lap, first session, first activity,
    // then default(DateTime) when the file has none of these.
    return eventTime ?? Records.FirstOrDefault()?.InstantOfTime()
      ?? Laps.FirstOrDefault()?.Start()
      ?? Sessions.FirstOrDefault()?.Start()
      ?? (Messages.FirstOrDefault(mesg => mesg is ActivityMesg) as ActivityMesg)?.InstantOfTime()
      ?? default;
  }

  public DateTime GetEndTime()
  {
    // Prefers the last record time, then the end of the last event, last lap, last session and
    // last activity; default(DateTime) when none exist.
    return Records.LastOrDefault()?.InstantOfTime()
      ?? (Messages.LastOrDefault(mesg => mesg is EventMesg) as EventMesg)?.End()
      ?? Laps.LastOrDefault()?.End()
      ?? Sessions.LastOrDefault()?.End()
      ?? (Messages.LastOrDefault(mesg => mesg is ActivityMesg) as ActivityMesg)?.InstantOfTime()
      ?? default;
  }

  public FitFile ShiftTimestamps(TimeSpan by, DateTime from)
  {
    // The cast truncates toward zero, so a shift of 90.7 seconds moves fields by 90 seconds.
    long seconds = (long)by.TotalSeconds;
    foreach (Mesg mesg in Messages)
    {
      // LocalDateTime values cannot be compared with the absolute from, so those fields follow
      // their message's own absolute timestamp instead.
      var shift = mesg.GetAbsoluteTimestamp() is { } at && at >= from;
      foreach (Field field in mesg.FieldsByNum.Values)
      {
        if (field.ProfileType is not (Profile.Type.DateTime or Profile.Type.LocalDateTime))
        {
          continue;
        }

        for (var i = 0; i < field.GetNumValues(); i++)
        {
          if (field.GetAbsoluteTime(i) is not { } time)
          {
            continue;
          }

          if (field.ProfileType == Profile.Type.LocalDateTime ? shift : time >= from)
          {
            // Changes the raw value in place; the cache stays valid because no events are added or
            // removed.
            field.SetValue(i, (uint)(Convert.ToUInt32(field.GetValue(i)) + seconds));
          }
        }
      }
    }

    // Returns the same instance so calls can be chained.
    return this;
  }

  public double GetTotalDistance()
  {
    // Session totals win when they add up to more than zero; otherwise the last record that has a
    // distance is used, and 0 when none has one.
    float distance = Sessions.Sum(s => s.GetTotalDistance() ?? 0);
    return distance > 0 ? distance : Records.LastOrDefault(r => r.GetDistance() != null)?.GetDistance() ?? 0;
  }

  public bool HasRecordDistances()
  {
    return Records.Any(r => r.GetDistance() != null);
  }

  public bool IsPoolSwim()
  {
    // Lap swimming alone is not enough; there must also be length messages.
    return Sessions.FirstOrDefault()?.GetSubSport() == SubSport.LapSwimming && Get<LengthMesg>().Any();
  }

  /// <summary>
  /// For each lap, finds the range of record indexes lying between its start and end, using
  /// binary-free linear searches that expect Records in time order.
  /// </summary>
  public IReadOnlyList<RecordSelection.Range> FindLapRecords()
  {
    if (Records.Count == 0)
    {
      return [];
    }

    List<DateTime> times = Records.Select(r => r.InstantOfTime()).ToList();
    // Example: record times [0, 10, 20, 30] and a lap from 5 to 25 give first 1 and last 2.
    List<int> firsts = Laps.Select(lap => FindFirstRecord(times, lap.Start())).ToList();
    return Enumerable.Range(0, firsts.Count)
      .Select(i => RecordSelection.Create(firsts[i], FindLastRecord(times, firsts[i], Laps[i].End())))
      .ToList();
  }

  public int FindLapAt(DateTime time)
  {
    var laps = Laps.ToList();
    // Index of the last lap that started at or before the time; 0 when no lap qualifies, including
    // when there are no laps.
    return Math.Max(0, laps.FindLastIndex(lap => lap.Start() <= time));
  }

  private static int FindFirstRecord(List<DateTime> times, DateTime start)
  {
    var index = times.FindIndex(t => t >= start);
    // A lap starting after every record is pinned to the last record.
    return index < 0 ? times.Count - 1 : index;
  }

  private static int FindLastRecord(List<DateTime> times, int first, DateTime end)
  {
    var index = times.FindLastIndex(t => t <= end);
    // The last index is never below the first, so each range holds at least one record.
    return index < 0 ? first : Math.Max(first, index);
  }

  public List<Sport> Sports()
  {
    // A session without a sport is counted as sport value 0.
    return Sessions.Select(s => s.GetSport() ?? 0).Distinct().ToList();
  }

  public FileSummary.Read Summarize(FileFormat format)
  {
    double distance = GetTotalDistance();
    double elapsedTime = Sessions.Sum(s => s.GetTotalElapsedTime() ?? 0);
    DateTime start = GetStartTime();
    DateTime end = GetEndTime();
    // Prefers summed session elapsed times; otherwise uses end minus start when start is known and
    // end is later; otherwise null.
    double? duration = elapsedTime > 0
      ? elapsedTime
      : start != default && end > start
        ? (end - start).TotalSeconds
        : null;
    SessionMesg session = Sessions.FirstOrDefault();
    FitSport? sport = session?.GetSport() is { } s ? new FitSport((byte)s) : null;
    // A zero distance is reported as null.
    double? reportedDistance = distance > 0 ? distance : null;
    return new FileSummary.Read(
      sport,
      reportedDistance,
      duration,
      session?.GetSubSport() is { } sub ? new FitSubSport((byte)sub) : null,
      format,
      true);
  }

  public FileSummary.Read Summarize()
  {
    return Summarize(FileFormat.Fit);
  }

  public List<T> Get<T>() where T : Mesg
  {
    return Messages.OfType<T>().ToList();
  }

  public MessageCounts CountMessages()
  {
    // Argument order is laps, sessions, event messages, records.
    return new MessageCounts(Laps.Count, Sessions.Count, Get<EventMesg>().Count, Records.Count);
  }

  public List<EventMesg> GetTimerEvents()
  {
    return Get<EventMesg>().Where(IsTimer).ToList();
  }

  private static bool IsTimer(EventMesg e)
  {
    return e.GetEvent() == Event.Timer;
  }

  public void PrepareForSave()
  {
    // Sorting comes first so the definitions are widened from the earliest session, lap and
    // record.
    SortSummariesAndRecords();
    AddMissingMesgDefinitions();
  }

  public void SortSummariesAndRecords()
  {
    Sort<SessionMesg>(MessageExtensions.SortByStartTime);
    Sort<LapMesg>(MessageExtensions.SortByStartTime);
    Sort<RecordMesg>(MessageExtensions.SortByTimestamp);
  }

  /// <summary>
  /// For each record, lap or session definition event, adds field definitions for fields the first
  /// message of that kind has but the definition lacks, keeping NumFields in step. Fields found
  /// only on later messages are not added. A definition object shared by several events is widened
  /// on the first visit and skipped afterwards by the knownFields check.
  /// </summary>
  public FitFile AddMissingMesgDefinitions()
  {
    RecordMesg recordMesg = Records.FirstOrDefault();
    LapMesg lapMesg = Laps.FirstOrDefault();
    SessionMesg sessionMesg = Sessions.FirstOrDefault();
    foreach (EventArgs x in Events)
    {
      if (x is not MesgDefinitionEventArgs mesgDef)
      {
        continue;
      }

      Mesg mesg = null;
      if (mesgDef.mesgDef.GlobalMesgNum == MesgNum.Record && recordMesg != null)
      {
        mesg = recordMesg;
      }
      else if (mesgDef.mesgDef.GlobalMesgNum == MesgNum.Lap && lapMesg != null)
      {
        mesg = lapMesg;
      }
      else if (mesgDef.mesgDef.GlobalMesgNum == MesgNum.Session && sessionMesg != null)
      {
        mesg = sessionMesg;
      }

      if (mesg == null)
      {
        continue;
      }

      HashSet<byte> knownFields = mesgDef.mesgDef.GetFields().Select(fd => fd.Num).ToHashSet();
      foreach (Field field in mesg.Fields)
      {
        if (knownFields.Contains(field.Num))
        {
          continue;
        }

        mesgDef.mesgDef.AddField(new FieldDefinition(field));
        mesgDef.mesgDef.NumFields++;
      }
    }

    return this;
  }

  public static Result<FitFile, string> Merge(List<FitFile> files)
  {
    // The returned string converts into the error side of the Result.
    if (files.Count < 2)
    {
      return "Select two or more activities to merge";
    }

    // Works on deep copies so renumbering and lap changes below leave the callers' files
    // untouched, then orders them by start time.
    List<FitFile> sorted = files.Select(f => new FitFile(f))
      .OrderBy(f => f.GetStartTime())
      .ToList();

    List<SessionMesg> sessions = sorted.SelectMany(f => f.Sessions).ToList();
    SessionMesg firstSession = sessions.FirstOrDefault();
    SessionMesg lastSession = sessions.LastOrDefault();
    // Overall start comes from the earliest session's start time, else the first file's start; the
    // end from the last session's end when it has a timestamp, else the last file's end.
    DateTime start = firstSession?.GetStartTime()?.GetDateTime()
      ?? sorted.First().GetStartTime();
    DateTime end = lastSession?.GetTimestamp() is not null
      ? lastSession.End()
      : sorted.Last().GetEndTime();
    Dynastream.Fit.DateTime startTime = new(start);
    Dynastream.Fit.DateTime endTime = new(end);
    // Positive gaps between consecutive sessions are added to the summed elapsed times. Example:
    // session A runs 0 to 600 s, session B starts at 900 s and lasts 300 s, so gaps is 300 and the
    // total is 1200 s.
    double gaps = sessions.Zip(sessions.Skip(1))
      .Sum(pair => Math.Max(0, (pair.Item2.Start() - pair.Item1.GetElapsedEnd()).TotalSeconds));
    float activityElapsedTime = sessions.Sum(s => s.GetTotalElapsedTime() ?? 0) + (float)gaps;
    float elapsedTime = activityElapsedTime > 0
      ? activityElapsedTime
      : (float)(end - start).TotalSeconds;
    if (TimeSpan.FromSeconds(elapsedTime) > MaxElapsedTime)
    {
      return $"Cannot merge activities more than {MaxElapsedTime.Days} days apart";
    }

    // Lengths and developer data indexes are renumbered across all copies before any messages are
    // collected, so indexes from different files do not collide.
    NumberLengths(sorted);
    NumberDeveloperData(sorted);
    List<Mesg> messages = sorted.SelectMany(f => f.BuildMessageSpan()).ToList();
    List<RecordMesg> originalRecords = messages.OfType<RecordMesg>().ToList();
    // Originals are paired with the results by position, and each original in the message list is
    // swapped for its counterpart.
    List<RecordMesg> records = RecordRun.MakeDistanceCumulative(originalRecords);
    var recordCopies = new Dictionary<Mesg, Mesg>(ReferenceEqualityComparer.Instance);
    foreach ((RecordMesg original, RecordMesg cumulative) in originalRecords.Zip(records))
    {
      recordCopies[original] = cumulative;
    }
    // Reorders the combined timed messages by timestamp; untimed messages stay behind the message
    // before them.
    messages = SortByTime(messages.Select(m => recordCopies.GetValueOrDefault(m, m)), m => m);
    records.Sorted(MessageExtensions.SortByTimestamp);

    List<LapMesg> laps = sorted.SelectMany(f => f.Laps)
      .ToList()
      .Sorted((a, b) => a.Start().CompareTo(b.Start()));
    // Laps are renumbered in start order, and each lap's distance is recomputed from the
    // cumulative records inside its time range.
    for (var i = 0; i < laps.Count; i++)
    {
      laps[i].SetMessageIndex((ushort)i);
      laps[i].SetTotalDistance(SpanDistance(records, laps[i].Start(), laps[i].End()));
    }

    // Runs after the lap distances above, so those distances use the lap ends before this stretch.
    AbutLaps(sorted);

    // A single new session covers the whole merge; positions prefer the source sessions' values
    // and fall back to the first and last records that have a position.
    var session = new SessionMesg();
    session.SetMessageIndex(0);
    session.SetStartTime(startTime);
    session.SetTimestamp(endTime);
    session.SetEvent(Event.Lap);
    session.SetEventType(EventType.Stop);
    session.SetTrigger(SessionTrigger.ActivityEnd);
    RecordMesg firstPosition = records.FirstOrDefault(r => r.HasPosition());
    RecordMesg lastPosition = records.LastOrDefault(r => r.HasPosition());
    session.SetStartPositionLat(firstSession?.GetStartPositionLat() ?? firstPosition?.GetPositionLat());
    session.SetStartPositionLong(firstSession?.GetStartPositionLong() ?? firstPosition?.GetPositionLong());
    session.SetEndPositionLat(lastSession?.GetEndPositionLat() ?? lastPosition?.GetPositionLat());
    session.SetEndPositionLong(lastSession?.GetEndPositionLong() ?? lastPosition?.GetPositionLong());
    session.SetTotalElapsedTime(elapsedTime);
    session.SetTotalTimerTime(sessions.Sum(s => s.GetTotalTimerTime() ?? 0));
    // Records are cumulative here, so the difference between the last and first distance is the
    // distance covered.
    session.SetTotalDistance((records.LastOrDefault()?.GetDistance() ?? 0) - (records.FirstOrDefault()?.GetDistance() ?? 0));
    session.SetFirstLapIndex(0);
    session.SetNumLaps((ushort)laps.Count);
    if (firstSession?.GetSport() is { } sport)
    {
      session.SetSport(sport);
    }

    if (firstSession?.GetSubSport() is { } subSport)
    {
      session.SetSubSport(subSport);
    }

    var activity = new ActivityMesg();
    activity.SetTimestamp(endTime);
    activity.SetTotalTimerTime(session.GetTotalTimerTime());
    // The local timestamp uses the offset found in the earliest file.
    FitActivity.SetLocalTimestamp(activity, sorted.First().GetLocalOffset(null, null));
    activity.SetNumSessions(1);
    activity.SetType(Dynastream.Fit.Activity.Manual);
    activity.SetEvent(Event.Activity);
    activity.SetEventType(EventType.Stop);

    // Reuses the earliest file's FileId when present and sets its creation time to the merged
    // start.
    FileIdMesg fileId = GetFirst<FileIdMesg>(sorted) ?? new FileIdMesg();
    fileId.SetTimeCreated(startTime);
    FileCreatorMesg fileCreator = GetFirst<FileCreatorMesg>(sorted);
    DeviceSettingsMesg deviceSettings = GetFirst<DeviceSettingsMesg>(sorted);
    UserProfileMesg userProfile = GetFirst<UserProfileMesg>(sorted);
    SportMesg sportMesg = GetFirst<SportMesg>(sorted);
    ZonesTargetMesg zonesTarget = GetFirst<ZonesTargetMesg>(sorted);
    // Device info messages come from the first file that has any, not from all files.
    List<DeviceInfoMesg> deviceInfos = sorted.Select(f => f.Get<DeviceInfoMesg>()).FirstOrDefault(d => d.Count > 0) ?? [];
    FitFile workoutSource = sorted.FirstOrDefault(f => f.Get<WorkoutMesg>().Count > 0);
    // Developer ids and field descriptions were given consistent indexes by NumberDeveloperData,
    // so duplicates can be removed by index.
    IEnumerable<DeveloperDataIdMesg> developerIds = sorted.SelectMany(f => f.Get<DeveloperDataIdMesg>())
      .DistinctBy(d => d.GetDeveloperDataIndex());
    IEnumerable<FieldDescriptionMesg> fieldDescriptions = sorted.SelectMany(f => f.Get<FieldDescriptionMesg>())
      .DistinctBy(d => (d.GetDeveloperDataIndex(), d.GetFieldDefinitionNumber()));
    var merged = new FitFile();
    // Setup messages come first, then the session, the timed messages, the laps and the activity;
    // each Add writes a definition before its message.
    var mesgs = new List<Mesg> { fileId };
    if (fileCreator != null)
    {
      mesgs.Add(fileCreator);
    }

    if (deviceSettings != null)
    {
      mesgs.Add(deviceSettings);
    }

    if (userProfile != null)
    {
      mesgs.Add(userProfile);
    }

    if (sportMesg != null)
    {
      mesgs.Add(sportMesg);
    }

    if (zonesTarget != null)
    {
      mesgs.Add(zonesTarget);
    }

    if (workoutSource != null)
    {
      mesgs.AddRange(workoutSource.Get<WorkoutMesg>());
      mesgs.AddRange(workoutSource.Get<WorkoutStepMesg>());
    }

    mesgs.AddRange(developerIds);
    mesgs.AddRange(fieldDescriptions);
    mesgs.AddRange(deviceInfos);
    mesgs.Add(session);
    mesgs.AddRange(messages);
    mesgs.AddRange(laps);
    mesgs.Add(activity);
    foreach (Mesg m in mesgs)
    {
      merged.Add(m);
    }

    return merged;
  }

  /// <summary>
  /// Joins files end to end and keeps every session, unlike Merge. A single file is returned itself
  /// rather than a copy, and an empty list gives an empty file.
  /// </summary>
  public static FitFile Chain(IReadOnlyList<FitFile> files)
  {
    if (files.Count == 1)
    {
      return files[0];
    }

    List<FitFile> copies = files.Select(f => new FitFile(f)).ToList();
    NumberLengths(copies);
    NumberDeveloperData(copies);
    // Each session's first lap index is moved up by the laps in the files before it. Example: the
    // first file has 3 laps, so a second-file session with first lap 0 gets 3.
    var lapOffset = 0;
    foreach (FitFile f in copies)
    {
      foreach (SessionMesg s in f.Sessions)
      {
        if (s.GetFirstLapIndex() is { } i)
        {
          s.SetFirstLapIndex((ushort)(i + lapOffset));
        }
      }

      lapOffset += f.Laps.Count;
    }

    // Only the last activity message is kept, and FileId and FileCreator only from the first file;
    // every other event, including definitions, is kept.
    ActivityMesg activity = copies.SelectMany(p => p.Get<ActivityMesg>()).LastOrDefault();
    var merged = new FitFile(copies.SelectMany((p, i) =>
      p.Events.Where(e => e is not MesgEventArgs args || args.mesg switch
      {
        FileIdMesg or FileCreatorMesg => i == 0,
        ActivityMesg => args.mesg == activity,
        _ => true,
      })));
    // Message indexes are rewritten so laps and sessions number continuously across the joined
    // files.
    for (var i = 0; i < merged.Laps.Count; i++)
    {
      merged.Laps[i].SetMessageIndex((ushort)i);
    }

    for (var i = 0; i < merged.Sessions.Count; i++)
    {
      merged.Sessions[i].SetMessageIndex((ushort)i);
    }

    if (activity != null)
    {
      // The kept activity is updated to count all sessions and sum their timer time.
      activity.SetNumSessions((ushort)merged.Sessions.Count);
      activity.SetTotalTimerTime(merged.Sessions.Sum(s => s.GetTotalTimerTime() ?? 0));
    }

    return merged;
  }

  /// <summary>
  /// First message of type T in file order, or null when no file has one.
  /// </summary>
  private static T GetFirst<T>(List<FitFile> files) where T : Mesg
  {
    return files.SelectMany(f => f.Get<T>()).FirstOrDefault();
  }

  private List<Mesg> BuildMessageSpan()
  {
    // Keeps records, event, length and HRV messages in event order.
    List<Mesg> messages = Events.OfType<MesgEventArgs>()
      .Select(e => e.mesg)
      .Where(m => m is RecordMesg or EventMesg or LengthMesg or HrvMesg)
      .ToList();

    List<EventMesg> timerEvents = GetTimerEvents();
    // A timer Start is added at the file start when the first timer event is not a Start, and a
    // StopAll at the file end when the last is not a stop kind, so every file's span opens and
    // closes the timer.
    if (timerEvents.FirstOrDefault()?.GetEventType() != EventType.Start)
    {
      messages.Insert(0, CreateTimerEvent(GetStartTime(), EventType.Start));
    }

    if (timerEvents.LastOrDefault()?.GetEventType() is not (EventType.Stop or EventType.StopDisable
      or EventType.StopAll or EventType.StopDisableAll))
    {
      messages.Add(CreateTimerEvent(GetEndTime(), EventType.StopAll));
    }

    return messages;
  }

  private static List<T> SortByTime<T>(IEnumerable<T> items, Func<T, Mesg> getMesg)
  {
    // An item without an absolute timestamp takes the time of the item before it, and items before
    // any timed item take MinValue; OrderBy is stable, so equal times keep input order. Example:
    // [E at 10, H untimed, R at 5] get times 10, 10, 5 and become [R, E, H].
    var times = new List<(DateTime, T)>();
    DateTime time = DateTime.MinValue;
    foreach (T item in items)
    {
      time = getMesg(item).GetAbsoluteTimestamp() ?? time;
      times.Add((time, item));
    }

    return times.OrderBy(k => k.Item1)
      .Select(k => k.Item2)
      .ToList();
  }

  internal void SortMessagesByTime()
  {
    // Records which definition was in force for each message by tracking the latest definition per
    // local number; a message with none gets a definition built from itself.
    var defs = new Dictionary<byte, MesgDefinition>();
    var defsByMesg = new Dictionary<Mesg, MesgDefinition>(ReferenceEqualityComparer.Instance);
    foreach (EventArgs e in Events)
    {
      if (e is MesgDefinitionEventArgs def)
      {
        defs[def.mesgDef.LocalMesgNum] = def.mesgDef;
      }

      if (e is MesgEventArgs args)
      {
        defsByMesg[args.mesg] = defs.GetValueOrDefault(args.mesg.LocalNum) ?? new MesgDefinition(args.mesg);
      }
    }

    List<EventArgs> byTime = SortByTime(Events.Where(e => e is not MesgDefinitionEventArgs), e => (e as MesgEventArgs)?.mesg);
    // When the record order would not change, nothing is rewritten, even if other messages would
    // move.
    if (GetMesgs(byTime).OfType<RecordMesg>().SequenceEqual(GetMesgs(Events).OfType<RecordMesg>()))
    {
      return;
    }

    // Rebuilds the list in time order, writing a definition before a message whenever the
    // definition last written for its local number is not the one that message needs.
    var written = new Dictionary<byte, MesgDefinition>();
    var replacement = new List<EventArgs>();
    foreach (EventArgs e in byTime)
    {
      if (e is MesgEventArgs args)
      {
        MesgDefinition def = defsByMesg[args.mesg];
        if (written.GetValueOrDefault(def.LocalMesgNum) != def)
        {
          replacement.Add(new MesgDefinitionEventArgs { mesgDef = def });
          written[def.LocalMesgNum] = def;
        }
      }

      replacement.Add(e);
    }

    ReplaceEvents(replacement);
  }

  private static IEnumerable<Mesg> GetMesgs(IEnumerable<EventArgs> events)
  {
    return events.OfType<MesgEventArgs>().Select(e => e.mesg);
  }

  private static EventMesg CreateTimerEvent(DateTime at, EventType type)
  {
    // Builds a timer event message with the given time and event type.
    var e = new EventMesg();
    e.SetTimestamp(new Dynastream.Fit.DateTime(at));
    e.SetEvent(Event.Timer);
    e.SetEventType(type);
    return e;
  }

  /// <summary>
  /// Gives lengths message indexes that run on across files and moves each lap's first length index
  /// by the lengths in earlier files. Example: the first file has 4 lengths, so the second file's
  /// lengths start at 4 and its lap with first length 0 gets 4.
  /// </summary>
  private static void NumberLengths(List<FitFile> sorted)
  {
    var index = 0;
    foreach (FitFile f in sorted)
    {
      List<LengthMesg> lengths = f.Get<LengthMesg>();
      for (var i = 0; i < lengths.Count; i++)
      {
        lengths[i].SetMessageIndex((ushort)(index + i));
      }

      foreach (LapMesg lap in f.Laps)
      {
        if (lap.GetFirstLengthIndex() is { } i)
        {
          lap.SetFirstLengthIndex((ushort)(i + index));
        }
      }

      index += lengths.Count;
    }
  }

  private static void NumberDeveloperData(List<FitFile> sorted)
  {
    // Developer ids kept so far across all files; each file's old-to-new index map is built while
    // walking its ids.
    var kept = new List<DeveloperDataIdMesg>();
    foreach (FitFile f in sorted)
    {
      var indexes = new Dictionary<byte, byte>();
      foreach (DeveloperDataIdMesg id in f.Get<DeveloperDataIdMesg>())
      {
        if (id.GetDeveloperDataIndex() is { } index)
        {
          // An id with the same application and developer bytes reuses the kept index; otherwise
          // the id keeps its own index if still free, else takes the lowest free one. Example:
          // file one keeps app A at index 0, and file two's app B at index 0 moves to 1, giving
          // the map {0 to 1}.
          DeveloperDataIdMesg match = kept.FirstOrDefault(k => GetAppKey(k) == GetAppKey(id));
          byte? desired = !kept.Any(k => k.GetDeveloperDataIndex() == index) ? index : null;
          byte renumbered = (match?.GetDeveloperDataIndex() ?? desired ?? FindFreeDeveloperDataIndex(kept));
          id.SetDeveloperDataIndex(renumbered);

          if (match == null)
          {
            kept.Add(id);
          }

          indexes[index] = renumbered;
        }
      }

      // Fields are rewritten only when some index actually changed.
      if (!indexes.All(kvp => kvp.Key == kvp.Value))
      {
        f.RenumberDeveloperFields(indexes);
      }
    }
  }

  private static string GetAppKey(DeveloperDataIdMesg id)
  {
    // Two ids with identical application and developer byte sequences give the same key and are
    // treated as one developer.
    return string.Join(",", Enumerable.Range(0, id.GetNumApplicationId()).Select(i => id.GetApplicationId(i)))
      + "/" + string.Join(",", Enumerable.Range(0, id.GetNumDeveloperId()).Select(i => id.GetDeveloperId(i)));
  }

  private static byte FindFreeDeveloperDataIndex(List<DeveloperDataIdMesg> kept)
  {
    // Smallest index from 0 to 254 not already kept; First throws InvalidOperationException when
    // all of them are taken.
    return (byte)Enumerable.Range(0, 255).First(i => kept.All(k => k.GetDeveloperDataIndex() != i));
  }

  private void RenumberDeveloperFields(Dictionary<byte, byte> indexes)
  {
    // Ids already carry their new indexes from the caller, so this map is keyed by the new index;
    // the first id per index wins.
    var ids = new Dictionary<byte, DeveloperDataIdMesg>();
    foreach (DeveloperDataIdMesg id in Get<DeveloperDataIdMesg>())
    {
      if (id.GetDeveloperDataIndex() is { } index)
      {
        ids.TryAdd(index, id);
      }
    }

    var fieldDescriptions = new Dictionary<(byte, byte), FieldDescriptionMesg>();
    foreach (FieldDescriptionMesg fd in Get<FieldDescriptionMesg>())
    {
      if (fd.GetDeveloperDataIndex() is not { } index
        || fd.GetFieldDefinitionNumber() is not { } number
        || !indexes.TryGetValue(index, out var renumbered))
      {
        continue;
      }

      // Descriptions are keyed by their old index and field number, then renumbered in place.
      fieldDescriptions[(index, number)] = fd;
      fd.SetDeveloperDataIndex(renumbered);
    }

    foreach (Mesg mesg in Messages)
    {
      List<DeveloperField> fields = mesg.DeveloperFields.Values.ToList();
      // Messages with no developer field under a renumbered index are left alone.
      if (fields.All(d => !indexes.ContainsKey(d.DeveloperDataIndex)))
      {
        continue;
      }

      mesg.DeveloperFields.Clear();
      foreach (DeveloperField field in fields)
      {
        // Fields under indexes that did not change are put back unchanged.
        if (!indexes.TryGetValue(field.DeveloperDataIndex, out var renumbered))
        {
          mesg.SetDeveloperField(field);
          continue;
        }

        // A field whose description or id cannot be found is not put back and is dropped from the
        // message.
        if (!fieldDescriptions.TryGetValue((field.DeveloperDataIndex, field.Num), out FieldDescriptionMesg fd)
          || !ids.TryGetValue(renumbered, out DeveloperDataIdMesg id))
        {
          continue;
        }

        // The field is rebuilt against the renumbered description and id, and its raw values are
        // copied over.
        var developerField = new DeveloperField(fd, id);
        for (var i = 0; i < field.GetNumValues(); i++)
        {
          developerField.AddValue(field.GetRawValue(i));
        }

        mesg.SetDeveloperField(developerField);
      }
    }
  }

  /// <summary>
  /// For each pair of consecutive files, when the last lap of the earlier file ends before the
  /// first lap of the next starts, that last lap is stretched to end where the next begins.
  /// Example: a lap from 10:00 to 10:20 followed by one at 10:30 gets an elapsed time of 1800
  /// seconds. Overlapping or touching laps are left alone.
  /// </summary>
  private static void AbutLaps(List<FitFile> sorted)
  {
    foreach ((FitFile file, FitFile next) in sorted.Zip(sorted.Skip(1)))
    {
      LapMesg last = file.Laps.MaxBy(l => l.Start());
      LapMesg first = next.Laps.MinBy(l => l.Start());
      if (last == null || first == null || last.GetElapsedEnd() >= first.Start())
      {
        continue;
      }

      last.SetTimestamp(first.GetStartTime());
      last.SetTotalElapsedTime((float)(first.Start() - last.Start()).TotalSeconds);
    }
  }

  internal float GetTimerSeconds(DateTime start, DateTime end)
  {
    // Timer start and stop events in time order, each paired with whether the timer runs after it.
    List<(DateTime, bool)> updates = GetTimerEvents()
      .Where(e => e.GetTimestamp() != null && e.GetEventType() is EventType.Start or EventType.Stop or EventType.StopAll or EventType.StopDisable or EventType.StopDisableAll)
      .Select(e => (e.InstantOfTime(), e.GetEventType() == EventType.Start))
      .OrderBy(t => t.Item1)
      .ToList();
    // The running state at start comes from the last event at or before it, and is taken as
    // running when there is none.
    var running = updates.Where(t => t.Item1 <= start).Select(t => (bool?)t.Item2).LastOrDefault() ?? true;
    var origin = start;
    double cumulativeSeconds = 0;
    // Adds up the running intervals clipped to the window. Example: window 0 to 100 with a stop at
    // 30 and a start at 50 gives 30 plus 50, that is 80 seconds.
    foreach ((DateTime time, bool shouldRun) in updates.Where(t => t.Item1 > start && t.Item1 < end))
    {
      if (shouldRun && !running)
      {
        origin = time;
      }

      if (!shouldRun && running)
      {
        cumulativeSeconds += (time - origin).TotalSeconds;
      }

      running = shouldRun;
    }

    if (running)
    {
      cumulativeSeconds += (end - origin).TotalSeconds;
    }

    return (float)cumulativeSeconds;
  }

  internal ushort? GetCalories(DateTime after, DateTime before)
  {
    List<(DateTime start, DateTime end, ushort? calories)> spans = Sessions
      .Select(s => (s.Start(), s.GetElapsedEnd(), s.GetTotalCalories()))
      .ToList();
    // Session calories are used when any session has them; otherwise lap calories.
    List<(DateTime start, DateTime end, ushort? calories)> parent = spans.Any(s => s.calories != null) ? spans : Laps.Select(lap => (lap.Start(), lap.GetElapsedEnd(), lap.GetTotalCalories())).ToList();
    // Each span contributes its calories scaled by the part of it inside the window. Example: a
    // session from 0 to 100 s with 500 calories and a window from 25 to 75 s gives 250. Null when
    // no span has calories.
    return parent.All(s => s.calories == null) ? null : (ushort)Math.Round(parent.Sum(s => s.calories.GetValueOrDefault() * GetShare(s.start, s.end, after, before)));
  }

  private static double GetShare(DateTime start, DateTime end, DateTime after, DateTime before)
  {
    if (end <= start)
    {
      // A zero-length span counts fully when its instant lies in the half-open window, and not at
      // all otherwise.
      return start >= after && start < before ? 1 : 0;
    }

    DateTime from = start > after ? start : after;
    DateTime to = end < before ? end : before;
    // Clamping turns a span that lies outside the window, whose overlap is negative, into 0.
    return Math.Clamp((to - from).TotalSeconds / (end - start).TotalSeconds, 0, 1);
  }

  private static float SpanDistance(IEnumerable<RecordMesg> records, DateTime start, DateTime end)
  {
    // Uses the records inside the inclusive range and expects them to be in time order with
    // cumulative distances; fewer than two records give 0.
    List<RecordMesg> span = records.Where(r =>
    {
      DateTime time = r.InstantOfTime();
      return time >= start && time <= end;
    }).ToList();
    if (span.Count < 2)
    {
      return 0;
    }

    return (span.Last().GetDistance() ?? 0) - (span.First().GetDistance() ?? 0);
  }

  public (FitFile, FitFile) SplitAt(DateTime at)
  {
    // The split instant belongs to the second part, because record ranges are half-open.
    return (ExtractPart(DateTime.MinValue, at), ExtractPart(at, DateTime.MaxValue));
  }

  public List<FitFile> SplitByLap()
  {
    // One part per lap: the first part starts at MinValue and the last ends at MaxValue, so
    // records before the first lap or after the last one are still kept. No laps give an empty
    // list.
    List<DateTime> lapStarts = Get<LapMesg>().Select(lap => lap.Start()).Order().ToList();
    var bounds = new List<DateTime> { DateTime.MinValue };
    bounds.AddRange(lapStarts.Skip(1));
    bounds.Add(DateTime.MaxValue);
    return lapStarts.Select((_, i) => ExtractPart(bounds[i], bounds[i + 1])).ToList();
  }

  private List<RecordMesg> GetRecords(DateTime start, DateTime end)
  {
    // Half-open range: the start is included and the end is not.
    return Get<RecordMesg>().Where(record => record.InstantOfTime() >= start && record.InstantOfTime() < end)
      .ToList()
      .Sorted(MessageExtensions.SortByTimestamp);
  }

  private FitFile ExtractPart(DateTime start, DateTime end)
  {
    RecordRun run = RecordRun.Parse(GetRecords(start, end));
    RecordMesg first = run.Records.FirstOrDefault();
    // Without records in the range, the part falls back to the whole file's start and end times.
    DateTime from = first == null ? GetStartTime() : first.InstantOfTime();
    RecordMesg last = run.Records.LastOrDefault();
    DateTime to = last == null ? GetEndTime() : last.InstantOfTime();
    return ActivityBuilder.Build(this, run, start, end, from, to, GetLocalOffset(null, null));
  }

  internal List<(DateTime Instant, Mesg Mesg)> GetTimedMessages(DateTime start, DateTime end)
  {
    // Lengths are timed by their start time, else their timestamp; device infos and non-timer
    // events by their timestamp. A missing time becomes MinValue, which only a window starting at
    // MinValue includes.
    List<(DateTime, Mesg)> messages = Get<LengthMesg>().Select(length =>
    {
      DateTime time = length.GetStartTime()?.GetDateTime()
        ?? length.GetTimestamp()?.GetDateTime()
        ?? DateTime.MinValue;
      return (time, (Mesg)length);
    }).Concat(Get<DeviceInfoMesg>().Select(device => (device.GetTimestamp()?.GetDateTime() ?? DateTime.MinValue, (Mesg)device)))
      .Concat(Get<EventMesg>().Where(e => !IsTimer(e)).Select(e => (e.GetTimestamp()?.GetDateTime() ?? DateTime.MinValue, (Mesg)e))).ToList();
    // HRV messages carry no timestamp, so each takes the time of the nearest record before it in
    // event order, or of the first record when none precedes it.
    RecordMesg record = Get<RecordMesg>().FirstOrDefault();
    DateTime recordTime = record == null ? DateTime.MinValue : record.InstantOfTime();
    foreach (Mesg mesg in Events.OfType<MesgEventArgs>().Select(e => e.mesg))
    {
      if (mesg is RecordMesg current)
      {
        recordTime = current.InstantOfTime();
      }
      else if (mesg is HrvMesg)
      {
        messages.Add((recordTime, mesg));
      }
    }

    return messages.Where(t => t.Item1 >= start && t.Item1 < end).ToList();
  }

  internal (Sport sport, SubSport? subSport)? FindSport(DateTime start, DateTime end)
  {
    List<SessionMesg> sessions = Sessions.Where(s => s.GetSport() != null).ToList();
    // Prefers the first session with a sport that overlaps the range, then any session with a
    // sport, then the first lap with a sport; null when none has one.
    SessionMesg match = sessions.FirstOrDefault(s => s.Start() <= end && s.End() >= start)
      ?? sessions.FirstOrDefault();
    if (match != null)
    {
      return (match.GetSport().Value, match.GetSubSport());
    }

    LapMesg lap = Laps.FirstOrDefault(l => l.GetSport() != null);
    return lap is null ? null : (lap.GetSport().Value, lap.GetSubSport());
  }

  internal List<(Sport sport, SubSport? subSport, List<RecordMesg> records)> GroupRecordsBySport(List<RecordMesg> records)
  {
    List<(DateTime start, Sport sport, SubSport? subSport)> boundaries = Sessions
      .Where(s => s.GetSport() != null)
      .Select(s => (s.Start(), s.GetSport().Value, s.GetSubSport())).ToList();
    // Session sports mark the periods only when more than one session has a sport; otherwise lap
    // sports are used.
    List<(DateTime start, Sport sport, SubSport? subSport)> periods = (boundaries.Count <= 1 ? Laps.Where(lap =>
      lap.GetSport() != null)
      .Select(l => (l.Start(), l.GetSport().Value, l.GetSubSport())) : boundaries)
      .OrderBy(s => s.Item1).ToList();
    if (!periods.Any())
    {
      return [];
    }

    var groups = new List<(Sport sport, SubSport? subSport, List<RecordMesg> records)>();
    // Each record belongs to the last period starting at or before it, and records before every
    // period go to the first. Consecutive records with the same sport and sub sport share a group.
    // Example: Run at 0 and Bike at 100 with records at 50, 150 and 160 give [Run: 50] and [Bike:
    // 150, 160].
    foreach (RecordMesg record in records)
    {
      (DateTime start, Sport sport, SubSport? subSport) = periods
        .LastOrDefault(s => s.start <= record.InstantOfTime(), periods.First());
      if (groups.Count == 0 || groups[^1].sport != sport || groups[^1].subSport != subSport)
      {
        groups.Add((sport, subSport, []));
      }

      groups[^1].records.Add(record);
    }

    return groups;
  }

  internal long? GetLocalOffset(string fileName, TimeZoneInfo timeZone)
  {
    ActivityMesg activity = Get<ActivityMesg>().FirstOrDefault();
    if (activity != null)
    {
      // A plausible offset from the first activity message wins outright.
      long? offset = activity.GetPlausibleLocalOffset();
      if (offset != null)
      {
        return offset;
      }
    }

    List<long> deviceOffsets = GetDeviceLocalOffsets();
    long? anyOffset = Get<ActivityMesg>().Select(FitActivity.GetAnyLocalOffset).FirstOrDefault();
    // Then a non-zero device offset, the file name date, the time zone at the first position, a
    // zero device offset, any activity offset, and last the supplied time zone.
    return deviceOffsets.Where(offset => offset != 0).Cast<long?>().FirstOrDefault()
      ?? GetFileNameLocalOffset(fileName)
      ?? GetPositionLocalOffset()
      ?? deviceOffsets.Cast<long?>().FirstOrDefault()
      ?? anyOffset
      ?? GetTimeZoneOffset(timeZone);
  }

  private long? GetPositionLocalOffset()
  {
    (double Latitude, double Longitude)? position = Records.Where(r => r.HasPosition())
      .Select(r => ((double Latitude, double Longitude)?)(r.GetPositionLat().Value.ToDegrees(), r.GetPositionLong().Value.ToDegrees()))
      .FirstOrDefault(p => IsOnEarth(p.Value));
    // Uses the first record position that is not 0,0 and lies within latitude and longitude
    // bounds; null when there is none or no zone is found for it.
    return position is not { } p || TimeZoneFinder.Find(p.Latitude, p.Longitude) is not { } zone ? null : GetTimeZoneOffset(zone);
  }

  private static bool IsOnEarth((double Latitude, double Longitude) position)
  {
    return !(position.Latitude == 0 && position.Longitude == 0)
      && Math.Abs(position.Latitude) <= 90
      && Math.Abs(position.Longitude) <= 180;
  }

  private long? GetTimeZoneOffset(TimeZoneInfo timeZone)
  {
    // The start time is treated as UTC when asking the zone for its offset.
    return timeZone == null ? null : (long)timeZone.GetUtcOffset(DateTime.SpecifyKind(GetStartTime(), DateTimeKind.Utc)).TotalSeconds;
  }

  private List<long> GetDeviceLocalOffsets()
  {
    // Reads the time offset for the active time zone, slot 0 when unset; OfType drops missing
    // offsets, and every possible reading that is plausible is kept.
    return Get<DeviceSettingsMesg>()
      .Select(settings => settings.GetTimeOffset((int)settings.GetActiveTimeZone().GetValueOrDefault()))
      .OfType<uint>()
      .SelectMany(GetPossibleLocalOffsets)
      .Where(FitActivity.IsPlausibleLocalOffset)
      .ToList();
  }

  private long? GetFileNameLocalOffset(string fileName)
  {
    if (!FileNameDate.TryParse(fileName, out DateTime started))
    {
      return null;
    }

    // The gap between the date in the file name and the start time is rounded to the nearest
    // plausible offset.
    return FitActivity.GetNearestPlausibleLocalOffset((started - GetStartTime()).TotalSeconds);
  }

  private static long[] GetPossibleLocalOffsets(uint timeOffset)
  {
    // The raw offset is read three ways: as signed seconds, where the int cast turns large values
    // negative, as minutes, and as minutes after subtracting the constant shown. Example: 60 reads
    // as 60 seconds or 3600 seconds for the first two.
    return
    [
      (int)timeOffset,
      timeOffset * SecondsPerMinute,
      (timeOffset - 71582788L) * SecondsPerMinute,
    ];
  }

  public void ReplaceLaps(IReadOnlyList<LapMesg> oldLaps, IReadOnlyList<LapMesg> newLaps)
  {
    // An empty oldLaps throws on this index. New laps take message indexes from the old first
    // lap's place in the lap list.
    var position = Laps.IndexOf(oldLaps[0]);
    for (var i = 0; i < newLaps.Count; i++)
    {
      newLaps[i].SetMessageIndex((ushort)(position + i));
    }

    // The event position is taken before removal so the new laps go where the first old lap was.
    var index = IndexOf(oldLaps[0]);
    RemoveAll(oldLaps);
    // Inserting in reverse at one index leaves the new laps in their given order: for [A, B], B is
    // inserted first and then A in front of it.
    for (var i = newLaps.Count - 1; i >= 0; i--)
    {
      InsertEvents(index, newLaps[i]);
    }

    IReadOnlyList<LapMesg> laps = Laps;
    // Later laps are renumbered to follow on; laps that had no message index are left without one.
    for (var i = position + newLaps.Count; i < laps.Count; i++)
    {
      if (laps[i].GetMessageIndex() is not null)
      {
        laps[i].SetMessageIndex((ushort)i);
      }
    }

    AdjustSessions(oldLaps[0].Start(), position, newLaps.Count - oldLaps.Count);
  }

  private void AdjustSessions(DateTime lapStart, int lapPosition, int change)
  {
    // Only the session whose time range holds the replaced laps' start has its lap count changed.
    SessionMesg session = Sessions.FirstOrDefault(s => s.Start() <= lapStart && lapStart <= s.End());
    if (session?.GetNumLaps() is { } laps)
    {
      session.SetNumLaps((ushort)(laps + change));
    }

    // Sessions whose first lap comes after the replaced position move by the change. Example: one
    // lap at position 2 replaced by three gives a change of 2, so a session starting at lap 5 now
    // starts at 7.
    foreach (SessionMesg s in Sessions)
    {
      if (s.GetFirstLapIndex() is not { } index)
      {
        continue;
      }

      if (index > lapPosition)
      {
        s.SetFirstLapIndex((ushort)(index + change));
      }
    }
  }

  public void RemoveAll<T>() where T : Mesg
  {
    RemoveAllOfType(typeof(T));
  }

  public void RemoveAllOfType(Type t)
  {
    // Matches the exact runtime type, so subclasses are not removed; definitions stay.
    RemoveEvents(e => e is MesgEventArgs args && args.mesg.GetType() == t);
  }

  public void RemoveAll(Type t, DateTime after = default, DateTime before = default)
  {
    // Matches by the type's global message number; the MesgEventArgs check keeps definitions from
    // being removed even though HasMessageOfType also matches them.
    RemoveEvents(e => HasMessageOfType(e, t) && e is MesgEventArgs args && args.mesg.IsBetween(after, before));
  }

  private static bool HasMessageOfType(EventArgs e, Type t)
  {
    return e is MesgEventArgs args && args.mesg.Num == MessageFactory.MesgNums[t]
      || e is MesgDefinitionEventArgs def && def.mesgDef.GlobalMesgNum == MessageFactory.MesgNums[t];
  }

  /// <summary>
  /// One snapshot of the derived views, built in one pass and replaced as a whole; it is never
  /// updated piece by piece.
  /// </summary>
  private sealed record Cache(
    IReadOnlyDictionary<int, IReadOnlyList<Mesg>> MessagesByDefinition,
    IReadOnlyDictionary<int, MesgDefinition> MessageDefinitions,
    ReadOnlyCollection<Mesg> Messages,
    ReadOnlyCollection<SessionMesg> Sessions,
    ReadOnlyCollection<LapMesg> Laps,
    ReadOnlyCollection<RecordMesg> Records);
}
