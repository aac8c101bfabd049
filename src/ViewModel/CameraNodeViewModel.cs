/*
 * Camera node view model that lets the user set how many cameras one node stands for.
 * NumbersEditCommand runs NumbersEditCommandExecuted, which builds the allowed counts into Numbers
 * and preloads SelectedNumber from the NetworkCameraProperty. It then shows
 * CameraNumbersSettingsWindow bound to this object and, on OK, writes the choice back to the
 * property. UpdateImage then switches the icon between the single and group folders and sets the
 * Quantity label. The code casts Property to NetworkCameraProperty, so it expects the node to
 * carry that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace NetworkDesignTool.ViewModel
{
    public class CameraNodeViewModel : ImageNodeViewModel
    {
        private string quantity;
        private Telerik.Windows.Controls.DelegateCommand numbersEditCommand;
        private IEnumerable<int> numbers;
        private int selectedNumber;

        public CameraNodeViewModel()
        {
            this.numbersEditCommand = new Telerik.Windows.Controls.DelegateCommand(NumbersEditCommandExecuted);
        }


        [XmlIgnore]
        public Telerik.Windows.Controls.DelegateCommand NumbersEditCommand
        {
            get
            {
                return this.numbersEditCommand;
            }
        }

        [XmlIgnore]
        public int SelectedNumber
        {
            get
            {
                return selectedNumber;
            }
            set
            {
                selectedNumber = value;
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
                // Reference comparison, so a new sequence with the same numbers still raises
                // Numbers.
                if (this.numbers != value)
                {
                    this.numbers = value;
                    this.OnPropertyChanged("Numbers");
                }
            }
        }

        /// <summary>
        /// Display label beside the icon, filled by UpdateImage, for example "X 3", or null for a
        /// single camera; the event is raised only on a real change.
        /// </summary>
        public string Quantity
        {
            get
            {
                return this.quantity;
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

        public void NumbersEditCommandExecuted(object parameter)
        {
            int maxCount = 1;
            List<int> list = new List<int>();

            if (Property.IsConnectionAvailable())
            {
                maxCount = 48;
            }
            else
            {
                // Without an available connection, the cap is the number of unconnected ports on
                // the node at the far end of this node's first port, plus one. For example, 3 free
                // ports give choices 1 to 4. This path reads Ports[0].Source, so that port must
                // have a source.
                maxCount = Property.Ports[0].Source.Property.Ports.Count(n => n.IsConnected == false) + 1;
            }

            for (int i = 1; i <= maxCount; i++)
            {
                list.Add(i);
            }

            // The backing fields are set directly, so no PropertyChanged is raised here; the
            // dialog picks the values up when DataContext is set just below.
            this.numbers = list;
            this.selectedNumber = ((NetworkCameraProperty)Property).Quantity;

            CameraNumbersSettingsWindow settingWindow = new CameraNumbersSettingsWindow();
            settingWindow.DataContext = this;

            settingWindow.ShowDialog();

            // DialogResult is a nullable bool, so closing or cancelling the window (false or null)
            // leaves the quantity and image unchanged.
            if (settingWindow.DialogResult == true)
            {
                ((NetworkCameraProperty)Property).Quantity = this.SelectedNumber;
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            NetworkCameraProperty cameraproperty = Property as NetworkCameraProperty;
            // For example, Quantity 3 gives IPCAMERA_Group/<DeviceName>.png and the label "X 3"; a
            // Quantity of 1 or less uses the IPCAMERA folder and clears the label.
            if (cameraproperty.Quantity > 1)
            {
                Image = "../../View/Images/toolbox/IPCAMERA_Group/" + cameraproperty.DeviceName + ".png"; ;
                this.Quantity = "X " + cameraproperty.Quantity;
            }
            else
            {
                Image = "../../View/Images/toolbox/IPCAMERA/" + cameraproperty.DeviceName + ".png"; ;
                this.Quantity = null;
            }
            // The node is resized after the image changes so its size matches the new icon.
            Diagram.NetworkDiagram.SetDefaultWidthHeightOfNode(this);
        }
    }
}
