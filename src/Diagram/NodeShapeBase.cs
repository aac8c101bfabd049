/*
 * Switches a diagram shape between the visual states WithBorder and Borderless, based on three
 * conditions: the pointer is over the shape, the shape is selected, or its settings pane is open.
 * Mouse enter and leave set a private flag, selection changes arrive through the Telerik base
 * override, and the settings flag is a dependency property with a change callback. Every path ends
 * in UpdateVisualStates, which re-reads all three conditions rather than acting only on the one
 * that changed.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.Diagram
{
    /// <summary>
    /// Base class for all node shapes - allows common behaviors (e.g. hovered, settings opened) to be shared easily.
    /// </summary>
    public class NodeShapeBase : RadDiagramShape
    {
        /// <summary>
        /// Defaults to false; the change callback re-evaluates the border, so setting or binding
        /// this from outside updates the shape.
        /// </summary>
        public static readonly DependencyProperty IsSettingsOpenProperty = DependencyProperty.Register(
            "IsSettingsOpen", 
            typeof(bool), 
            typeof(NodeShapeBase), 
            new PropertyMetadata(false, OnIsSettingsOpenPropertyChanged));

        private const string MouseOverPartName = "PART_mouseOverBorder";

        /// <summary>
        /// Backing field for IsMouseOverShape; within this class only the mouse enter and leave
        /// overrides change it.
        /// </summary>
        private bool isMouseOverShape;
        private FrameworkElement itemBorder;
        
        public NodeShapeBase():base()
	    {
	    }
        
        /// <summary>
        /// 할당 Wrapper
        /// </summary>
        internal bool IsMouseOverShape
        {
            get
            {
                return this.isMouseOverShape;
            }

            // Refreshes the visual state only on a real change.
            set
            {
                if (this.isMouseOverShape != value)
                {
                    this.isMouseOverShape = value;
                    this.UpdateVisualStates();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user has opened the settings pane for this shape.
        /// </summary>
        public bool IsSettingsOpen
        {
            get { return (bool)GetValue(IsSettingsOpenProperty); }
            set { SetValue(IsSettingsOpenProperty, value); }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            this.IsMouseOverShape = true;
            this.UpdateVisualStates();
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.IsMouseOverShape = false;
            this.UpdateVisualStates();
        }

        /// <summary>
        /// Selection alone is enough to show the border, so every selection change re-evaluates the
        /// state.
        /// </summary>
        protected override void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
            base.OnIsSelectedChanged(oldValue, newValue);
            this.UpdateVisualStates();
        }

        private static void OnIsSettingsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeShapeBase shape = d as NodeShapeBase;
            if (shape != null)
            {                
                shape.UpdateVisualStates();
            }
        }
                
        /// <summary>
        /// The border drops only when the pointer is away, the shape is unselected and settings are
        /// closed. Transitions are off, so the switch is immediate.
        /// </summary>
        private void UpdateVisualStates()
        {
            if (this.IsMouseOverShape || this.IsSelected || this.IsSettingsOpen)
            {
                VisualStateManager.GoToState(this, "WithBorder", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "Borderless", false);
            }
        }
    }
}
