/*
 * Two-value setting naming whether an asynchronous context is Captured or Any.
 */
namespace GalroVex.Model.Extensions;
public enum AsyncContext
{
    Captured,
    Any
}
