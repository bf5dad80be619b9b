/*
 * Concrete system message view model; Duration state and its serialization come entirely from the
 * generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class SystemMessageUIViewModel : SystemMessageUIViewModelBase {
    
    public SystemMessageUIViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
