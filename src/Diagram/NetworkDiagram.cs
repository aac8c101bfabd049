/*
 * Extends the Telerik diagram so that items dropped from the toolbox become device nodes,
 * connection attempts between devices are checked against wiring rules, and adds and deletes go
 * through the undo-redo service as composite commands. A drop reads the toolbox item, builds a
 * matching node and property with CreateNewNode, fills them from the device database, places and
 * names the node, then adds it with an undoable command. Finishing a connection drag runs the rule
 * chain and rejects a bad link by marking the event handled, showing a notification near the
 * pointer. Both paths use diagramGraphSource, which is captured whenever GraphSource changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Windows.Diagrams.Core;
using Telerik.Windows.Diagrams.Core.Serialization;
using Telerik.Windows.DragDrop;
using Telerik.Windows.Controls.Diagrams;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.DragDrop.Behaviors;
using NetworkDesignTool.ViewModel;
using NetworkDesignTool.Common;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace NetworkDesignTool.Diagram
{
    public class NetworkDiagram : RadDiagram
    {
        /// <summary>
        /// Set only in OnGraphSourceChanged and stays null unless GraphSource is a
        /// DiagramGraphSource; the drop and delete handlers target it with their add and remove
        /// commands.
        /// </summary>
        private DiagramGraphSource diagramGraphSource;
        private readonly string notificationImage = @"pack://application:,,,/View/Images/menu/notification-icon.png";
        /// <summary>
        /// Shared notification window from the NotificationManager singleton; ShowErrorNotification
        /// moves it to the pointer before adding each message.
        /// </summary>
        public readonly GrowlNotifiactions growlNotifications = Singleton<NotificationManager>.Instance.GrowlNotifications;
        /// <summary>
        /// Makes the longer "switched to Pointer Tool" message appear only on the first unattached
        /// connection drag for this diagram instance; later ones switch the tool silently.
        /// </summary>
        private bool firstNotification = true;

        public NetworkDiagram()
        {
            // DiagramConstants is static, so this lower zoom limit applies to every diagram in the
            // process, not only this one.
            DiagramConstants.MinimumZoom = 0.1;

            // Drag-drop handlers are hooked for every instance here; OnGraphSourceChanged unhooks
            // them again when the diagram turns out to be read-only.
            DragDropManager.AddDragInitializeHandler(this, OnDragInitialized);
            DragDropManager.AddGiveFeedbackHandler(this, OnGiveFeedback);
            DragDropManager.AddDropHandler(this, OnElementDragDropCompleted);
            DragDropManager.AddDragOverHandler(this, OnDragOver);
            this.ConnectionManipulationStarted += OnConnectionManipulationStarted;
            this.ConnectionManipulationCompleted += OnConnectionManipulationCompleted;
            GraphSourceChanged += OnGraphSourceChanged;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // AutoFit is queued at Loaded priority so it runs after layout, when the shape
            // containers have real sizes to fit around.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                AutoFit();
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Text node view models get a text shape container; every other item, device nodes
        /// included, gets a plain RadDiagramShape.
        /// </summary>
        protected override IShape GetShapeContainerForItemOverride(object item)
        {
            if (item is TextNodeViewModel)
            {
                return new RadDiagramTextShape();
            }

            return new RadDiagramShape();
        }

        protected override IConnection GetConnectionContainerForItemOverride(object item)
        {
            return new RadDiagramConnection();
        }

        protected override IShape GetTextShapeContainerForItemOverride(object item)
        {
            return new RadDiagramTextShape();
        }

        private void OnGraphSourceChanged(object sender, EventArgs args)
        {
            diagramGraphSource = this.GraphSource as DiagramGraphSource;

            if (diagramGraphSource != null)
            {
                // A non-editable diagram registers itself as the report view and drops its
                // drag-drop handlers, so nothing can be dropped onto it; an editable one registers
                // as the main DiagramView.
                if (this.IsEditable == false)
                {
                    (this.diagramGraphSource).ReportDiagramView = this;
                    // Dispose events
                    DragDropManager.RemoveDragInitializeHandler(this, OnDragInitialized);
                    DragDropManager.RemoveGiveFeedbackHandler(this, OnGiveFeedback);
                    DragDropManager.RemoveDropHandler(this, OnElementDragDropCompleted);
                    DragDropManager.RemoveDragOverHandler(this, OnDragOver);
                }
                else
                    diagramGraphSource.DiagramView = this;
            }
        }

        private void OnConnectionManipulationStarted(object sender, ManipulationRoutedEventArgs e)
        {
        }
        /// <summary>
        /// Places the notification 10 pixels right of and below the pointer in screen coordinates,
        /// for example pointer at (300, 200) gives Left 310 and Top 210.
        /// </summary>
        private void ShowErrorNotification(String title, String message)
        {
            Point currentMousePosition = this.PointToScreen(Mouse.GetPosition(this));
            growlNotifications.Top = currentMousePosition.Y + 10;
            growlNotifications.Left = currentMousePosition.X + 10;
            growlNotifications.AddNotification(new Notification
            {
                Title = title,
                ImageUrl = notificationImage,
                Message = message,
            });

        }
        /// <summary>
        /// Maps the element's local origin into this diagram's coordinates; TransformToAncestor
        /// throws if the element is not a visual descendant of this diagram.
        /// </summary>
        Point GetPosition(Visual element)
        {
            var trans = element.TransformToAncestor(this);
            return trans.Transform(new Point(0, 0));
        }
        /// <summary>
        /// Handles two stages of a connection drag: Detached, where an end came loose or no shape
        /// lay under it, and Attaching, where the link is about to join two shapes and the wiring
        /// rules are checked in order.
        /// </summary>
        private void OnConnectionManipulationCompleted(object sender, ManipulationRoutedEventArgs e)
        {
            if (e.ManipulationStatus == ManipulationStatus.Detached)
            {
                if(e.Connection.Source == null || e.Shape == null)
                {
                    // No source shape means the user started drawing from empty space, so the tool
                    // is switched back to the pointer; only the first such case explains the
                    // switch.
                    if(e.Connection.Source == null)
                    {
                        MainViewModel.Instance.SelectPointerTool();
                        if (firstNotification)
                        {
                            firstNotification = false;
                            ShowErrorNotification(Lang.Resources._Error_Msg, Lang.Resources.No_object_is_selected_for_connecting + Lang.Resources.Change_mouse_cursor_to_Pointer_Tool_automatically);
                        }
                    }
                    else
                        ShowErrorNotification(Lang.Resources._Error_Msg, Lang.Resources.No_object_is_selected_for_connecting);
                    e.Handled = true;
                    return;
                }
            }
            // Rule order matters: text boxes are refused first, then analog camera rules, then the
            // switch requirement, port availability on each end, duplicates and finally group port
            // capacity.
            if (e.ManipulationStatus == ManipulationStatus.Attaching)
            {
                IShape sourceShape = e.Connection.Source;
                IShape targetShape = e.Shape;

                if (sourceShape == null || targetShape == null)
                {
                    ShowErrorNotification(Lang.Resources._Error_Msg, Lang.Resources.No_object_is_selected_for_connecting);
                    e.Handled = true;
                    return;
                }

                NodeViewModel sourceNode = sourceShape.Content as NodeViewModel;
                NodeViewModel targetNode = targetShape.Content as NodeViewModel;
                if (sourceNode is TextNodeViewModel || targetNode is TextNodeViewModel)
                {
                    ShowErrorNotification(Lang.Resources.Invalid_connection, Lang.Resources.Textbox_cannot_be_connected_to_a_network_device);
                    e.Handled = true;
                    return;
                }

                // analog camera
                if (sourceNode is AnalogCameraNodeViewModel || targetNode is AnalogCameraNodeViewModel)
                {
                    // An analog camera may join only a DVR or an encoder; those pairs return
                    // without setting Handled, so they skip the switch, port and duplicate checks
                    // entirely.
                    if (sourceNode is AnalogCameraNodeViewModel && targetNode is DvrNodeViewModel || targetNode is AnalogCameraNodeViewModel && sourceNode is DvrNodeViewModel)
                        return;
                    if (sourceNode is AnalogCameraNodeViewModel && targetNode is EncoderNodeViewModel || targetNode is AnalogCameraNodeViewModel && sourceNode is EncoderNodeViewModel)
                        return;

                    ShowErrorNotification(Lang.Resources.Invalid_connection, Lang.Resources.AnalogCameraConnectionDescription);
                    e.Handled = true;
                    return;
                }
                // At least one end must be a switch, so for example a camera dragged onto an NVR
                // is refused, with both device names appended to the message.
                if (sourceNode is SwitchNodeViewModel == false && targetNode is SwitchNodeViewModel == false)
                {
                    ShowErrorNotification(Lang.Resources.Connection_failure_, Lang.Resources.A_connection_object_must_link_a_switch_and_a_network_device + sourceNode.Property.Name + " can not connect to " + targetNode.Property.Name);
                    e.Handled = true;
                    return;
                }
                else if (sourceNode.Property.IsConnectionAvailable() == false)
                {
                    ShowErrorNotification(Lang.Resources.No_available_port_, Lang.Resources.There_are_no_ports_available_for);
                    e.Handled = true;
                    return;
                }
                else if (targetNode.Property.IsConnectionAvailable() == false)
                {
                    ShowErrorNotification(Lang.Resources.No_available_port_, Lang.Resources.There_are_no_ports_available_for);
                    e.Handled = true;
                    return;
                }
                else if (sourceNode.Property.IsAlreadyConnected(targetNode))
                {
                    ShowErrorNotification(Lang.Resources.Duplicated_connection_, Lang.Resources.There_are_already_connected);
                    e.Handled = true;
                    return;
                }
                else
                {
                    // Only reached when every earlier rule passes; CheckGroupPortUsage shows its
                    // own message, so here the event is just marked handled.
                    if(!CheckGroupPortUsage(sourceNode, targetNode))
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // Leaving Handled false lets the diagram complete the attach.
                return;
            }
        }
        /// <summary>
        /// Checks that a camera or encoder group fits on a switch, in either direction; any other
        /// pair passes. A quantity of 1 always passes, otherwise the switch needs at least as many
        /// unconnected ports, for example a group of 8 cameras onto a switch with 5 free ports
        /// fails because 8 &gt; 5.
        /// </summary>
        private bool CheckGroupPortUsage(NodeViewModel sourceNode, NodeViewModel targetNode)
        {
            int deviceQuantity = 0;
            int freePortCount = 0;

                if (sourceNode is SwitchNodeViewModel && targetNode is CameraNodeViewModel)
                {
                    var cameraProperty = targetNode.Property as NetworkCameraProperty;
                    deviceQuantity = cameraProperty.Quantity;
                    // Free ports are those whose IsConnected is false, counted on whichever end is
                    // the switch.
                    freePortCount = sourceNode.Property.Ports.Count(n => n.IsConnected == false);
                }
                else if (targetNode is SwitchNodeViewModel && sourceNode is CameraNodeViewModel)
                {
                    var cameraProperty = sourceNode.Property as NetworkCameraProperty;
                    deviceQuantity = cameraProperty.Quantity;
                    freePortCount = targetNode.Property.Ports.Count(n => n.IsConnected == false);
                }
                else if (sourceNode is SwitchNodeViewModel && targetNode is EncoderNodeViewModel)
                {
                    var encoderProperty = targetNode.Property as EncoderProperty;
                    deviceQuantity = encoderProperty.Quantity;
                    freePortCount = sourceNode.Property.Ports.Count(n => n.IsConnected == false);
                }
                else if (targetNode is SwitchNodeViewModel && sourceNode is EncoderNodeViewModel)
                {
                    var encoderProperty = sourceNode.Property as EncoderProperty;
                    deviceQuantity = encoderProperty.Quantity;
                    freePortCount = targetNode.Property.Ports.Count(n => n.IsConnected == false);
                }
                else
                {
                    return true;
                }

                if(deviceQuantity==1)
                {
                    return true;
                }

                if(deviceQuantity>freePortCount)
                {
                    ShowErrorNotification(Lang.Resources.No_available_port_, Lang.Resources.You_must_change_type_of_the_switch);
                    return false;
                }
           
            return true;
        }

        /// <summary>
        /// Only drops carrying a ToolboxItemViewModel are acted on, which is what NetworkToolbox
        /// puts into the drag data; other drops return without being handled.
        /// </summary>
        private void OnElementDragDropCompleted(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            ToolboxItemViewModel item = (e.Data as System.Windows.DataObject).GetData(typeof(ToolboxItemViewModel)) as ToolboxItemViewModel;

            if (item == null)
            {
                return;
            }

            // Builds the node with a property object matching the device type; CreateNewNode
            // returns null for types it does not list.
            NodeViewModel newNode = CreateNewNode(item.DeviceInfo.DeviceType);

            // Defaults are looked up by device type, then by device name; when none are found the
            // property keeps its constructor values.
            BaseItemInfo settingInfo = Singleton<DataManager>.Instance.GetDB(item.DeviceInfo.DeviceType).GetInfo(item.DeviceInfo.DeviceName);
            if (settingInfo != null)
            {
                newNode.Property.Initialize(settingInfo);
            }

            // Converts the drop point from control coordinates to diagram coordinates by dividing
            // by Zoom and adding the viewport's top-left corner, then moves it 32 units up and
            // left; for example a drop at (400, 200) with Zoom 2 and viewport corner (100, 50)
            // gives (268, 118).
            newNode.Position = new Point((e.GetPosition(this).X / Zoom) + this.Viewport.TopLeft.X - 32, (e.GetPosition(this).Y / Zoom) + this.Viewport.TopLeft.Y - 32);

            newNode.Property.UID = newNode.UID;

            newNode.Property.DeviceName = item.DeviceInfo.DeviceName;
            newNode.Property.DeviceType = item.DeviceInfo.DeviceType;
            newNode.Property.BrandName = item.DeviceInfo.BrandName;
            // Sizing runs after Initialize because SetDefaultWidthHeightOfNode reads Quantity,
            // PortNum or DeviceType from the freshly filled property.
            if (newNode is ImageNodeViewModel)
            {
                ImageNodeViewModel inv = newNode as ImageNodeViewModel;
                inv.Image = item.Image;
                SetDefaultWidthHeightOfNode(inv);
            }


            // Counts the image nodes already present with the same device name, before this node
            // is added, so the first copy keeps the plain name and the next gets a suffix, for
            // example two existing ones give "Name(2)".
            var sameNodeQuantity = diagramGraphSource.InternalItems.Where(n => n is ImageNodeViewModel && n.Property.DeviceName == newNode.Property.DeviceName).Count();
            if (sameNodeQuantity == 0)
            {
                newNode.Property.Name = item.Name;
            }
            else
            {
                newNode.Property.Name = item.Name + "(" + sameNodeQuantity.ToString() + ")";
            }

            // Wrapping the add in a composite command makes it one undo step that removes the node
            // again.
            CompositeCommand compositeAddShapeCommand = new CompositeCommand("Add Shape", null, null, null);
            compositeAddShapeCommand.AddCommand(CreateAddShapeCommand(newNode, diagramGraphSource));
            UndoRedoService.ExecuteCommand(compositeAddShapeCommand);
            e.Handled = true;
        }

        /// <summary>
        /// HW_NVR and SW_NVR share the NVR node and property classes; they are told apart later by
        /// Property.DeviceType, for example when sizing.
        /// </summary>
        private NodeViewModel CreateNewNode(DeviceType deviceType)
        {
            NodeViewModel newNode = null;
            switch (deviceType)
            {
                case DeviceType.IPCAMERA:
                    newNode = new CameraNodeViewModel();
                    newNode.Property = new NetworkCameraProperty();
                    break;
                case DeviceType.ENCODER:
                    newNode = new EncoderNodeViewModel();
                    newNode.Property = new EncoderProperty();
                    break;
                case DeviceType.HW_NVR:
                case DeviceType.SW_NVR:
                    newNode = new NvrNodeViewModel();
                    newNode.Property = new NvrProperty();
                    break;
                case DeviceType.SWITCH:
                    newNode = new SwitchNodeViewModel();
                    newNode.Property = new SwitchProperty();
                    break;
                case DeviceType.CMS:
                    newNode = new CmsNodeViewModel();
                    newNode.Property = new CmsProperty();
                    break;
                case DeviceType.CALDAVIO:
                    newNode = new CaldavioNodeViewModel();
                    newNode.Property = new CaldavioProperty();
                    break;
                case DeviceType.DVR:
                    newNode = new DvrNodeViewModel();
                    newNode.Property = new DvrProperty();
                    break;
                case DeviceType.ANALOGCAMERA:
                    newNode = new AnalogCameraNodeViewModel();
                    newNode.Property = new AnalogCameraProperty();
                    break;
                case DeviceType.EXTERNALDEVICE:
                    newNode = new ExternalNodeViewModel();
                    newNode.Property = new ExternalDeviceProperty();
                    break;
                default:
                    break;
            }
            return newNode;
        }

        private void OnDragOver(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Cancelling here keeps the diagram from starting drag-drop operations of its own, so it
        /// only acts as a drop target.
        /// </summary>
        private void OnDragInitialized(object sender, Telerik.Windows.DragDrop.DragInitializeEventArgs args)
        {
            args.Cancel = true;
        }

        /// <summary>
        /// Keeps the arrow cursor while something is dragged over the diagram.
        /// </summary>
        private static void OnGiveFeedback(object sender, Telerik.Windows.DragDrop.GiveFeedbackEventArgs e)
        {
            e.SetCursor(Cursors.Arrow);
            e.Handled = true;
        }

        /// <summary>
        /// Deletes the selection as one undoable composite command, removing along with each
        /// selected shape every link attached to it so that no link is left without an end.
        /// </summary>
        protected override void OnDeleteCommandExecutedOverride(object sender, ExecutedRoutedEventArgs e)
        {
            CompositeCommand compositeRemoveItemsCommand = new CompositeCommand("Delete Items", null, null, null);
            List<IConnection> connections = new List<IConnection>();
            List<IShape> shapes = new List<IShape>();

            // The selection is copied with ToList first, and each item is mapped back to its
            // container; the IShape and IConnection casts split shapes from links.
            foreach(IShape shape in this.SelectedItems.ToList().Select(item => this.ContainerGenerator.ContainerFromItem(item) as IShape).Where(shape => shape != null))
            {
                connections.AddRange((shape as RadDiagramShapeBase).OutgoingLinks);
                connections.AddRange((shape as RadDiagramShapeBase).IncomingLinks);
                shapes.Add(shape);
            }
                

            foreach (IConnection link in this.SelectedItems.ToList().Select(item => this.ContainerGenerator.ContainerFromItem(item) as IConnection).Where(link => link != null))
            {
                connections.Add(link);
            }

            // Links are queued before shapes, so each link is removed while both its ends still
            // exist. A link between two selected shapes, or selected itself too, is queued once.
            connections.Distinct().ToList().ForEach(con => compositeRemoveItemsCommand.AddCommand(CreateRemoveConnectionCommand(con, diagramGraphSource)));
            shapes.ForEach(shape => compositeRemoveItemsCommand.AddCommand(CreateRemoveShapeCommand(shape, diagramGraphSource)));

            UndoRedoService.ExecuteCommand(compositeRemoveItemsCommand);
        }

        /// <summary>
        /// The same node object is added on execute and removed on undo, so redo restores the
        /// identical view model.
        /// </summary>
        private UndoableDelegateCommand CreateAddShapeCommand(Object node, IObservableGraphSource observableGraphSource)
        {
            return new UndoableDelegateCommand(
                "Add Shape",
                s => observableGraphSource.AddNode(node),
                s => observableGraphSource.RemoveNode(node),
                null);
        }

        private UndoableDelegateCommand CreateRemoveShapeCommand(IShape shape, IObservableGraphSource observableGraphSource)
        {
            // The item is resolved from its container now, while the mapping still exists, so the
            // command keeps the view model to re-add on undo after the container is gone.
            object node = this.ContainerGenerator.ItemFromContainer(shape);
            return new UndoableDelegateCommand(
                "Remove Shape",
                s => observableGraphSource.RemoveNode(node),
                s => observableGraphSource.AddNode(node),
                null);
        }

        private UndoableDelegateCommand CreateRemoveConnectionCommand(IContainerChild connection, IObservableGraphSource observableGraphSource)
        {
            // As with shapes, the link item is captured at creation so undo can add the same ILink
            // back.
            ILink link = this.ContainerGenerator.ItemFromContainer(connection) as ILink;
            return new UndoableDelegateCommand(
                "Remove Connection",
                s => observableGraphSource.RemoveLink(link),
                s => observableGraphSource.AddLink(link),
                null);

        }

        /// <summary>
        /// Sets a node's size by its kind; cameras and encoders get a larger box when Quantity is
        /// over 1, and node kinds not listed keep their current size.
        /// </summary>
        public static void SetDefaultWidthHeightOfNode(NodeViewModel node)
        {
            if (node is CameraNodeViewModel)
            {
                NetworkCameraProperty settingInfo = node.Property as NetworkCameraProperty;
                if (settingInfo.Quantity > 1) // group
                {
                    node.Width = 120;
                    node.Height = 120;
                }
                else
                {
                    node.Width = 80;
                    node.Height = 88;
                }
            }
            else if (node is EncoderNodeViewModel)
            {
                EncoderProperty settingInfo = node.Property as EncoderProperty;
                if (settingInfo.Quantity > 1) // group
                {
                    node.Width = 100;
                    node.Height = 120;
                }
                else
                {
                    node.Width = 60;
                    node.Height = 80;
                }
            }
            else if (node is NvrNodeViewModel)
            {
                // A software NVR gets a taller box than a hardware NVR or DVR.
                if (node.Property.DeviceType == DeviceType.SW_NVR)
                {
                    node.Width = 120;
                    node.Height = 110;
                }
                else
                {
                    node.Width = 120;
                    node.Height = 76;
                }
            }
            else if (node is SwitchNodeViewModel)
            {
                SwitchProperty settingInfo = node.Property as SwitchProperty;

                // Switch width grows with port count in brackets of 5, 8, 16, 24 and 48 ports, for
                // example 10 ports falls in the 16 bracket and gives 140 by 64; above 48 ports the
                // box becomes 156 square.
                if (settingInfo.PortNum <= 5)
                {
                    node.Width = 110;
                    node.Height = 60;
                }
                else if (settingInfo.PortNum <= 8)
                {
                    node.Width = 120;
                    node.Height = 62;
                }
                else if (settingInfo.PortNum <= 16)
                {
                    node.Width = 140;
                    node.Height = 64;
                }
                else if (settingInfo.PortNum <= 24)
                {
                    node.Width = 160;
                    node.Height = 68;
                }
                else if (settingInfo.PortNum <= 48)
                {
                    node.Width = 175;
                    node.Height = 72;
                }
                else
                {
                    node.Width = 156;
                    node.Height = 156;
                }
            }
            else if (node is CmsNodeViewModel)
            {
                node.Width = 110;
                node.Height = 120;
            }
            else if (node is CaldavioNodeViewModel)
            {
                node.Width = 130;
                node.Height = 100;
            }
            else if (node is DvrNodeViewModel)
            {
                node.Width = 120;
                node.Height = 76;
            }
            else if (node is AnalogCameraNodeViewModel)
            {
                node.Width = 80;
                node.Height = 88;
            }
            else if (node is ExternalNodeViewModel)
            {
                node.Width = 80;
                node.Height = 88;
            }
        }
    }
}
