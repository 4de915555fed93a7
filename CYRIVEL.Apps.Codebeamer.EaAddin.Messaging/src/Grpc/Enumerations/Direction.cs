/*
 * Direction of a transfer toward or away from Ea; Undefined is the default.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "IdentifierTypo")]
public enum Direction
{
    Undefined,
    ToEa,
    FromEa
}
