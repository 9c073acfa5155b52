/*
 * A closed success-or-failure union: the private constructor lets only the nested Ok and Error
 * records derive from it, and the implicit conversions let a method return a plain T or TError.
 * Callers read it through Match, which runs exactly one delegate, or through TryGetValue.
 */
namespace GalroVex.Model;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

public abstract record Result<T, TError>
{
    private Result()
    {
    }

    public static implicit operator Result<T, TError>(T value) => new Ok(value);

    public static implicit operator Result<T, TError>(TError error) => new Error(error);

    public TOut Match<TOut>(Func<T, TOut> ok, Func<TError, TOut> error) =>
        this switch
        {
            Ok(var v) => ok(v),
            Error(var v) => error(v),
            _ => throw new UnreachableException(),
        };

    public bool TryGetValue([MaybeNullWhen(false)] out T value, [MaybeNullWhen(true)] out TError error)
    {
        (value, error) = this switch
        {
            Ok(var v) => (v, default(TError)),
            Error(var v) => (default(T), v),
            _ => throw new UnreachableException(),
        };
        // Only the out parameter matching the case is set; the other is left at its default.
        return this is Ok;
    }

    public sealed record Ok(T Value) : Result<T, TError>;

    public sealed record Error(TError Value) : Result<T, TError>;
}
