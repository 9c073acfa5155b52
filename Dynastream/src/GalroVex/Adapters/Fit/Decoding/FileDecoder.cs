using GalroVex.Adapters.Fit.Decoding.Recoveries;
using GalroVex.Model;
using static GalroVex.Model.Recovery;
using GalroVex.Model.Workouts;

using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// Decodes the messages of one FIT file within a stream
/// </summary>
internal class FileDecoder(int fileStart, int dataStart, uint dataSize, IDecodeListener listener)
{
    /// <summary>
    /// Field number of the timestamp in every FIT message.
    /// </summary>
    private const byte TimestampFieldNum = 253;

    private IDecodeListener listener_ = listener;
    /// <summary>
    /// One slot for each of the 16 local message numbers; a later definition for the same number
    /// replaces the earlier one.
    /// </summary>
    private readonly MesgDefinition[] definitions_ = new MesgDefinition[16];
    private readonly RecordCorruptionDetector detector_ = new RecordCorruptionDetector();
    private readonly Accumulator accumulator_ = new Accumulator();
    private readonly DeveloperDataLookup lookup_ = new DeveloperDataLookup();
    private uint lastTimestamp_;
    private RestartPoint? restart_;
    private bool hasSkippedCorruptData_;
    private bool hasReadFileId_;

    /// <summary>
    /// Gets the index of the first byte of the file
    /// </summary>
    public int FileStart { get; } = fileStart;

    /// <summary>
    /// Gets the index of the first byte of the file's data
    /// </summary>
    public int DataStart { get; } = dataStart;

    /// <summary>
    /// Gets the index just after the last byte of the file's data
    /// </summary>
    public DataEnd DataEnd { get; private set; } = new DataEnd.Declared(dataStart + dataSize);

    /// <summary>
    /// Extends the end of the data to the end of the stream, for a file whose header
    /// declares a longer data section than the stream holds.
    /// </summary>
    public void ExtendDataEnd(long streamEnd)
    {
        DataEnd = new DataEnd.StreamEnd(streamEnd);
    }

    /// <summary>
    /// Skips a run of unreadable bytes while recovering from corruption.
    /// </summary>
    /// <returns>
    /// The position to resume decoding from.
    /// </returns>
    public int SkipCorruptData(ReadOnlySpan<byte> bytes, int from, int limit)
    {
        // From here on, mid-file file_ids and messages spanning records are handled more strictly.
        hasSkippedCorruptData_ = true;

        // The search starts at the first byte after the bad one, so the skipped run counts from
        // from - 1; it is reported with that start and a length one more than resume - from.
        var resume = RestartSearch.Find(bytes, from, limit, restart_);
        listener_.AcceptRecovery(new CorruptBytesSkipped(from - 1, resume - from + 1));

        Log.Warn(resume < limit
            ? $"Skipped {resume - from + 1} bytes of corrupt data; resuming at stream position {resume}"
            : $"Skipped {limit - from + 1} bytes of corrupt data to the end of the file");

        return resume;
    }

    /// <summary>
    /// Decodes one message of any kind: a data message against its local message's definition,
    /// a compressed timestamp message against its header, or a definition message.
    /// </summary>
    public MessageResult Decode(ReadOnlySpan<byte> bytes, int position)
    {
        if (position >= bytes.Length)
            return new MessageResult.EndOfStream();

        var header = new MessageHeader(bytes[position]);
        if (IsCutOff(bytes, position, header))
            return new MessageResult.EndOfStream();

        try
        {
            // Compressed header.
            if (header.IsCompressed)
                return DecodeCompressed(bytes, position, header);

            // Definition message.
            if (header.IsDefinition)
                return DecodeDefinition(bytes, position);

            // Data message.
            return DecodeData(bytes, position, header);
        }
        catch (FitException e)
        {
            // FIT SDK failure.
            Log.Warn(e.Message);
            return new MessageResult.Undecodable();
        }
    }

