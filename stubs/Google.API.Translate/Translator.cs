// Stand-in for the GoogleTranslateAPI library (Google.API.Translate), which is not served here, and
// for Google's translation service, which can't be reached: it marks the text with the target language.
namespace Google.API.Translate
{
    public enum Language
    {
        English,
        French,
        Japanese
    }

    public static class Translator
    {
        public static string Translate(string text, Language from, Language to)
        {
            // No translation or network call is made here, unlike the library, which asks Google's
            // service.
            return "[" + to + "] " + text;
        }
    }
}
