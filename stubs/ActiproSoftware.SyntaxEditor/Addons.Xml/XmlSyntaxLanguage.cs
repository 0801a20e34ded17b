// Stand-in for Actipro SyntaxEditor XML add-on: XmlSyntaxLanguage and XmlSchemaResolver. The document is
// parsed as XML (and validated against the resolver's schemas when it is the document's LanguageData); every
// well-formedness or schema error becomes a SyntaxError of the compilation unit. FormatDocument indents the
// document (two spaces per level), keeping its XML declaration.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace ActiproSoftware.SyntaxEditor.Addons.Xml
{
    public class XmlSchemaResolver
    {
        public XmlSchemaSet Schemas { get; private set; } = new XmlSchemaSet();

        /// <summary>Replaces the loaded schemas with the one in the file.</summary>
        public void LoadSchemaFile(string path)
        {
            var schemas = new XmlSchemaSet();
            Add(schemas, path);
            Schemas = schemas;
        }

        /// <summary>Adds the schema in the file to the loaded ones.</summary>
        public void AddSchemaFile(string path) => Add(Schemas, path);

        private static void Add(XmlSchemaSet schemas, string path)
        {
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                schemas.Add(XmlSchema.Read(reader, null));
            schemas.Compile();
        }
    }

    public class XmlCompilationUnit : ICompilationUnit
    {
        public IList SyntaxErrors { get; } = new ArrayList();
    }

    public class XmlSyntaxLanguage : SyntaxLanguage
    {
        public XmlSyntaxLanguage() : base("XML") { }

        protected internal override object PerformSemanticParse(Document document)
        {
            var unit = new XmlCompilationUnit();
            if (document.Text.Length == 0)
                return unit;
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            if (document.LanguageData is XmlSchemaResolver resolver && resolver.Schemas.Count > 0)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = resolver.Schemas;
                settings.ValidationEventHandler += (s, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                        unit.SyntaxErrors.Add(ErrorAt(document, e.Exception.LineNumber, e.Exception.LinePosition, e.Message));
                };
            }
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(document.Text), settings))
                    while (reader.Read()) { }
            }
            catch (XmlException ex)
            {
                unit.SyntaxErrors.Add(ErrorAt(document, ex.LineNumber, ex.LinePosition, ex.Message));
            }
            return unit;
        }

        public override void FormatDocument(Document document)
        {
            XDocument xml = XDocument.Parse(document.Text);
            var output = new StringBuilder();
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = xml.Declaration == null };
            using (var writer = new DeclarationKeepingWriter(output, xml.Declaration))
            using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                xml.Save(xmlWriter);
            document.Replace(0, document.Length, output.ToString(), DocumentModificationType.AutoFormat);
        }

        private static SyntaxError ErrorAt(Document document, int line, int position, string message)
        {
            int offset = 0;
            string text = document.Text;
            for (int l = 1; l < line && offset < text.Length; offset++)
                if (text[offset] == '\n')
                    l++;
            offset = Math.Min(text.Length, offset + Math.Max(0, position - 1));
            return new SyntaxError(new TextRange(offset, Math.Min(text.Length, offset + 1)), message);
        }

        /// <summary>A StringWriter whose encoding is the one the document declares, so the declaration is written back unchanged.</summary>
        private sealed class DeclarationKeepingWriter : StringWriter
        {
            private readonly Encoding encoding;

            public DeclarationKeepingWriter(StringBuilder sb, XDeclaration declaration) : base(sb)
            {
                encoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(declaration?.Encoding))
                    try { encoding = Encoding.GetEncoding(declaration.Encoding); } catch (ArgumentException) { }
            }

            public override Encoding Encoding => encoding;
        }
    }
}
