// Stand-ins for the Reprise RLM platform bindings (the licence server's client library, not available here).
// Each one is the refusing stand-in of RefusingLicenseServer.cs.
namespace Reprise.X86
{
    public class RLMWinX86 : RefusingLicenseServer { }
}

namespace Reprise.X64
{
    public class RLMWinX64 : RefusingLicenseServer { }

    public class RLMLinuxX64 : RefusingLicenseServer { }
}
