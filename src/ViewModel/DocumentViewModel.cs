/*
 * Holds the state of one diagram page and passes it on. The constructor builds the page's
 * DiagramGraphSource from the main view model. LinkType has no field of its own here: it reads and
 * writes the source's value, so the two cannot differ. The tool and snap flags are kept in fields,
 * and each assignment also copies them to Source.DiagramView when that is not null. Header and
 * IsSelected raise PropertyChanged only on a real change, while the tool and snap setters raise it
 * on every assignment.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Diagrams.Core;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// One diagram page. It owns the page's DiagramGraphSource and hands the ribbon's link type to
    /// it, and the active tool and snap settings to its diagram view while one shows the page.
    /// </summary>
    public class DocumentViewModel : ViewModelBase
    {
        private string header;
        private bool isSelected;
        private bool isSnapToGridEnabled;
        private bool isSnapToItemsEnabled;
        private MouseTool activeDiagramTool;

        public DocumentViewModel(MainViewModel mainViewModel)
        {
            this.Source = new DiagramGraphSource(mainViewModel);
        }

        /// <summary>
        /// It is set only in the constructor and never replaced, so the page keeps one graph source
        /// for its whole life.
        /// </summary>
        public DiagramGraphSource Source { get; private set; }

        public string Header
        {
            get { return this.header; }
            set
            {
                if (this.header != value)
                {
                    this.header = value;
                    this.OnPropertyChanged("Header");
                }
            }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// New links are styled with this type (DiagramGraphSource.CreateLink).
        /// </summary>
        public LinkType LinkType
        {
            get { return this.Source.LinkType; }
            set { this.Source.LinkType = value; }
        }

        public MouseTool ActiveDiagramTool
        {
            get { return this.activeDiagramTool; }
            set
            {
                this.activeDiagramTool = value;
                // With no view attached, the value stays only in the field; these setters give a
                // view attached later nothing until the property is assigned again.
                if (this.Source.DiagramView != null)
                {
                    this.Source.DiagramView.ActiveTool = value;
                }
                // PropertyChanged is raised even for an unchanged value, because this setter does
                // not compare first.
                this.OnPropertyChanged("ActiveDiagramTool");
            }
        }

        public bool IsSnapToGridEnabled
        {
            get { return this.isSnapToGridEnabled; }
            set
            {
                this.isSnapToGridEnabled = value;
                if (this.Source.DiagramView != null)
                {
                    this.Source.DiagramView.IsSnapToGridEnabled = value;
                }
                this.OnPropertyChanged("IsSnapToGridEnabled");
            }
        }

        public bool IsSnapToItemsEnabled
        {
            get { return this.isSnapToItemsEnabled; }
            set
            {
                this.isSnapToItemsEnabled = value;
                if (this.Source.DiagramView != null)
                {
                    this.Source.DiagramView.IsSnapToItemsEnabled = value;
                }
                this.OnPropertyChanged("IsSnapToItemsEnabled");
            }
        }
    }
}
