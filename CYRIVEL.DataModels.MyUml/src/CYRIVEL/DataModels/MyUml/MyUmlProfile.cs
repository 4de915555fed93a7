namespace CYRIVEL.DataModels.MyUml
{
    /// <summary>
    /// Names of the MyUml profile.
    /// </summary>
    public static class MyUmlProfile
    {
        /// <summary>
        /// The separator of qualified names that UML prefers to the "." of code namespaces.
        /// </summary>
        public const string PreferredAlternativeName = "::";
    }
}
