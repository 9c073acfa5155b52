/*
 * Sealed AutomationReply variant that hands its Output string to the base.
 */
using GalroVex.Model;

namespace GalroVex.Data.Automation;

public sealed record class Unchanged(string Output) : AutomationReply(Output);
