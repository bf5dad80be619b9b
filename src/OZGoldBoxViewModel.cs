/*
 * Concrete gold box view model; all gold state and its serialization come from the generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class OZGoldBoxViewModel : OZGoldBoxViewModelBase {
    
    public OZGoldBoxViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
