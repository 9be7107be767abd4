// Stand-in: the program's own table of hidden strings is not part of this source. This class
// decodes nothing; it returns a placeholder built from the number, so every text, name, format
// and fixed value read through it is "[n]".
namespace StringResolver
{
    internal static class Resources2
    {
        public static string aaw2ypuPXs(int id)
        {
            return "[" + id + "]";
        }
    }
}
