/*
 * Pairs an open file with a read-only list of recoveries.
 */
using System.Collections.Generic;
using GalroVex.Model;

namespace GalroVex.Data;

public sealed record SavedRecoveries(OpenFile File, IReadOnlyList<Recovery> Recoveries);
