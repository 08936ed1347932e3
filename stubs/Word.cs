// Stand-in for Word's interop assembly, with the members the page calls: SaveAs converts through LibreOffice.
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatFilteredHTML }

    public class Application
    {
        public Documents Documents = new Documents();

        /// <summary>
        /// Empty in this stub, unlike Word, where Quit closes the application.
        /// </summary>
        public void Quit(ref object save, ref object format, ref object route) { }
    }

    public class Documents
    {
        public Document Open(ref object file, ref object a2, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8,
            ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            return new Document { Source = (string)file };
        }
    }

    public class Document
    {
        internal string Source;

        /// <summary>
        /// Ignores format and every other option, unlike Word, which saves in the requested format.
        /// </summary>
        public void SaveAs(ref object target, ref object format, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8,
            ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Process.Start(new ProcessStartInfo("soffice", "--headless --convert-to html --outdir \"" + dir + "\" \"" + Source + "\"") { UseShellExecute = false }).WaitForExit();
            File.Copy(Path.Combine(dir, Path.GetFileNameWithoutExtension(Source) + ".html"), (string)target, true);
            Directory.Delete(dir, true);
        }
    }
}
