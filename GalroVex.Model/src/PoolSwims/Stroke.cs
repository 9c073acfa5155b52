namespace GalroVex.Model.PoolSwims;
/// <summary>
/// Drill and Mixed sit beside the four strokes, and the default value is Freestyle.
/// </summary>
public enum Stroke
{
    Freestyle,
    Backstroke,
    Breaststroke,
    Butterfly,
    Drill,
    Mixed
}
