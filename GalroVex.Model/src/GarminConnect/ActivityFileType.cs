/*
 * Five activity file formats: GPX, CSV, FIT, KML and TCX.
 */
namespace GalroVex.Model.GarminConnect;
public enum ActivityFileType
{
    Gpx,
    Csv,
    Fit,
    Kml,
    Tcx
}
