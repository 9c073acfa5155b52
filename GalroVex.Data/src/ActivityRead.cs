using System.Collections.Generic;
using GalroVex.Data.Fit;
using GalroVex.Model;

namespace GalroVex.Data;

/// <summary>A successful file decode — the decoded container, the file's format, and the
/// recoveries made while reading it.</summary>
public sealed record ActivityRead(FitFile Fit, FileFormat Format, IReadOnlyList<Recovery> Recoveries)
{
}

/// <summary>Why a file could not be read as an Activity.</summary>
public abstract record ReadFailure
{
    /// <summary>The sentence describing the failure.</summary>
    public abstract string Message { get; }

    /// <summary>
    /// The private constructor keeps the nested records the only kinds of failure, so a switch over
    /// them covers every case.
    /// </summary>
    private ReadFailure()
    {
    }

    /// <summary>The file is not in any recognized format.</summary>
    public sealed record Unknown : ReadFailure
    {
        /// <summary>
        /// Fixed wording for a file that matched no recognised format; it carries no format because
        /// none was detected.
        /// </summary>
        public override string Message => "The file is not a FIT, TCX or GPX file.";
    }

    /// <summary>The file's contents could not be decoded; <see cref="Reason"/> is the
    /// decoder's own wording.</summary>
    public sealed record Unreadable(FileFormat Format, string Reason) : ReadFailure
    {
        /// <summary>
        /// Passes the decoder's text through unchanged, so the message is only as clear as that
        /// text.
        /// </summary>
        public override string Message => Reason;
    }

    /// <summary>The file was decoded, but none of its points carries a timestamp.</summary>
    public sealed record NoTimestamps(FileFormat Format, Tracks.Track Track) : ReadFailure
    {
        /// <summary>
        /// Keeps the decoded Track, so the points remain available even though the file is
        /// rejected.
        /// </summary>
        public override string Message => "The file's points have no timestamps.";
    }
}
