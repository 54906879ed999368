/*
 * Uses Word through COM interop to write a document to the path given as the first argument. With
 * a second argument, Word opens that file; without one, it creates a blank document. In both cases
 * the result is saved in Word's default format, Word stays open for 20 seconds, and then it quits
 * without saving again. Any exception is shown in a message box instead of crashing the console
 * process.
 */
using System;
using System.Text;

// Include(s) for External Packages
using Word = Microsoft.Office.Interop.Word;
using Windows = System.Windows.Forms;

namespace PelriRen
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The first argument is required: with no arguments, args[0] throws
                // IndexOutOfRangeException, which the catch reports. Values are typed as object
                // because the interop methods take every parameter by ref.
                object FileName = args[0];
                object pathToDocumentToLoad = null;
                // Only the first two arguments are read; any further ones are ignored.
                if (args.Length > 1)
                {
                    pathToDocumentToLoad = args[1];
                }

                // This is the FileFormat for SaveAs2, so the output is written in Word's default
                // document format whatever the source file's format was.
                object Docx = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocumentDefault;
                object LockComments = (bool)false;
                object AddToRecentFiles = true;
                object WritePassword = "";
                object ReadOnlyRecommended = false;
                object EmbedTrueTypeFonts = false;
                object SaveNativePictureFormat = false;
                object SaveFormsData = false;
                object SaveAsAOCELetter = false;
                object Encoding = System.Reflection.Missing.Value;
                object InsertLineBreaks = false;
                object AllowSubstitutions = false;
                object LineEndings = System.Reflection.Missing.Value;
                object AddBiDiMarks = false;
                object CompatibilityMode = System.Reflection.Missing.Value;
                // Passing Missing.Value for an optional COM parameter leaves Word's own default in
                // place, as Encoding, LineEndings and CompatibilityMode do above.
                object missing = System.Reflection.Missing.Value;
                object True = true;
                object False = false;
                object OriginalFormat = Microsoft.Office.Interop.Word.WdOriginalFormat.wdOriginalDocumentFormat;
                object RouteDocument = true;
                object SaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

                Word.Application wordApplication = new Word.Application();
                wordApplication.Visible = true;

                Word.Document wordDocument;
                // In Open, False fills the ReadOnly position so the file opens editable, and
                // RouteDocument's true fills the Visible position.
                if (pathToDocumentToLoad == (object)(null))
                {
                    // All four optional parameters are omitted, so Word creates a blank document
                    // from its default template.
                    wordDocument = wordApplication.Documents.Add(ref missing, ref missing, ref missing, ref missing);
                    wordDocument.SaveAs2(ref FileName, ref Docx, ref LockComments, ref missing, ref AddToRecentFiles,
                                               ref WritePassword, ref ReadOnlyRecommended, ref EmbedTrueTypeFonts, ref SaveNativePictureFormat,
                                               ref SaveFormsData, ref SaveAsAOCELetter, ref Encoding, ref InsertLineBreaks,
                                               ref AllowSubstitutions, ref LineEndings, ref AddBiDiMarks, ref CompatibilityMode);

                }
                else
                {
                    //open file and save as doc
                    wordDocument = wordApplication.Documents.Open(ref pathToDocumentToLoad, ref missing, ref False, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref RouteDocument, ref missing, ref missing, ref missing, ref missing);
                    // Both branches save with the same argument list, so a change to one SaveAs2
                    // call must be made to the other as well to keep both outputs alike.
                    wordDocument.SaveAs2(ref FileName, ref Docx, ref LockComments, ref missing, ref AddToRecentFiles,
                                       ref WritePassword, ref ReadOnlyRecommended, ref EmbedTrueTypeFonts, ref SaveNativePictureFormat,
                                       ref SaveFormsData, ref SaveAsAOCELetter, ref Encoding, ref InsertLineBreaks,
                                       ref AllowSubstitutions, ref LineEndings, ref AddBiDiMarks, ref CompatibilityMode);

                }

                // 20000 ms blocks this thread for 20 seconds while the visible Word window stays
                // open, before Quit is called.
                System.Threading.Thread.Sleep(20000);
                // Quit is passed wdDoNotSaveChanges, so nothing done during the pause is written
                // back; the file on disk is whatever SaveAs2 produced.
                wordApplication.Quit(ref SaveChanges, ref OriginalFormat, ref RouteDocument);

            }
            catch (Exception ex)
            {
                // The message is "ERROR" joined directly to the exception text, with no separator.
                // Main then returns normally.
                Windows.MessageBox.Show("ERROR" + ex.Message);
            }
        }
    }
}
