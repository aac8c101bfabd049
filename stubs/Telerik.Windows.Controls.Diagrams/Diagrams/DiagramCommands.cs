// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.DiagramCommands.
namespace Telerik.Windows.Controls.Diagrams
{
    using System.Windows.Input;

    /// <summary>
    /// Routed commands that RadDiagram carries out. Align takes "Left", "Center", "Right", "Top", "Middle"
    /// or "Bottom"; Export takes the image format ("Png").
    /// </summary>
    public static partial class DiagramCommands
    {
        public static readonly RoutedUICommand Undo = Create("Undo", Key.Z);
        public static readonly RoutedUICommand Redo = Create("Redo", Key.Y);
        public static readonly RoutedUICommand Cut = Create("Cut", Key.X);
        public static readonly RoutedUICommand Copy = Create("Copy", Key.C);
        public static readonly RoutedUICommand Paste = Create("Paste", Key.V);
        public static readonly RoutedUICommand Delete = Create("Delete", Key.Delete, ModifierKeys.None);
        public static readonly RoutedUICommand Align = Create("Align");
        public static readonly RoutedUICommand BringToFront = Create("BringToFront");
        public static readonly RoutedUICommand BringForward = Create("BringForward");
        public static readonly RoutedUICommand SendToBack = Create("SendToBack");
        public static readonly RoutedUICommand SendBackward = Create("SendBackward");
        public static readonly RoutedUICommand SwitchGridVisibility = Create("SwitchGridVisibility");
        public static readonly RoutedUICommand Export = Create("Export");

        private static RoutedUICommand Create(string name, Key key = Key.None, ModifierKeys modifiers = ModifierKeys.Control)
        {
            InputGestureCollection gestures = new InputGestureCollection();
            if (key != Key.None)
            {
                gestures.Add(new KeyGesture(key, modifiers));
            }

            return new RoutedUICommand(name, name, typeof(DiagramCommands), gestures);
        }
    }
}
