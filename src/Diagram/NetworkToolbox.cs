/*
 * Extends the Telerik diagram toolbox so that dragging an item carries its ToolboxItemViewModel as
 * the drag data, which NetworkDiagram reads on drop to create a device.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.DragDrop;
using System.Windows;

using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.Serialization;
using Telerik.Windows.Controls.Diagrams;

using NetworkDesignTool.ViewModel;
using NetworkDesignTool.Model;

namespace NetworkDesignTool.Diagram
{
    public class NetworkToolbox : RadDiagramToolbox
    {
        public NetworkToolbox()
        {
            // Passing true registers the handler even for events already marked handled, so a drag
            // begun on a toolbox item still reaches it.
            DragDropManager.AddDragInitializeHandler(this, this.OnDragInitialize, true);
            DragDropManager.AddDragOverHandler(this, this.OnDragOver);
        }

        private void OnDragInitialize(object sender, DragInitializeEventArgs args)
        {
            args.AllowedEffects = DragDropEffects.All;

            RadDiagramToolboxItem draggedItem = args.OriginalSource as RadDiagramToolboxItem;
            if (draggedItem != null)
            {
                ToolboxItemViewModel data = draggedItem.Content as ToolboxItemViewModel;


                if (data != null)
                {
                    // Items whose content is not a ToolboxItemViewModel keep the default drag
                    // data.
                    args.Data = data;
                }
            }
        }

        private void OnDragOver(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            e.Handled = true;
        }
    }
}
