/*
 * Concrete language popup view model; it only passes the aggregator to the generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class LanguageUIViewModel : LanguageUIViewModelBase {
    
    public LanguageUIViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
