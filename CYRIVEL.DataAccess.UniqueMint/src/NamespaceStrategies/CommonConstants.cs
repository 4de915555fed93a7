namespace CYRIVEL.DataAccess.UniqueMint.NamespaceStrategies
{
    /// <summary>
    /// The tagged value that marks the root of a namespace (NamespaceRootStrategy).
    /// </summary>
    internal static class CommonConstants
    {
        public const string PROFILES_EXTENSION_UML2_STD = "UML2 Standard Extensions";
        public const string STCL_LPU_IMAGE = "LPU Image";
        public const string STCL_LPU_IMAGE_INSTANCE_ETALON_LPU = "Etalon LPU";
    }
}
