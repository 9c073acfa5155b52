/*
 * Overwrites sport and sub sport with one chosen pair on every sport, session and lap message, so
 * all three agree afterwards, and returns the same file edited in place. Records and other
 * messages are not touched.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public class SetSportEdit : IGalroVex
    {
        private FitFile Fit { get; }

        private Sport Sport { get; }

        private SubSport SubSport { get; }

        public SetSportEdit(FitFile fit, Sport sport, SubSport subSport)
            => (Fit, Sport, SubSport) = (fit, sport, subSport);

        public FitFile Apply()
        {
            foreach (SportMesg sport in Fit.Get<SportMesg>())
            {
                sport.SetSport(Sport);
                sport.SetSubSport(SubSport);
            }

            foreach (SessionMesg session in Fit.Sessions)
            {
                session.SetSport(Sport);
                session.SetSubSport(SubSport);
            }

            foreach (LapMesg lap in Fit.Laps)
            {
                lap.SetSport(Sport);
                lap.SetSubSport(SubSport);
            }

            return Fit;
        }
    }
}
