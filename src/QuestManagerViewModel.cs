/*
 * Supplies the computed IsOnQuest rule: true once CurQuestInfo holds a quest info and false while
 * it is null; everything else comes from the generated base.
 */
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;
using GameDataEditor;

public class QuestManagerViewModel : QuestManagerViewModelBase {
    
    public QuestManagerViewModel(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public override bool ComputeIsOnQuest() {
		return !(CurQuestInfo == null);
    }
}
