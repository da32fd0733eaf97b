namespace LANRONIX.Tools
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Xml;

    static class ReportLocalization
    {
        /// <summary>
        ///   Processes a RDLC report replacing the texts of nodes carrying an "rd:LocID" attribute with entries in the
        ///   corresponding resource file taken from the resource-manager.
        ///   When the entry is not found in the resources it falls back to an optional second ResourceManager.
        /// </summary>
        /// <param name = "reportResource">RDLC file contents retrieved from manifest resource stream.</param>
        /// <param name = "localizationResource">Resource to use get translations for the current culture from</param>
        /// <param name = "fallbackLocalizationResource">Fallback resource manager if the translation cannot
        ///   be retrieved from the first resource. Used only if a resource manager is not null, ie. defined.</param>
        /// <returns>A translated text reader of the contents of the report_resource.
        ///   It can return null if 'report_resource' is not a parseable XML content</returns>
        public static TextReader GetLocalizedReport(string reportResource, string localizationResource, string fallbackLocalizationResource = null)
        {
            // The manifest stream is disposed in the finally block on every path, including the
            // XmlException return.
            Stream rdlc = typeof(Program).Assembly.GetManifestResourceStream(reportResource);
            var rm = new ResourceManager(localizationResource, typeof(Program).Assembly);
            ResourceManager rmFallback = !string.IsNullOrEmpty(fallbackLocalizationResource) ? new ResourceManager(fallbackLocalizationResource, typeof(Program).Assembly) : null;

            var doc = new XmlDocument();
            // No resolver, so external DTDs and entities in the report are not fetched.
            doc.XmlResolver = null;
            try
            {
                doc.Load(rdlc);
            }
            catch (XmlException)
            {
                return null;
            }
            finally
            {
                rdlc?.Dispose();
            }

            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            // Only elements in this report-definition namespace are matched. A report in another
            // schema namespace is returned untranslated.
            nsmgr.AddNamespace("nm", "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition");
            nsmgr.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");

            // All three node kinds are localized with the same rules.
            foreach (string nodeName in new[] { "Value", "ToolTip", "Label" })
            {
                // Do not localize text boxes with expressions preceded by '='.
                var nodesToLocalize = doc.DocumentElement.SelectNodes(string.Format(CultureInfo.InvariantCulture, "//nm:{0}[@rd:LocID]", nodeName), nsmgr).Cast<XmlNode>().
                    Where(node => !string.IsNullOrEmpty(node.InnerText) && !node.InnerText.StartsWith("=", System.StringComparison.Ordinal));

                foreach (XmlNode node in nodesToLocalize)
                {
                    // The fallback is consulted only when the primary lookup yields null or empty.
                    // If both are empty, the original text stays.
                    try  //Some LocIDs are invalid.
                    {
                        string localizedText = rm.GetString(node.Attributes["rd:LocID"].Value);
                        if (!string.IsNullOrEmpty(localizedText))
                        {
                            node.InnerText = localizedText;
                            continue;
                        }

                        //The text is empty, use fallback resource.
                        if (rmFallback == null)
                        {
                            continue;
                        }

                        localizedText = rmFallback.GetString(node.Attributes["rd:LocID"].Value);
                        if (!string.IsNullOrEmpty(localizedText))
                        {
                            node.InnerText = localizedText;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }

            // Serializing only the document element drops any XML declaration.
            return new StringReader(doc.DocumentElement.OuterXml);
        }
    }
}
