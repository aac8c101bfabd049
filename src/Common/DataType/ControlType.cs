namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Control a filter item is shown with (FilterTemplateSelector).
    /// </summary>
    public enum ControlType
    {
        CheckBox,
        RadioButton
    }
}