    /// <summary>
    /// When the header declares more data than the stream holds, a data message that
    /// runs past the end of the stream marks the end of the data: it was cut off
    /// mid-message where the file ends.
    /// </summary>
    private bool IsCutOff(ReadOnlySpan<byte> bytes, int position, MessageHeader header)
    {
        // Only a stream shorter than the declared data can cut a message off; definitions are left
        // to the definition reader, which reports its own end of stream.
        if (DataEnd.Position <= bytes.Length || header.IsDefinition)
            return false;

        var definition = definitions_[header.LocalMesgNum];
        return definition is not null
            && position + definition.GetMesgSize() > bytes.Length;
    }

    /// <summary>
    /// Decodes definition message.
    /// </summary>
    /// <param name="bytes">file content</param>
    /// <param name="position">position, where message begins.</param>
    private MessageResult DecodeDefinition(ReadOnlySpan<byte> bytes, int position)
    {
        switch (DefinitionReader.Read(bytes, position))
        {
            case Definition.Valid valid:
                return DecodeValidDefinition(bytes, position, valid.Length);
            case Definition.Garbage garbage:
                return DecodeGarbageDefinition(position, garbage);
            default:
                // The definition runs past the end of the stream.
                return new MessageResult.EndOfStream();
        }
    }

    private MessageResult DecodeValidDefinition(ReadOnlySpan<byte> bytes, int position, int length)
    {
        var definition = DefinitionReader.Create(bytes, position, length, lookup_);
        definitions_[definition.LocalMesgNum] = definition;
        listener_.AcceptDefinition(definition);
        return new MessageResult.Next(position + length);
    }

    private MessageResult DecodeGarbageDefinition(int position, Definition.Garbage garbage)
    {
        listener_.AcceptRecovery(new GarbageDefinitionDropped(position, garbage.Reason));
        Log.Warn($"Discarding definition at stream position {position}: {garbage.Reason}");
        return new MessageResult.Undecodable();
    }

    private MessageResult DecodeData(ReadOnlySpan<byte> bytes, int position, MessageHeader header)
    {
        var message = ReadMessage(bytes, position, header);
        if (message is null)
            return new MessageResult.Undecodable();

        var (mesg, messageSize) = message.Value;
        var next = position + messageSize;

        // A file_id other than the first message of the data is not kept as a file_id; it is
        // either skipped over as a message or reported undecodable so the caller goes looking for
        // the next readable byte.
        if (MidFileFileIdCheck.IsMidFile(mesg, DataStart))
        {
            // A second file_id, amid a file that already carries one or whose data has
            // been found corrupt.
            if (hasReadFileId_ || hasSkippedCorruptData_)
            {
                Log.Warn($"Discarding file_id message at stream position {position}, which is not at the start of the file");

                // Only when the file is otherwise clean and messages follow it are its
                // bytes skipped as a message.
                if (hasSkippedCorruptData_ || !MidFileFileIdCheck.IsFollowedByMessages(
                    bytes,
                    next,
                    Math.Min(DataEnd.Position, bytes.Length),
                    definitions_,
                    lookup_))
                {
                    return new MessageResult.Undecodable();
                }

                listener_.AcceptRecovery(new MidFileFileIdDropped(position));
                return new MessageResult.Next(next);
            }
        }

        // Once bytes have been skipped, a message other than a record that spans a record
        // is dropped.
        if (hasSkippedCorruptData_ && mesg.Num != MesgNum.Record && restart_ is { } restart
            && SwallowedRecordCheck.IsIn(bytes, position, messageSize, definitions_, restart))
        {
            listener_.AcceptRecovery(new SwallowedRecordMessageDropped(position));
            Log.Warn($"Discarding message at stream position {position} that spans a record");
            return new MessageResult.Undecodable();
        }

        var status = Judge(mesg);
        if (status == RecordCorruptionStatus.Rejected)
            return SkipGarbageRecord(bytes, position + messageSize);

        var timestampField = mesg.GetField(TimestampFieldNum);
        // A timestamp field without values is not taken as the last full timestamp.
        var timestamp = timestampField is { Count: > 0 } ? timestampField : null;

        // Recovered timestamps are written into the message, but the last full timestamp is taken
        // from the value read before that.
        var timestampsReplaced = TimestampRecovery.Replace(mesg, detector_);
        if (timestampsReplaced > 0)
            listener_.AcceptRecovery(new TimestampsReplaced(timestampsReplaced));

        if (timestamp != null)
            lastTimestamp_ = Convert.ToUInt32(timestamp.GetValue());

        Accumulate(mesg);

        // Expand subfields for dynamic field
        mesg.ExpandComponents(accumulator_);

        return Keep(mesg, header, status, next);
    }

