// Stand-in for the suit's hidden string table, which is not part of this source. It decodes
// nothing: Get gives back an empty string for every id. It is compiled into 005.
namespace ResourceStrings
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return string.Empty;
        }
    }
}
