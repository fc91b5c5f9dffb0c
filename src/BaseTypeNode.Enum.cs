namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Value types that a node property can hold.
    /// </summary>
    public enum PropertyContent
    {
        /// <summary>
        /// Property type tags. Each array kind follows its scalar kind.
        /// </summary>
        K_BOOL,
        K_BOOLARRAY,
        K_I64,
        K_I64ARRAY,
        K_I32,
        K_I32ARRAY,
        K_I16,
        K_I16ARRAY,
        K_U64,
        K_U64ARRAY,
        K_U32,
        K_U32ARRAY,
        K_U16,
        K_U16ARRAY,
        K_DOUBLE,
        K_DOUBLEARRAY,
        /// <summary>
        /// K_STRING comes from the type-tag getters when a property is absent, not this. Those
        /// getters fall back to K_BOOL.
        /// </summary>
        K_STRING,
        K_STRINGARRAY,
        K_DEPENDENTFILE,
        K_DEPENDENTFILEARRAY,
        K_VARIANT,
        K_DEPENDENTNODE,
        K_DEPENDENTNODEARRAY,
        K_DATASOURCENODE,
        K_DATASOURCENODEARRAY,
        K_DICTIONARY,
        K_DICTIONARYARRAY,
        K_BINARYSTRING
    };
}
