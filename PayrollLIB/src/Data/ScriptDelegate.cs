/*
 * Signature for callbacks that take one ScriptEntry and return nothing.
 */
namespace Prirorio.Sdk.Data
{
    internal delegate void ScriptDelegate(ScriptEntry script);
}
