namespace Messaging.CommonModel
{
    /// <summary>
    /// The EA connector kinds a trace link can be mapped from. None is the empty choice: no link mapping is made.
    /// </summary>
    public static class TraceType
    {
        public const string None = "";
        public const string Call = "Call";
        public const string Extend = "Extend";
        public const string Generalization = "Generalization";
        public const string ControlFlow = "ControlFlow";
        public const string Include = "Include";
        public const string Modify = "Modify";
        public const string Refine = "Refine";
        public const string Association = "Association";
        public const string Realisation = "Realisation";
        public const string Trace = "Trace";
    }
}
