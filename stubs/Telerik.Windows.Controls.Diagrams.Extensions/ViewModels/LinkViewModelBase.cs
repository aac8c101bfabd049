// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.LinkViewModelBase.
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    using System.Xml.Serialization;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// A link between two nodes, with the caps drawn at its ends. The ends are object references, so
    /// XmlSerializer leaves them out.
    /// </summary>
    public partial class LinkViewModelBase<T> : ItemViewModelBase, ILink
        where T : NodeViewModelBase
    {
        private T source;
        private T target;
        private CapType sourceCapType;
        private CapType targetCapType;

        [XmlIgnore]
        public T Source
        {
            get
            {
                return this.source;
            }

            set
            {
                if (this.source != value)
                {
                    this.source = value;
                    this.OnPropertyChanged("Source");
                }
            }
        }

        [XmlIgnore]
        public T Target
        {
            get
            {
                return this.target;
            }

            set
            {
                if (this.target != value)
                {
                    this.target = value;
                    this.OnPropertyChanged("Target");
                }
            }
        }

        public CapType SourceCapType
        {
            get
            {
                return this.sourceCapType;
            }

            set
            {
                if (this.sourceCapType != value)
                {
                    this.sourceCapType = value;
                    this.OnPropertyChanged("SourceCapType");
                }
            }
        }

        public CapType TargetCapType
        {
            get
            {
                return this.targetCapType;
            }

            set
            {
                if (this.targetCapType != value)
                {
                    this.targetCapType = value;
                    this.OnPropertyChanged("TargetCapType");
                }
            }
        }

        /// <summary>
        /// In this stub, ILink.Source and ILink.Target are read-only; Telerik's ILink also has
        /// setters through which the ends can be assigned.
        /// </summary>
        object ILink.Source
        {
            get { return this.Source; }
        }

        object ILink.Target
        {
            get { return this.Target; }
        }
    }
}
