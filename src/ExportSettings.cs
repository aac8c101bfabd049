/*
 * Adds an export format to the print color settings it inherits.
 */
namespace NetworkDesignTool
{
    public class ExportSettings : PrintSettings
    {
        public ExportFormat Format { get; set; }
    }
}
