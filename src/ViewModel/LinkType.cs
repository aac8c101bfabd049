namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// Kind of a connection, in the order of the ribbon's connection gallery.
    /// </summary>
    public enum LinkType
    {
        Network10Mbps,
        Network100Mbps,
        Network1Gbps,
        Network10Gbps,
        CoaxialCable
    }
}