    /// <summary>
    /// A compressed timestamp message carries only a five-bit time offset. The
    /// timestamp it actually belongs to is reassembled from the last full timestamp
    /// read — the offset is that timestamp's low five bits, and any wrap past them is
    /// carried into the high bits.
    /// </summary>
    private MessageResult DecodeCompressed(ReadOnlySpan<byte> bytes, int position, MessageHeader header)
    {
        var message = ReadMessage(bytes, position, header);
        if (message is null)
            return new MessageResult.Undecodable();

        var (mesg, messageSize) = message.Value;

        // The full timestamp the offset refers back to.
        var timestamp = GetCompressedTimestamp(header.TimeOffset);

        // Rebuild the timestamp field ahead of the message's own fields.
        var field = new Field(Profile.GetMesg(MesgNum.Record).GetField("Timestamp"));
        field.SetValue(timestamp);
        mesg.InsertField(0, field);

        if (MidFileFileIdCheck.IsMidFile(mesg, DataStart))
        {
            Log.Warn($"Discarding file_id message at stream position {position}, which is not at the start of the file");
            return new MessageResult.Undecodable();
        }

        var status = Judge(mesg);
        if (status == RecordCorruptionStatus.Rejected)
            return SkipGarbageRecord(bytes, position + messageSize);

        // No timestamp recovery for a compressed message.
        lastTimestamp_ = timestamp;

        return Keep(mesg, header, status, position + messageSize);
    }

    /// <summary>
    /// Skips an implausible record, provided a message follows it.
    /// </summary>
    private MessageResult SkipGarbageRecord(ReadOnlySpan<byte> bytes, int next)
    {
        // An implausible record is skipped over only when a readable message follows it; otherwise
        // the bytes are undecodable and the caller resyncs from there.
        if (!GarbageRecordEndCheck.IsFollowedByMessage(
            bytes,
            next,
            Math.Min(DataEnd.Position, bytes.Length),
            definitions_,
            lookup_,
            detector_.LastTimestamp))
        {
            return new MessageResult.Undecodable();
        }

        return new MessageResult.Next(next);
    }

    /// <summary>
    /// Decodes the data message at a position against the definition of its local message
    /// number, which must already have been defined by an earlier definition message in this file.
    /// </summary>
    /// <returns>The message, with its size, or <c>null</c> when the bytes hold no message.</returns>
    private (Mesg Message, int Size)? ReadMessage(ReadOnlySpan<byte> bytes, int position, MessageHeader header)
    {
        var definition = definitions_[header.LocalMesgNum];
        if (definition == null)
        {
            Log.Warn($"FIT decode error: Missing message definition for local message number {header.LocalMesgNum} at stream position {position}");
            return null;
        }

        var mesg = DataMessageReader.Read(bytes, position, header.LocalMesgNum, definition);
        if (mesg == null)
        {
            // The size reported leaves out the one header byte.
            Log.Warn($"Data message unexpected end of file. Wanted {definition.GetMesgSize() - 1} bytes at stream position {position}");
            return null;
        }

        // The start position lets dropped and recovered messages be reported where they sit in the
        // stream.
        mesg.SourceIndex = position;
        return (mesg, definition.GetMesgSize());
    }

    private uint GetCompressedTimestamp(int timeOffset)
    {
        var lastLowBits = (int)(lastTimestamp_ & 0x1F);
        // The offset is the new low five bits; the difference to the last low five bits, masked to
        // 0..31, is added. Last 100 (low bits 4) with offset 2 gives (2 - 4) & 31 = 30, so 130. An
        // offset equal to the last low bits adds nothing.
        return lastTimestamp_ + (uint)((timeOffset - lastLowBits) & 0x1F);
    }

