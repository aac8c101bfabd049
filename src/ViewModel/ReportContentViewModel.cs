/*
 * Feeds the report view with the devices of whichever document the main view model has selected.
 * It listens for SelectedDocument changes and for item changes in the selected document. It moves
 * that subscription when the selection changes and rebuilds the device list on each item change. A
 * two-second timer fits the report diagram to its view after a change, once that view exists and
 * is visible. The refresh command rebuilds a product list with summed quantities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Diagram;
using NetworkDesignTool.Lang;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Controls.Diagrams;
using System.Collections.ObjectModel;
using NetworkDesignTool.Model;
using System.Collections.Specialized;

namespace NetworkDesignTool.ViewModel
{
    public class ReportContentViewModel : ViewModelBase
    {
        #region variables
        /// <summary>
        /// This holds a deferred LINQ query, so each enumeration reads the document's current
        /// items.
        /// </summary>
        IEnumerable<NodeViewModel> devices;
        MainViewModel mainViewModel;
        /// <summary>
        /// The document whose item collection is subscribed to. It must match that subscription so
        /// the handler can be detached later.
        /// </summary>
        DocumentViewModel prevSelectedDocument;
        DiagramGraphSource graphSource;
        ObservableCollection<BaseItemInfo> productList;
        DispatcherTimer timerForDiagramAutoFit;

        /// <summary>
        /// Set when items change and cleared after a fit, so each change causes at most one fit.
        /// </summary>
        public bool DoDiagramAutoFit { get; set; }
        #endregion
        public DelegateCommand RefreshProductInfoCommand { get; set; }

         #region initailize
         public ReportContentViewModel(MainViewModel mainViewModel)
         {
             this.mainViewModel = mainViewModel;
             productList = new ObservableCollection<BaseItemInfo>();

             prevSelectedDocument = mainViewModel.SelectedDocument;
             this.mainViewModel.PropertyChanged += mainViewModel_PropertyChanged;
             
             DoDiagramAutoFit = true;
             timerForDiagramAutoFit = new DispatcherTimer();
             timerForDiagramAutoFit.Tick += dispatcherTimer_Tick;
             // The interval is two seconds, so a pending fit happens at most two seconds after the
             // view becomes able to take it.
             timerForDiagramAutoFit.Interval = new TimeSpan(0,0,2);
             timerForDiagramAutoFit.Start();

             if (prevSelectedDocument != null)
             {
                 prevSelectedDocument.Source.InternalItems.CollectionChanged += InternalItems_CollectionChanged;
                 graphSource = prevSelectedDocument.Source;
                 // This is assigned to the field directly, so the constructor raises no change
                 // notification.
                 devices = prevSelectedDocument.Source.InternalItems.Where(n => n is ImageNodeViewModel);
             }
             RefreshProductInfoCommand = new DelegateCommand(RefreshProductInfo);
         }
         #endregion

         #region events
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (prevSelectedDocument == null) return;
            else
            {
                // The flag stays set while the view is missing or hidden, so the fit is done on
                // the first tick after the view becomes visible.
                if (prevSelectedDocument.Source.ReportDiagramView != null && DoDiagramAutoFit
                    && prevSelectedDocument.Source.ReportDiagramView.IsVisible)
                {
                    prevSelectedDocument.Source.ReportDiagramView.AutoFit();
                    DoDiagramAutoFit = false;
                }
            }
        }

        void mainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
         {
             if (e.PropertyName == "SelectedDocument")
             {
                 // This is a reference comparison, so a repeated notification for the same
                 // document does nothing.
                 if (prevSelectedDocument != mainViewModel.SelectedDocument)
                 {
                     DocumentViewModel vm = mainViewModel.SelectedDocument;
                     // Devices is cleared first, so deselecting every document leaves the report
                     // empty.
                     Devices = null;

                     if (prevSelectedDocument != null)
                     {
                         // The old document is detached before the new one is attached, so a
                         // deselected document's edits no longer change this report.
                         prevSelectedDocument.Source.InternalItems.CollectionChanged -= InternalItems_CollectionChanged;
                     }
                     if (vm != null)
                     {
                         Devices = vm.Source.InternalItems.Where(n => n is ImageNodeViewModel);

                         vm.Source.InternalItems.CollectionChanged += InternalItems_CollectionChanged;
                         // GraphSource is replaced only when a document is selected. When the
                         // selection becomes null, it keeps the previous source.
                         GraphSource = vm.Source;
                     }
                     prevSelectedDocument = mainViewModel.SelectedDocument;
                 }
 
             }
         }

        void InternalItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each call builds a new query object. Because the Devices setter compares references,
            // it always sees a new value and notifies.
            Devices = prevSelectedDocument.Source.InternalItems.Where(n => n is ImageNodeViewModel);
            DoDiagramAutoFit = true;
        }

         #endregion

         #region Properties
        public IEnumerable<NodeViewModel> Devices
         {
             get { return devices; }
             set
             {
                 // This is a reference check: a new query over the same items still counts as a
                 // change.
                 if (value != devices)
                 {
                     devices = value;
                     OnPropertyChanged("Devices");
                 }
             }
         }

        public DiagramGraphSource GraphSource
        {
            get { return graphSource; }
            set
            {
                if (graphSource != value)
                {
                    graphSource = value;
                    OnPropertyChanged("GraphSource");
                }
            }
        }

        public ObservableCollection<BaseItemInfo> ProductList
        {
            get { return productList; }
        }
        #endregion

        #region utilities
        private void RefreshProductInfo(object args)
        {
            // Totals on the listed entries are reset first, so an entry that comes back from the
            // lookup again starts counting from zero.
            foreach (var item in productList)
                item.TotalCount = 0;

            productList.Clear();

            // devices is null when no document has been selected, so the list stays empty.
            if (devices == null) return;
            foreach (NodeViewModel device in devices)
            {
                // The Where filter admits only image nodes, so this cast always succeeds for items
                // in devices.
                ImageNodeViewModel imageDevice = device as ImageNodeViewModel;

                // The device type picks the database and the device name picks the entry. Devices
                // with no entry are skipped.
                BaseItemInfo info = Singleton<DataManager>.Instance.GetDB(imageDevice.Property.DeviceType).GetInfo(device.Property.DeviceName);

                if (info != null)
                {
                    info.Image = imageDevice.Image;

                    // Cameras and encoders add their Quantity, and other devices add 1. For
                    // example, if two camera nodes of one model with quantities 4 and 2 return the
                    // same entry, its total is 6 and it is listed once.
                    if (imageDevice is CameraNodeViewModel)
                    {
                        info.TotalCount += (imageDevice.Property as NetworkCameraProperty).Quantity;
                    }
                    else if (imageDevice is EncoderNodeViewModel)
                    {
                        info.TotalCount += (imageDevice.Property as EncoderProperty).Quantity;
                    }
                    else
                    {
                        info.TotalCount += 1;
                    }

                        if (!productList.Contains(info))
                        {
                            productList.Add(info);
                        }
                }
            }
        }
        #endregion
    }
}
