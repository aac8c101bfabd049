using NetworkDesignTool.Common.Pattern;

namespace NetworkDesignTool.Common
{
    /// <summary>
    /// Holds the one notice window that every diagram shows its notices in.
    /// </summary>
    public class NotificationManager : Singleton<NotificationManager>
    {
        public NotificationManager()
        {
            this.GrowlNotifications = new GrowlNotifiactions();
        }

        public GrowlNotifiactions GrowlNotifications { get; private set; }
    }
}
