/*
 * Abstracts getting a free TCP port number, returned as an integer.
 */
namespace GalroVex.Model.Abstractions;
public interface ITcpService
{
    int GetRandomUnusedPort();
}
