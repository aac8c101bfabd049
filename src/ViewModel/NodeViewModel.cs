/*
 * Base view model for every diagram node, built on Telerik's NodeViewModelBase. It gives each node
 * a GUID-based UID, label text with styling, and the DeviceProperty that carries its device data
 * and ports. Setting Property raises PropertyChanged and then calls OnDevicePropertyChanged, so
 * subclasses react after the new value is in place. Dispose raises ItemRemoved once, with the
 * node's UID as the event's PropertyName, so listeners can tell which node went away. ItemRemoved
 * updates its handler list through a compare-and-swap loop, so concurrent subscribe and
 * unsubscribe calls don't lose each other's changes.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Documents.Model;
using System;
using System.Windows;
using System.Threading;

namespace NetworkDesignTool.ViewModel
{


   public class NodeViewModel : NodeViewModelBase
   {

        private string text;
        private int textSize;
        private bool isDisposed;
        private DeviceProperty property;
        private FontWeight fontWeight;
        private string foreground;

        /// <summary>
        /// Given a new GUID string in each constructor run. The setter is public, so code may
        /// replace it afterwards.
        /// </summary>
        public string UID { get; set; }

        public NodeViewModel()
        {
            // Default node size, before subclasses adjust their own image or text settings.
            Width = 60;
            Height = 80;
            UID = Guid.NewGuid().ToString();
            isDisposed = false;

        }
        /// <summary>
        /// Empty in the base; it runs only when Property changes to a different reference.
        /// </summary>
        protected virtual void OnDevicePropertyChanged()
        {
 
        }

        public DeviceProperty Property
        {
            get
            { return property; }
            set
            {
                if (property != value)
                {
                    property = value;
                    OnPropertyChanged("Property");
                    OnDevicePropertyChanged();
                }

            }
        }
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.OnPropertyChanged("Text");
                }
            }
        }
        public int TextSize
        {
            get
            {
                return this.textSize;
            }
            set
            {
                if (this.textSize != value)
                {
                    this.textSize = value;
                    this.OnPropertyChanged("TextSize");
                }
            }
        }
        public string Foreground
        {
            get { return this.foreground; }
            set
            {
                if (this.foreground != value)
                {
                    this.foreground = value;
                    this.OnPropertyChanged("Foreground");
                }
            }
        }

        public FontWeight FontWeight
        {
            get
            {
                return this.fontWeight;
            }
            set
            {
                if (fontWeight != value)
                {
                    fontWeight = value;
                    OnPropertyChanged("FontWeight");
                }
            }
        }

        /// <summary>
        /// Backing delegate for ItemRemoved, written only through Interlocked.CompareExchange in
        /// the accessors below.
        /// </summary>
        private PropertyChangedEventHandler ItemRemovedEvent;
        public event PropertyChangedEventHandler ItemRemoved
        {
            add
            {
                PropertyChangedEventHandler handler = ItemRemovedEvent;
                PropertyChangedEventHandler comparandHandler;
                // Builds the new list from the value last read. If another thread changed the
                // field meanwhile, CompareExchange returns that newer value, the comparison fails
                // and the loop retries from it.
                do
                {
                    comparandHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(comparandHandler, value);
                    handler = Interlocked.CompareExchange(ref ItemRemovedEvent, newHandler, comparandHandler);
                }
                while (handler != comparandHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler = ItemRemovedEvent;
                PropertyChangedEventHandler comparandHandler;
                do
                {
                    comparandHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(comparandHandler, value);
                    handler = Interlocked.CompareExchange(ref ItemRemovedEvent, newHandler, comparandHandler);
                }
                while (handler != comparandHandler);
            }
        }

        private void OnItemRemoved(string itemName)
        {
            // Copies the delegate to a local first, so an unsubscribe on another thread between
            // the null check and the call can't make it null.
            PropertyChangedEventHandler handler = ItemRemovedEvent;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(itemName));
            }
        }

        /// <summary>
        /// Public entry of the dispose pattern; finalization is suppressed because the work has
        /// been done here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// isDisposed makes the removal event fire at most once, and only on the disposing path.
        /// base.Dispose is still called on every call, including repeats.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    OnItemRemoved(UID);
                }
                isDisposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
