namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Builds the ids under which a node watches another. An internal id is the prefix followed by
    /// the name of the watching node's property; an external id never starts with the prefix.
    /// </summary>
    internal static class PrefixUtils
    {
        internal const char K_INTERNAL_PREFIX = '#';

        private const char K_EXTERNAL_PREFIX = '$';

        internal static string BuildInternalDependentID(string id)
        {
            return K_INTERNAL_PREFIX + id;
        }

        internal static string BuildExternalID(string id)
        {
            return K_EXTERNAL_PREFIX + id;
        }
    }
}
