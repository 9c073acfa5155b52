/*
 * Three verdicts for a record: rejected, accepted, or a restart candidate.
 */
namespace GalroVex.Model.Workouts;
public enum RecordCorruptionStatus
{
    Rejected,
    Accepted,
    RestartCandidate
}
