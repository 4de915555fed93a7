/*
 * Declares an empty internal class with no members, so it holds no state or behavior.
 */
namespace A
{
    class A
    {
    }
}