    /// <summary>
    /// Judges a record's values. Every message other than a record is trustworthy.
    /// An implausible record is reported as dropped.
    /// </summary>
    /// <returns>How a record's values measure up.</returns>
    private RecordCorruptionStatus Judge(Mesg mesg)
    {
        if (mesg.Num != MesgNum.Record)
            return RecordCorruptionStatus.RestartCandidate;

        var status = detector_.EvaluateRecord(Dynastream.Fit.RecordValuesReader.Read(mesg));
        if (status == RecordCorruptionStatus.Rejected)
        {
            listener_.AcceptRecovery(new GarbageRecordDropped((int)mesg.SourceIndex));
            Log.Warn($"Discarding implausible record at stream position {mesg.SourceIndex}");
        }

        return status;
    }

    private MessageResult.Next Keep(Mesg mesg, MessageHeader header, RecordCorruptionStatus status, int next)
    {
        // Only trustworthy messages move the restart point, so resync never restarts from a
        // doubtful record.
        if (status == RecordCorruptionStatus.RestartCandidate)
            restart_ = RestartPoint.Advance(restart_, mesg, header.Value);

        Report(mesg);
        return new MessageResult.Next(next);
    }

    private void Accumulate(Mesg mesg)
    {
        foreach (var field in mesg.Fields)
        {
            if (!field.IsAccumulated)
                continue;

            for (var i = 0; i < field.GetNumValues(); i++)
            {
                var value = Convert.ToInt64(field.GetRawValue(i));

                // Check if we need to take the component out of the accumulation
                foreach (var f in mesg.Fields)
                {
                    foreach (var component in f.Components.Values)
                    {
                        if (component.fieldNum == field.Num && component.accumulate)
                            value = (long)(((value / field.Scale - field.Offset) + component.offset) * component.scale);
                    }
                }

                accumulator_.Set(mesg.Num, field.Num, value);
            }
        }
    }

    /// <summary>
    /// Reports a decoded message to the listener, registering the dynamic field
    /// descriptions it defines along the way.
    /// </summary>
    private void Report(Mesg mesg)
    {
        // Set only once a message is kept, so a dropped file_id does not count.
        hasReadFileId_ |= mesg.Num == MesgNum.FileId;

        // A field description may name a developer data ID the file never defined.
        if (mesg.Num == MesgNum.FieldDescription)
            AddMissingDeveloperDataId(new FieldDescriptionMesg(mesg));

        if (mesg.Num == MesgNum.DeveloperDataId)
            lookup_.Add(new DeveloperDataIdMesg(mesg));
        else if (mesg.Num == MesgNum.FieldDescription)
        {
            var description = lookup_.Add(new FieldDescriptionMesg(mesg));
            if (description is not null)
                listener_.AcceptDeveloperFieldDescription(description);
        }

        listener_.AcceptMessage(mesg);
    }

    /// <summary>
    /// Supplies the developer data ID that a field description names when the file has
    /// not defined it, ahead of the description itself, so that the developer fields
    /// it describes keep their description.
    /// </summary>
    private void AddMissingDeveloperDataId(FieldDescriptionMesg description)
    {
        var mesg = MissingDeveloperDataIdRecovery.Create(description, lookup_);
        if (mesg is null)
            return;

        listener_.AcceptRecovery(new DeveloperDataIdAdded());

        Log.Warn($"Adding the missing developer data ID for developer data index {mesg.GetDeveloperDataIndex()}");

        // The supplied message is given its own definition and then announced, so a listener
        // writing messages out has a definition for it.
        var definition = new MesgDefinition(mesg);
        listener_.AcceptDefinition(definition);
        lookup_.Add(mesg);
        listener_.AcceptMessage(mesg);

        // Announce again the definition in force for that local message number, so that
        // the messages after it are taken against it.
        var previous = definitions_[definition.LocalMesgNum];
        // When no definition is in force for that local number, none is announced again.
        if (previous is not null)
            listener_.AcceptDefinition(previous);
    }
}
