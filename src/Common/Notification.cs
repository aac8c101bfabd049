namespace NetworkDesignTool.Common
{
    /// <summary>
    /// One notice shown by GrowlNotifiactions: an icon, a bold title and a message.
    /// </summary>
    public class Notification
    {
        public string Title { get; set; }

        public string ImageUrl { get; set; }

        public string Message { get; set; }
    }
}
