/*
 * Supplies the computed IsOnDirection rule: true once CurDirectionInfo holds a direction info, and
 * false while it is null.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class DirectionManagerViewModel : DirectionManagerViewModelBase {
    
    public DirectionManagerViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public override bool ComputeIsOnDirection() {
		return !(CurDirectionInfo == null);
    }
}
