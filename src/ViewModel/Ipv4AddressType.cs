namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// How a device gets its IPv4 address.
    /// </summary>
    public enum Ipv4AddressType
    {
        Static,
        DHCP
    }
}
