/*
 * Declares an empty Communication class with no members.
 */
namespace Common
{
    public class Communication
    {
    }
}
