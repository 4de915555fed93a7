// Stand-in for Enterprise Architect's ObjectType enumeration (the host program, not available here).
namespace EA
{
    public enum ObjectType
    {
        otNone = 0,
        otElement = 1,
        otPackage = 2
    }
}
