/*
 * Encoder diagram node that lets the user choose how many encoder units it stands for, then
 * redraws itself. NumbersEditCommand runs NumbersEditCommandExecuted, which builds the allowed
 * counts and opens CameraNumbersSettingsWindow bound to this object. On confirmation it stores the
 * chosen count in the node's EncoderProperty and calls UpdateImage. Numbers and SelectedNumber
 * exist only for the dialog and are skipped by XML serialization. Quantity holds the "X n" label
 * text. Property is assumed to be an EncoderProperty.
 */
namespace NetworkDesignTool.ViewModel
{
    using NetworkDesignTool.Diagram;
    using NetworkDesignTool.Model;
    using Telerik.Windows.Controls;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using NetworkDesignTool.Common.DataType;

    public class EncoderNodeViewModel : ImageNodeViewModel
    {
        private string quantity;

        private DelegateCommand numbersEditCommand;
        [XmlIgnore]
        public DelegateCommand NumbersEditCommand
        {
            get { return numbersEditCommand; }
        }

        private IEnumerable<int> numbers;
        private int selectedNumber;
        [XmlIgnore]
        public int SelectedNumber
        {
            get { return this.selectedNumber; }
            set
            {
                this.selectedNumber = value;
                this.OnPropertyChanged("SelectedNumber");
            }
        }
        [XmlIgnore]
        public IEnumerable<int> Numbers
        {
            get
            {
                return numbers;
            }
            set
            {
                if (this.numbers != value)
                {
                    this.numbers = value;
                    this.OnPropertyChanged("Numbers");
                }
            }
        }

        public string Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                if (value != this.quantity)
                {
                    this.quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }

        }

        public EncoderNodeViewModel() : base()
        {
            this.numbersEditCommand = new DelegateCommand(NumbersEditCommandExecuted);
        }

        public void NumbersEditCommandExecuted(object parameter)
        {
            // A free port on the encoder allows up to 48. Otherwise the limit is the free ports on
            // the node at the encoder's first port, plus the one the encoder occupies. For
            // example, a switch with 3 free ports gives the choices 1 to 4.
            int maxCount = 1;
            List<int> list = new List<int>();
            if (Property.IsConnectionAvailable())
                maxCount = 48;
            else
                maxCount = (this.Property.Ports[0].Source.Property.Ports.Where(n => !n.IsConnected).Count() + 1);
            
            for (int i = 1; i <=maxCount; i++)
            {
                list.Add(i);
            }
            // Fields are written directly, so no PropertyChanged is raised. They are set before
            // the window receives this object as DataContext, so its bindings read the new values
            // when attached.
            this.numbers = list;
            this.selectedNumber = (Property as EncoderProperty).Quantity;
            CameraNumbersSettingsWindow w = new CameraNumbersSettingsWindow();
            w.DataContext = this;
            w.ShowDialog();
            // DialogResult is a nullable bool, so only an explicit true commits. Cancel or close
            // leaves the encoder's quantity and image unchanged.
            if (w.DialogResult==true)
            {
                (Property as EncoderProperty).Quantity = selectedNumber;
                UpdateImage();
            }
        }

        /// <summary>
        /// A count above 1 picks the Encoder_Group image and a label such as "X 3". A count of 1
        /// picks the single Encoder image and clears the label. Both paths are built from
        /// DeviceName, and the node is then resized to the diagram's default for it.
        /// </summary>
        private void UpdateImage()
        {
            EncoderProperty p = Property as EncoderProperty;
            if (p.Quantity > 1)
            {
                Image = "../../View/Images/toolbox/Encoder_Group/" + p.DeviceName + ".png";
                Quantity = "X " + p.Quantity.ToString();
            }
            else
            {
                Image = "../../View/Images/toolbox/Encoder/" + p.DeviceName + ".png";
                Quantity = null;
            }
            NetworkDiagram.SetDefaultWidthHeightOfNode(this);
        }
    }
}
