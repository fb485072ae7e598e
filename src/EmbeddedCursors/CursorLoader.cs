/*
 * Loads cursors from resources embedded in the executing assembly by matching the end of the name,
 * and keeps the hand cursor in a static field after its first load.
 */
namespace EmbeddedCursors
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    internal class CursorLoader
    {
        private static Cursor handCursor;

        private static Cursor LoadCursor(string name)
        {
            return new Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream(FindResourceName(name)));
        }

        private static string FindResourceName(string name)
        {
            foreach (string str in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // Returns the first manifest name ending in the given text, so several resources
                // with that ending resolve to whichever is listed first.
                if (str.EndsWith(name))
                {
                    return str;
                }
            }
            throw new ArgumentException("Cannot find cursor " + name);
        }

        public static Cursor HandCursor()
        {
            // Nothing is cached if the lookup throws, so a later call tries again.
            if (handCursor == null)
            {
                handCursor = LoadCursor("hand.cur");
            }
            return handCursor;
        }
    }
}
