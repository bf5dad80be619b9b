using UnityEngine;
using System.CodeDom;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using Invert.Common;
using Invert.Core;
using Invert.Core.GraphDesigner;
/// <summary>
/// This class is used to contains the logic for the 'OZCharacter' viewmodel.  ViewModels are used for databinding, they can accept/receive events from the view, as well as commands from the controllers.
/// </summary>
public class OZCharacterViewModel : OZCharacterViewModelBase {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aggregator">The event aggregator which is used by the internals for pub/sub</param>
    public OZCharacterViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
