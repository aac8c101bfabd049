namespace NetworkDesignTool.View
{
    #region

    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using Microsoft.Win32;
    using NetworkDesignTool.Diagram;
    using NetworkDesignTool.ViewModel;

    #endregion

    /// <summary>
    /// Saves a diagram as a single HTML page: the two scripts are copied into the page, which
    /// hands them the devices and connections to draw.
    /// </summary>
    public static class HTMLExportHelper
    {
        /// <summary>
        /// The script paths are resource paths of this assembly, e.g. "/View/ExportToHTML/RadSVG.js".
        /// Nothing is written when the user cancels the save dialog.
        /// </summary>
        public static void CreateHTMLFile(NetworkDiagram diagram, string svgJsPath, string diagramJsPath)
        {
            var dialog = new SaveFileDialog { Filter = "HTML Page (*.html)|*.html" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            var source = (DiagramGraphSource)diagram.GraphSource;
            var nodes = source.InternalItems.ToList();
            var shapes = new StringBuilder();
            foreach (NodeViewModel node in nodes)
            {
                // Devices are drawn as boxes with their names; text notes as their text only.
                shapes.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "{{ name: {0}, box: {1}, x: {2}, y: {3}, width: {4}, height: {5} }},\n",
                    Quote(node.Property != null ? node.Property.Name : node.Text),
                    node.Property != null ? "true" : "false",
                    node.Position.X,
                    node.Position.Y,
                    node.Width,
                    node.Height);
            }

            var connections = new StringBuilder();
            foreach (LinkViewModel link in source.InternalLinks)
            {
                if (link == null || link.Source == null || link.Target == null)
                {
                    continue;
                }

                connections.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "{{ source: {0}, target: {1}, color: {2}, width: {3}, text: {4} }},\n",
                    nodes.IndexOf(link.Source),
                    nodes.IndexOf(link.Target),
                    Quote(link.MainColor),
                    link.Border,
                    Quote(link.Text));
            }

            string page = "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>"
                + System.Net.WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(dialog.FileName)) + "</title>\n"
                + "<script>\n" + ReadScript(svgJsPath) + "\n</script>\n"
                + "<script>\n" + ReadScript(diagramJsPath) + "\n</script>\n"
                + "</head>\n<body>\n<div id=\"diagram\"></div>\n<script>\n"
                + "RadDiagram.show(document.getElementById(\"diagram\"), {\nshapes: [\n" + shapes + "],\nconnections: [\n" + connections + "]\n});\n"
                + "</script>\n</body>\n</html>\n";
            File.WriteAllText(dialog.FileName, page, Encoding.UTF8);
        }

        private static string ReadScript(string path)
        {
            using (var reader = new StreamReader(Application.GetResourceStream(new Uri(path, UriKind.Relative)).Stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A JavaScript string literal; "&lt;" is escaped so that no text can end the script.
        /// </summary>
        private static string Quote(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("<", "\\u003c").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }
}
