// Stand-in for Telerik UI for WPF: undo and redo of Telerik.Windows.Diagrams.Core.
namespace Telerik.Windows.Diagrams.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Runs execute to do the change and undo to take it back, each with a null parameter. The name only
    /// describes the command, and canExecute is ignored: every caller passes null.
    /// </summary>
    public partial class UndoableDelegateCommand
    {
        private readonly Action<object> execute;
        private readonly Action<object> undo;

        public UndoableDelegateCommand(string name, Action<object> execute, Action<object> undo, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.undo = undo;
        }

        public virtual void Execute()
        {
            if (this.execute != null)
            {
                this.execute(null);
            }
        }

        public virtual void Undo()
        {
            if (this.undo != null)
            {
                this.undo(null);
            }
        }
    }

    /// <summary>
    /// One undo step made of several commands: they run in the order added and are undone in reverse.
    /// </summary>
    public partial class CompositeCommand : UndoableDelegateCommand
    {
        private readonly List<UndoableDelegateCommand> commands = new List<UndoableDelegateCommand>();

        public CompositeCommand(string name, Action<object> execute, Action<object> undo, Predicate<object> canExecute)
            : base(name, execute, undo, canExecute)
        {
        }

        public void AddCommand(UndoableDelegateCommand command)
        {
            this.commands.Add(command);
        }

        public override void Execute()
        {
            base.Execute();
            this.commands.ForEach(command => command.Execute());
        }

        public override void Undo()
        {
            for (int i = this.commands.Count - 1; i >= 0; i--)
            {
                this.commands[i].Undo();
            }

            base.Undo();
        }
    }

    /// <summary>
    /// The undo and redo stacks of a diagram. Executing a command makes it the next to undo and drops
    /// everything that could be redone.
    /// </summary>
    public partial class UndoRedoService
    {
        private readonly Stack<UndoableDelegateCommand> undoStack = new Stack<UndoableDelegateCommand>();
        private readonly Stack<UndoableDelegateCommand> redoStack = new Stack<UndoableDelegateCommand>();

        public void ExecuteCommand(UndoableDelegateCommand command)
        {
            command.Execute();
            this.undoStack.Push(command);
            this.redoStack.Clear();
        }

        public void Undo()
        {
            UndoableDelegateCommand command = this.undoStack.Pop();
            command.Undo();
            this.redoStack.Push(command);
        }

        public void Redo()
        {
            UndoableDelegateCommand command = this.redoStack.Pop();
            command.Execute();
            this.undoStack.Push(command);
        }

        public bool CanUndo()
        {
            return this.undoStack.Count > 0;
        }

        public bool CanRedo()
        {
            return this.redoStack.Count > 0;
        }

        public void Clear()
        {
            this.undoStack.Clear();
            this.redoStack.Clear();
        }
    }
}
