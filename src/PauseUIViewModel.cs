/*
 * Concrete pause popup view model; it only passes the aggregator to the generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class PauseUIViewModel : PauseUIViewModelBase {
    
    public PauseUIViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
