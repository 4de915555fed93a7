namespace A
{
    class A
    {
    }
}
