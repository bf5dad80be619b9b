/*
 * Concrete tutorial manager view model; all state and commands come from the generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class TutorialManagerViewModel : TutorialManagerViewModelBase {
    
    public TutorialManagerViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
}
