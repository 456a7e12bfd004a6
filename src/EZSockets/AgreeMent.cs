/*
 * Internal class with only an empty public constructor.
 */
namespace EZSockets
{
    class AgreeMent
    {
        public AgreeMent()
        {
        }
    }
}
