namespace GalroVex.Model;
/// <summary>
/// The default value is Dark, the first member.
/// </summary>
public enum MapStyle
{
    Dark,
    Satellite,
    Street
}
