// A plain stand-in for the word processor's interop assembly: a document is a list of paragraphs,
// read from and written to .docx files through DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Xml = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Open reads a .docx body's paragraph texts, or any other file's lines, as paragraphs, and
    /// SaveAs2 writes them back; of all the ref arguments only FileName is read.
    /// </summary>
    public enum WdSaveFormat { wdFormatDocumentDefault = 16 }
    public enum WdOriginalFormat { wdOriginalDocumentFormat = 1 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }

    public class Application
    {
        public bool Visible { get; set; }
        public Documents Documents { get; } = new Documents();

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Documents
    {
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return new Document(new List<string>());
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = (string)FileName;
            if (!path.EndsWith(".docx", System.StringComparison.OrdinalIgnoreCase))
            {
                return new Document(File.ReadAllLines(path).ToList());
            }
            using (WordprocessingDocument package = WordprocessingDocument.Open(path, false))
            {
                return new Document(package.MainDocumentPart.Document.Body.Elements<Xml.Paragraph>().Select(p => p.InnerText).ToList());
            }
        }
    }

    public class Document
    {
        private readonly List<string> paragraphs;

        public Document(List<string> paragraphs)
        {
            this.paragraphs = paragraphs;
        }

        public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEndings, ref object AddBiDiMarks,
            ref object CompatibilityMode)
        {
            // Unlike Word, which saves in the format FileFormat names, this stub always writes a
            // .docx package.
            using (WordprocessingDocument package = WordprocessingDocument.Create((string)FileName, WordprocessingDocumentType.Document))
            {
                package.AddMainDocumentPart().Document = new Xml.Document(new Xml.Body(
                    paragraphs.Select(line => new Xml.Paragraph(new Xml.Run(new Xml.Text(line))))));
            }
        }
    }
}
