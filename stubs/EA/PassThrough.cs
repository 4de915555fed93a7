// Stand-ins for Enterprise Architect's EventProperties, SchemaComposer and SchemaProfile (the host program,
// not available here). The add-in framework only passes them on from the host to its handlers.
namespace EA
{
    public class EventProperties { }

    public class SchemaComposer { }

    public class SchemaProfile { }
}
