/*
 * Returns a string's last length characters; Substring throws when length exceeds the string.
 */
namespace CrossSectionService
{
    internal static class Extensions
    {
        public static string Right(this string value, int length)
        {
            return value.Substring(value.Length - length);
        }
    }
}
