/*
 * Decodes a byte array that may hold several FIT files back to back. Position is the cursor and
 * file_ is the file being read. Read parses a header when no file is open, then lets FileDecoder
 * decode messages until the count runs out or the data end is reached. FileDecoder calls back
 * through the IDecodeListener methods, which raise the public events or collect recoveries. At a
 * file's end, FitFileRead fires, a header-declared end is CRC-checked and Position moves past the
 * CRC, so the next Read starts the following file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Decoding.Recoveries;
using GalroVex.Adapters.Fit.Extensions;
using GalroVex.Model;
using static GalroVex.Adapters.Fit.Extensions.DecodeResult;

using MemoryStream = System.IO.MemoryStream;

namespace GalroVex.Adapters.Fit.Decoding;

public class FitDecoder(byte[] bytes) : IDecodeListener {

    /// <summary>
    /// Number of CRC bytes after a file's data; they are included in the CRC check and skipped once
    /// the file ends.
    /// </summary>
    internal const int CrcSize = 2;

    private byte[] bytes_ = bytes;
    private readonly List<Recovery> recoveries_ = [];
    private FileDecoder? file_;

    public int Position { get; private set; }
    public bool IsAtEnd => Position >= bytes_.Length;

    public IReadOnlyList<Recovery> Recoveries => recoveries_;

    public event MesgEventHandler? MesgEvent;
    public event MesgDefinitionEventHandler? MesgDefinitionEvent;
    public event EventHandler<DeveloperFieldDescriptionEventArgs>? DeveloperFieldDescriptionEvent;
    public event FitFileReadEventHandler? FitFileRead;

    /// <summary>
    /// Only the header is parsed. A FitException or EndOfStreamException means "not FIT"; any other
    /// exception still propagates.
    /// </summary>
    public static bool IsFIT(byte[] bytes) {
        try {
            return new Header(new MemoryStream(bytes, writable: false))
                .IsValid();
        }
        catch (Exception exception) when (exception is FitException or EndOfStreamException)
            { return false; }
    }

    /// <summary>
    /// Each Read call finishes or abandons at most one file, so this loop reads concatenated files
    /// to the end. Only the last result is returned, and empty input returns OkReadSomeMessages
    /// without reading.
    /// </summary>
    public DecodeResult ReadAll() {
        var result = OkReadSomeMessages;
        while (!IsAtEnd) {
            result = Read(int.MaxValue);
        }
        return result;
    }

    /// <summary>
    /// A negative count reads without limit. An open file_ resumes where the last call stopped;
    /// otherwise a header is parsed at Position first.
    /// </summary>
    public DecodeResult Read(int messageCount) {
        if (messageCount < 0) {
            messageCount = int.MaxValue;
        }

        if (file_ != null) {
            return Read(file_, messageCount);
        }

        switch (StartFile()) {
            case FileStart.Started started:
                file_ = started.File;
                return Read(file_, messageCount);
            case FileStart.Failed failed:
                return failed.Result;
            default:
                // This switch branch should not happen unless FileStart gains new derivatives, but
                // mark it unreachable anyway for safety.
                throw new UnreachableException();
        }
    }

    private DecodeResult Read(FileDecoder file, int messageCount) {
        // The counter is a long, so it cannot overflow at int.MaxValue. The loop keeps running
        // past the count once Position reaches the data end, so the end-of-data branch still runs.
        for (var i = 0L; i < messageCount || Position >= file.DataEnd.Position; i++) {
            if (Position >= file.DataEnd.Position) {
                // Reading stops unless the end came from the header size and the bytes after the
                // CRC slot are not another file header.
                if (file.DataEnd is not DataEnd.Declared declared || !DataSizeTooSmallCheck.HasDataAfter(bytes_, declared.Position)) {
                    break;
                }
                // Example: with 100 bytes and a declared end of 50, this records 100 - 2 - 50 = 48
                // extra bytes and moves the end to 98, which keeps two bytes for the CRC.
                recoveries_.Add(new Recovery.DataSizeTooSmall(bytes_.Length - CrcSize - declared.Position));
                Log.Warn($"The header data size {declared.Position - file.DataStart} is less than the data. Reading to the end of the stream.");
                file.ExtendDataEnd(bytes_.Length - CrcSize);
                continue;
            }

            switch (file.Decode(bytes_, Position)) {
                case MessageResult.Next next:
                    Position = next.Position;
                    continue;
                case MessageResult.Undecodable:
                    // We're not sure if we just hit the last message in the file or if the file is corrupt.
                    // Skip the undecodable data and keep on trying to find messages until we either give up at
                    // the end of the file or decode a message past the supposed end.
                    Position = file.SkipCorruptData(
                        bytes_,
                        Position + 1,
                        (int) Math.Min(file.DataEnd.Position, bytes_.Length)
                    );
                    if (!IsAtEnd || Position >= file.DataEnd.Position) {
                        // We found something to decode, so let's get going again!
                        continue;
                    }
                    return EndInsideMessage();
                default:
                    return EndInsideMessage();
            }
        }

        // The count ran out before the data end, so file_ stays set and the next Read resumes this
        // file.
        if (Position < file.DataEnd.Position) {
            return OkReadSomeMessages;
        }
        // file_ is cleared before FitFileRead fires, so the next Read parses a new header.
        file_ = null;
        FitFileRead?.Invoke();

        // Only a header-declared end is followed by a CRC. Other ends return without a check and
        // without moving Position.
        if (file.DataEnd is not DataEnd.Declared) {
            return OkEndOfFile;
        }

        var crcValid = IsCrcValid(file);
        if (!crcValid) {
            recoveries_.Add(new Recovery.CrcMismatch());
        }
        // Position skips the CRC even when it mismatches, so ReadAll goes on to any following
        // file.
        Position = (int)(file.DataEnd.Position + CrcSize);
        return crcValid ? OkEndOfFile : ErrCrc;
    }

    private FileStart StartFile() {
        var start = Position;
        var memoryStream = new MemoryStream(bytes_, writable: false) { Position = start };
        Header header;
        try {
            header = new Header(memoryStream);
        }
        catch (EndOfStreamException exception) {
            Log.Error(exception.Message);
            Position = bytes_.Length;
            return new FileStart.Failed(ErrEndOfStream);
        }
        catch (FitException exception) {
            Log.Error(exception.Message);
            // Position moves to where header parsing stopped, and the next Read retries from
            // there.
            Position = (int)memoryStream.Position;
            return new FileStart.Failed(ErrFitException);
        }
        Position = (int)memoryStream.Position;

        var unsupportedReason = GetUnsupportedReason(header);
        if (unsupportedReason != null) {
            Log.Error(unsupportedReason);
            return new FileStart.Failed(ErrFitException);
        }

        // FileDecoder receives the file start, the first data byte, the header's data size and
        // this decoder as its listener.
        return new FileStart.Started(new FileDecoder(start, Position, header.DataSize, this));
    }

    private string? GetUnsupportedReason(Header header) {
        if (!header.IsValid()) {
            return
                $"FIT decode error: File is not FIT format. Check file header data type. Error at stream position: {Position}";
        }

        // Extract the major Version, which is stored in the upper four bits of the protocol version field.
        var protocolMajorVersion = (header.ProtocolVersion & 0xF0) >> 4;
        // Example: 0x21 gives (0x21 & 0xF0) >> 4 = 2, which is accepted only when the SDK major
        // version is at least 2. Position is already past the header when this rejects it.
        return protocolMajorVersion <= Dynastream.Fit.Fit.ProtocolMajorVersion
            ? null
            : $"FIT decode error: Protocol Version {protocolMajorVersion}.X not supported by SDK Protocol Ver{Dynastream.Fit.Fit.ProtocolMajorVersion}.{Dynastream.Fit.Fit.ProtocolMinorVersion}";
    }

    /// <summary>
    /// Records where decoding stopped, then moves Position to the end so no further reads touch
    /// these bytes.
    /// </summary>
    private DecodeResult EndInsideMessage() {
        recoveries_.Add(new Recovery.EndedInsideMessage(Position));
        Log.Error($"FIT file ends inside a message at stream position {Position}");
        Position = bytes_.Length;
        return ErrEndOfStream;
    }

    /// <summary>
    /// Covers the bytes from the file start through the stored CRC. If the stream is shorter, the
    /// missing tail stays zero in the new array. A zero result over the data plus its stored CRC
    /// counts as a match.
    /// </summary>
    private bool IsCrcValid(FileDecoder file) {
        var end = file.DataEnd.Position + CrcSize;
        var crcCoveredBytes = new byte[end - file.FileStart];
        bytes_
            .AsSpan(
                file.FileStart,
                (int)(Math.Min(end, bytes_.Length) - file.FileStart)
            )
            .CopyTo(crcCoveredBytes);
        return CRC.Calc16(crcCoveredBytes, crcCoveredBytes.Length) == 0;
    }

    void IDecodeListener.AcceptDefinition(MesgDefinition definition) =>
        MesgDefinitionEvent?.Invoke(this, new MesgDefinitionEventArgs(definition));

    void IDecodeListener.AcceptMessage(Mesg mesg) =>
        MesgEvent?.Invoke(this, new MesgEventArgs { mesg = mesg }); // Sigh. SetMesg is internal.

    /// <summary>
    /// Recoveries reported by FileDecoder join this decoder's list, which is exposed through
    /// Recoveries.
    /// </summary>
    void IDecodeListener.AcceptRecovery(Recovery recovery) =>
        recoveries_.Add(recovery);

    void IDecodeListener.AcceptDeveloperFieldDescription(DeveloperFieldDescription description) =>
        DeveloperFieldDescriptionEvent?.Invoke(this, new DeveloperFieldDescriptionEventArgs(description));
}
