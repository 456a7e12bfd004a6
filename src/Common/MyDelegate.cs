/*
 * Declares two delegates of the same shape that turn one K value into a T result.
 */
namespace Common
{
    public delegate T MyDelegate<T, K>(K value);
    public delegate T myDelegate<T, K>(K value);
}
