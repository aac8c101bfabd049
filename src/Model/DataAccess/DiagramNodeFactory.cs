/*
 * Declares a factory with a CreateNode method that takes a DeviceType and returns a NodeViewModel.
 * It also holds a prototypes map from DeviceType to NodeViewModel, which is declared but never
 * assigned.
 */
using System.Collections.Generic;
using System.Windows;

using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Diagrams.Core;

using NetworkDesignTool.Common;
using NetworkDesignTool.ViewModel;
using NetworkDesignTool.Common.DataType;


namespace NetworkDesignTool.Model.DataAccess
{
    public class DiagramNodeFactory
    {
        #region Constructor

        public DiagramNodeFactory()
        {
        }

        #endregion constructor

        #region Methods

        public NodeViewModel CreateNode(DeviceType type)
        {
            return null;
        }

        #endregion methods
        
        #region Properties

        Dictionary<DeviceType, NodeViewModel> prototypes;


        #endregion properties
    }
}
