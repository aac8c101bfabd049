using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// A connection between two nodes. Project files store its ends by UID only: SourceUID and
    /// TargetUID follow Source and Target, however these are set, and are what AddLink and file
    /// loading resolve back to nodes. UID identifies the link in the ports it occupies and is new
    /// for each instance.
    /// </summary>
    public class LinkViewModel : LinkViewModelBase<NodeViewModel>
    {
        private LinkType linkType;
        private string text;
        private int textSize;
        private float border;
        private string mainColor;

        public LinkViewModel()
        {
            this.UID = Guid.NewGuid().ToString();
            this.PropertyChanged += this.OnEndChanged;
        }

        [XmlIgnore]
        public string UID { get; private set; }

        public string SourceUID { get; set; }

        public string TargetUID { get; set; }

        public LinkType LinkType
        {
            get { return this.linkType; }
            set
            {
                if (this.linkType != value)
                {
                    this.linkType = value;
                    this.OnPropertyChanged("LinkType");
                }
            }
        }

        public string Text
        {
            get { return this.text; }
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
            get { return this.textSize; }
            set
            {
                if (this.textSize != value)
                {
                    this.textSize = value;
                    this.OnPropertyChanged("TextSize");
                }
            }
        }

        public float Border
        {
            get { return this.border; }
            set
            {
                if (this.border != value)
                {
                    this.border = value;
                    this.OnPropertyChanged("Border");
                }
            }
        }

        public string MainColor
        {
            get { return this.mainColor; }
            set
            {
                if (this.mainColor != value)
                {
                    this.mainColor = value;
                    this.OnPropertyChanged("MainColor");
                }
            }
        }

        /// <summary>
        /// As EthernetPort.Source keeps SourceUID: an end set to null clears its UID.
        /// </summary>
        private void OnEndChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source")
            {
                this.SourceUID = this.Source == null ? null : this.Source.UID;
            }
            else if (e.PropertyName == "Target")
            {
                this.TargetUID = this.Target == null ? null : this.Target.UID;
            }
        }
    }
}
