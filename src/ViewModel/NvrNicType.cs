using System;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// Uses of an NVR network interface: receiving camera streams, transmitting to clients, iSCSI
    /// storage.
    /// </summary>
    [Flags]
    public enum NvrNicType
    {
        None = 0,
        Rx = 1,
        Tx = 2,
        iSCSI = 4
    }
}
