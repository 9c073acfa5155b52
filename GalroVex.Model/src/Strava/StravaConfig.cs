/*
 * Holds the Strava username and password as plain mutable string properties.
 */
namespace GalroVex.Model.Strava
{
    public class StravaConfig
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
