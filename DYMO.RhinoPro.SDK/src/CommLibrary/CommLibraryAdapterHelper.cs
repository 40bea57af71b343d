/*
 * Builds a copy of s in which every character the adapter rejects becomes an underscore, so the
 * result has the same length as s.
 */
namespace DYMO.RhinoPro.SDK.CommLibrary
{
    public class CommLibraryAdapterHelper
    {
        public static string RemoveUnsupportedChars(ICommunicationLibraryAdapter adapter, string s)
        {
            string str = "";
            char ch;
            // A null s throws NullReferenceException here.
            foreach (char ch2 in s)
            {
                ch = ch2;
                if (adapter.IsCharacterSupported(ch))
                {
                    str = str + ch;
                }
                else
                {
                    str = str + '_';
                }
            }
            return str;
        }
    }
}
