/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace veltelix
{
    public delegate void CallBack();
}
