/*
 * Builds a DeveloperDataIdMesg holding only the description's developer data index when the lookup
 * lacks it; null when the index is unset or known.
 */
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class MissingDeveloperDataIdRecovery {

    public static DeveloperDataIdMesg? Create(FieldDescriptionMesg description, DeveloperDataLookup lookup) {
        if (description.GetDeveloperDataIndex() is not { } index || lookup.HasDeveloperDataId(index)) {
            return null;
        }

        var message = new DeveloperDataIdMesg();
        message.SetDeveloperDataIndex(index);
        return message;
    }
}
