namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    /// <summary>
    /// Names of the MyUml meta objects, passed where a factory call takes a proposed owner
    /// before the real owner is set.
    /// </summary>
    internal static class MyMetaObjects
    {
        public const string MyGraphNode = "MyGraphNode";
    }
}
