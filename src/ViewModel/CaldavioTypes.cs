using System;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// Roles of a CALDAVIO unit; a standalone unit has all three, and 0 means no role.
    /// </summary>
    [Flags]
    public enum CaldavioTypes
    {
        MediaGateway = 1,
        SystemManager = 2,
        Console = 4
    }
}
