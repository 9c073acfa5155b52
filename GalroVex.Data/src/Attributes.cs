using System;

namespace GalroVex.Data
{
    /// <summary>Sport families in the FIT profile.</summary>
    public enum SportFamily
    {
        /// <summary>
        /// Zero is the default, so an unset or unrecognised sport reads as Unknown.
        /// </summary>
        Unknown = 0,
        Run, Swim, Walk, Ride, Other ,
    };

    /// <summary>
    /// Fields-filter for the summary query.
    /// </summary>
    [Flags]
    public enum SummaryFields
    {
        /// <summary>
        /// Each field is one bit, so filters combine with bitwise OR; None requests nothing.
        /// </summary>
        None = 0,
        Sport = (1 << 0) , //Sport
        Distance = (1 << 1), //DistanceMetres
        Duration = (1 << 2), //DurationTotal
        SubSport = (1 << 3), //Attributes
    }
}
