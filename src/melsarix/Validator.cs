/*
 * Checks an XML file against a compiled set of XSD schemas, counting errors and warnings and
 * reporting each through optional callbacks. Schema problems are counted as errors, then the
 * document is read in full, with a progress callback for each element. OK is true only when
 * reading finishes with no errors counted.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace lanneNia.melsarix
{
    public static class Validator
    {

        public delegate void OnPostep(
            string? text,
            int? line,
            int? pos,
            int? Depth
        );

        public record struct WalidujRes(bool OK, int bledow, int uwag);

        public static WalidujRes WalidujXml(
            string xmlPath,
            string xsdPath,
            string[] dodatkoweXsd,
            OnPostep? onPostep = null,
            OnPostep? onBlad = null,
            OnPostep? onUwaga = null
        )
        {
            // The handlers below capture this local, so their increments show up in the value
            // returned.
            var res = new WalidujRes(false, 0, 0);

            var s = new XmlSchemaSet();
            // Reports every schema-set event as an error, whatever its severity, with no position.
            s.ValidationEventHandler += (_, e) =>
            {
                res.bledow++;
                onBlad?.Invoke($"[XSD {e.Severity}] {e.Message}", null, null, null);
            };

            try
            {
                // A null target namespace makes each schema use the namespace declared in its own
                // file.
                foreach (var x in dodatkoweXsd) s.Add(null, Path.GetFullPath(x));
                s.Add(null, Path.GetFullPath(xsdPath));
                s.Compile();
            }
            catch (Exception e)
            {
                Const.ShowLog("Nie można przygotować wymaganego XSD: " + e.Message);
                // OK stays false here, and the error count may already include events reported
                // during compilation.
                return res;
            }

            var settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                ValidationFlags =
                    XmlSchemaValidationFlags.ProcessInlineSchema
                    | XmlSchemaValidationFlags.ProcessSchemaLocation
                    | XmlSchemaValidationFlags.ReportValidationWarnings
                    | XmlSchemaValidationFlags.ProcessIdentityConstraints,
                DtdProcessing = DtdProcessing.Prohibit,
                CloseInput = true
            };
            settings.Schemas.Add(s);

            // Only Warning severity goes to onUwaga, and every other severity counts as an error.
            settings.ValidationEventHandler += (_, e) =>
            {
                if (e.Severity == XmlSeverityType.Warning)
                {
                    res.uwag++;
                    onUwaga?.Invoke(e.Message, e.Exception.LineNumber, e.Exception.LinePosition, null);
                }
                else
                {
                    res.bledow++;
                    onBlad?.Invoke(e.Message, e.Exception.LineNumber, e.Exception.LinePosition, null);
                }
            };

            try
            {
                using var fs = File.OpenRead(xmlPath);
                using var rd = XmlReader.Create(fs, settings);
                var li = (IXmlLineInfo?)rd;
                // The loop must run to the end, because validation events fire only as nodes are
                // read.
                while (rd.Read())
                {
                    if (rd.NodeType != XmlNodeType.Element)
                        continue;

                    if (onPostep is null)
                        continue;

                    onPostep(rd.Name, li?.LineNumber, li?.LinePosition, rd.Depth);
                }
                // This is reached only if reading finished without an exception.
                res.OK = res.bledow == 0;
            }
            catch (Exception e)
            {
                // A read failure, such as malformed XML or a prohibited DTD, adds one error
                // without a position.
                res.bledow++;
                onBlad?.Invoke(e.Message, null, null, null);
            }

            return res;
        }
    }
}
