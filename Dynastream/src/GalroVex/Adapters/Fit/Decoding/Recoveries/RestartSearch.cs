/*
 * Returns the first position below limit whose byte matches the restart header or that looks like
 * a definition start, or limit if none does. Near the end of the span, fewer than 5 bytes are
 * checked.
 */
using System;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class RestartSearch {

    private const int DefinitionStartSize = 5;

    public static int Find(ReadOnlySpan<byte> bytes, int from, int limit, RestartPoint? restart) {
        for (var pos = from; pos < limit; pos++) {
            var length = Math.Min(pos + DefinitionStartSize, bytes.Length) - pos;
            var definitionStart = bytes.Slice(pos, length);
            if ((restart?.Matches(bytes[pos]) == true) || DefinitionReader.LooksLikeDefinition(definitionStart)) {
                return pos;
            }
        }
        return limit;
    }
}
