// The program's interfaces that the SDK copy's LapMesg and SessionMesg implement. They are declared
// here, in the program's namespace, because 004 (which uses them) references this assembly, not the
// reverse.
using Dynastream.Fit;

namespace GalroVex.Data.Fit
{
    public interface IDurationOfTime
    {
        Dynastream.Fit.DateTime? GetStartTime();
        void SetStartTime(Dynastream.Fit.DateTime? value);
        Dynastream.Fit.DateTime? GetTimestamp();
        void SetTimestamp(Dynastream.Fit.DateTime? value);
    }

    public interface ISummaryMesg : IDurationOfTime
    {
        float? GetTotalElapsedTime();
        void SetTotalElapsedTime(float? value);
        float? GetTotalTimerTime();
        void SetTotalTimerTime(float? value);
        Sport? GetSport();
        void SetSport(Sport? value);
        void SetSubSport(SubSport? value);
    }
}
