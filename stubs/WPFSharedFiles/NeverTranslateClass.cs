// Stand-in for the shared marker of text that is not to be translated.
namespace NeverTranslateNS
{
    public static class NeverTranslateClass
    {
        /// <summary>
        /// Marks the text as not to be translated and returns it unchanged.
        /// </summary>
        public static string NeverTranslate(string text)
        {
            return text;
        }
    }
}
