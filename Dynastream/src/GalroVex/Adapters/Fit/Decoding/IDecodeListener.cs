using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// Receives what a FileDecoder finds, in stream order: definitions, messages, developer field
/// descriptions and recoveries.
/// </summary>
internal interface IDecodeListener
{
    void AcceptDefinition(MesgDefinition definition);
    void AcceptMessage(Mesg mesg);
    void AcceptRecovery(Recovery recovery);
    void AcceptDeveloperFieldDescription(DeveloperFieldDescription description);
}
