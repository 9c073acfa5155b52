/*
 * Thumbnail kinds; None comes last, so the default value is GpsTrack.
 */
namespace GalroVex.Data.Thumbnails;

public enum ThumbnailType { GpsTrack, HeartRate, LapTimes, PaceSpeed, None }
