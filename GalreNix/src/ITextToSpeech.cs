/*
 * Speaks a text string aloud, optionally given the calling page.
 */
namespace GalreNix
{
    public interface ITextToSpeech
    {
        void speak(string text, IndigoContentPage page = null);
    }
}
