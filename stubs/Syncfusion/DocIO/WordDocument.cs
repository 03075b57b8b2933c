// Stand-in for Syncfusion.DocIO.DLS (WordDocument, MailMerge) as used by 001_NorviDor; the .docx work is done with DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    /// <summary>A .docx opened in memory; the template file itself is never written.</summary>
    public class WordDocument
    {
        private MemoryStream stream;

        internal WordprocessingDocument Package { get; private set; }

        public MailMerge MailMerge { get; private set; }

        /// <summary>
        /// Only a .docx (Open XML) package can be read, whereas Syncfusion's Open also detects and
        /// reads other Word formats such as .doc and .rtf.
        /// </summary>
        public void Open(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            Package = WordprocessingDocument.Open(stream, true);
            MailMerge = new MailMerge(this);
        }

        /// <summary>Merge fields are filled by MailMerge itself; the other fields keep their stored results.</summary>
        public void UpdateDocumentFields()
        {
        }

        public void Close()
        {
            if (Package != null) Package.Dispose();
            if (stream != null) stream.Dispose();
            Package = null;
            stream = null;
        }

        /// <summary>The roots whose merge fields are filled: body, headers and footers.</summary>
        internal IEnumerable<OpenXmlElement> Roots()
        {
            MainDocumentPart main = Package.MainDocumentPart;
            yield return main.Document.Body;
            foreach (HeaderPart h in main.HeaderParts) yield return h.Header;
            foreach (FooterPart f in main.FooterParts) yield return f.Footer;
        }
    }

    /// <summary>
    /// Fills MERGEFIELD fields (simple or complex). A group is the part of the document between the
    /// fields TableStart:Name and TableEnd:Name: the table rows holding them, or else the paragraphs
    /// from the one to the other; it is repeated once per row of the DataTable named Name.
    /// </summary>
    public class MailMerge
    {
        private readonly WordDocument document;

        internal MailMerge(WordDocument document) { this.document = document; }

        public void Execute(string[] fieldNames, string[] fieldValues)
        {
            foreach (OpenXmlElement root in document.Roots())
            {
                foreach (MergeField field in MergeField.FindAll(root))
                {
                    int i = Array.FindIndex(fieldNames, n => string.Equals(n, field.Name, StringComparison.OrdinalIgnoreCase));
                    if (i >= 0) field.Replace(fieldValues[i]);
                }
            }
        }

        public void ExecuteGroup(DataTable table)
        {
            foreach (OpenXmlElement root in document.Roots())
            {
                List<MergeField> fields = MergeField.FindAll(root);
                MergeField start = fields.FirstOrDefault(f => string.Equals(f.Name, "TableStart:" + table.TableName, StringComparison.OrdinalIgnoreCase));
                MergeField end = fields.FirstOrDefault(f => string.Equals(f.Name, "TableEnd:" + table.TableName, StringComparison.OrdinalIgnoreCase));
                if (start == null || end == null) continue;

                List<OpenXmlElement> block = Block(start.First, end.First);
                foreach (DataRow row in table.Rows)
                {
                    foreach (OpenXmlElement element in block)
                    {
                        OpenXmlElement copy = element.CloneNode(true);
                        block[0].InsertBeforeSelf(copy);
                        foreach (MergeField field in MergeField.FindAll(copy))
                        {
                            if (field.Name.StartsWith("TableStart:", StringComparison.OrdinalIgnoreCase) || field.Name.StartsWith("TableEnd:", StringComparison.OrdinalIgnoreCase))
                                field.Remove();
                            else if (table.Columns.Contains(field.Name))
                                field.Replace(Convert.ToString(row[field.Name]));
                        }
                    }
                }
                foreach (OpenXmlElement element in block) element.Remove();
            }
        }

        /// <summary>The sibling elements from the one holding the start field to the one holding the end field.</summary>
        private static List<OpenXmlElement> Block(OpenXmlElement startField, OpenXmlElement endField)
        {
            OpenXmlElement first = startField.Ancestors<Paragraph>().First();
            OpenXmlElement last = endField.Ancestors<Paragraph>().First();
            TableRow startRow = first.Ancestors<TableRow>().FirstOrDefault();
            TableRow endRow = last.Ancestors<TableRow>().FirstOrDefault();
            if (startRow != null && endRow != null && startRow.Parent == endRow.Parent)
            {
                first = startRow;
                last = endRow;
            }
            while (first != last && !last.Ancestors().Contains(first.Parent)) first = first.Parent;
            while (last.Parent != first.Parent) last = last.Parent;

            List<OpenXmlElement> block = new List<OpenXmlElement>();
            for (OpenXmlElement e = first; e != null; e = e.NextSibling())
            {
                block.Add(e);
                if (e == last) break;
            }
            return block;
        }
    }

    /// <summary>One MERGEFIELD: a w:fldSimple, or the runs from a begin to its end field character.</summary>
    internal class MergeField
    {
        public string Name;
        public List<OpenXmlElement> Elements = new List<OpenXmlElement>();
        public RunProperties Format;

        public OpenXmlElement First { get { return Elements[0]; } }

        public static List<MergeField> FindAll(OpenXmlElement root)
        {
            List<MergeField> result = new List<MergeField>();
            foreach (SimpleField simple in root.Descendants<SimpleField>())
            {
                MergeField f = new MergeField { Name = NameOf(simple.Instruction) };
                f.Elements.Add(simple);
                Run r = simple.Descendants<Run>().FirstOrDefault();
                f.Format = r == null ? null : r.RunProperties;
                if (f.Name != null) result.Add(f);
            }

            MergeField current = null;
            string instruction = "";
            bool inResult = false;
            int depth = 0;
            foreach (Run run in root.Descendants<Run>().ToList())
            {
                FieldChar fc = run.GetFirstChild<FieldChar>();
                if (current == null)
                {
                    if (fc == null || fc.FieldCharType == null || fc.FieldCharType.Value != FieldCharValues.Begin) continue;
                    current = new MergeField { Format = run.RunProperties };
                    instruction = "";
                    inResult = false;
                    depth = 1;
                    current.Elements.Add(run);
                    continue;
                }
                current.Elements.Add(run);
                if (fc != null && fc.FieldCharType != null)
                {
                    if (fc.FieldCharType.Value == FieldCharValues.Begin) depth++;
                    else if (fc.FieldCharType.Value == FieldCharValues.Separate && depth == 1) inResult = true;
                    else if (fc.FieldCharType.Value == FieldCharValues.End && --depth == 0)
                    {
                        current.Name = NameOf(instruction);
                        if (current.Name != null) result.Add(current);
                        current = null;
                    }
                    continue;
                }
                if (depth == 1 && !inResult)
                    foreach (FieldCode code in run.Elements<FieldCode>()) instruction += code.Text;
                else if (depth == 1 && inResult && run.RunProperties != null && run.GetFirstChild<Text>() != null)
                    current.Format = run.RunProperties;
            }
            return result;
        }

        /// <summary>The field name of a MERGEFIELD instruction, or null for other fields.</summary>
        private static string NameOf(string instruction)
        {
            string s = (instruction ?? "").Trim();
            if (!s.StartsWith("MERGEFIELD", StringComparison.OrdinalIgnoreCase)) return null;
            s = s.Substring("MERGEFIELD".Length).Trim();
            if (s.StartsWith("\""))
            {
                int close = s.IndexOf('"', 1);
                return close > 0 ? s.Substring(1, close - 1) : s.Substring(1);
            }
            int space = s.IndexOfAny(new[] { ' ', '\\' });
            return space < 0 ? s : s.Substring(0, space);
        }

        public void Replace(string value)
        {
            Run run = new Run();
            if (Format != null) run.Append(Format.CloneNode(true));
            string[] lines = (value ?? "").Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new Break());
                run.Append(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            First.InsertBeforeSelf(run);
            Remove();
        }

        public void Remove()
        {
            foreach (OpenXmlElement e in Elements) e.Remove();
        }
    }
}
