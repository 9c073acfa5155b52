namespace GalroVex.Model.Bus;
/// <summary>
/// Marks a value that can travel on the <see cref="IBus"/>.
/// </summary>
public interface IEvent;
