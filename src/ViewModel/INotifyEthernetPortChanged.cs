namespace NetworkDesignTool.ViewModel
{
    public delegate void EthernetPortChangedEventHandler(object sender, PortChangedEventArgs e);

    /// <summary>
    /// Raises PortChanged when the device linked to a port changes.
    /// </summary>
    public interface INotifyEthernetPortChanged
    {
        event EthernetPortChangedEventHandler PortChanged;
    }
}
