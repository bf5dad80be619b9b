using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using UniRx;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 이펙트 생성 </summary>
	/// Parameter : 이넘명, 이펙트명, x위치, y위치, 로딩 시 플레이 작동 여부, 루프 딜레이
	public class SequencerCommandGenerateFx : SequencerCommand
	{
		public SequencerCommandGenerateFx()
		{
		}
		
		public void Start()
		{
			var generateCommand = new GenerateFxCommand();
			
			generateCommand.name = GetParameter(0);
			generateCommand.fxName = GetParameter(1);
			
			// z stays 0; only x and y come from the parameters.
			Vector3 fxPosition = Vector3.zero;
			fxPosition.x = GetParameterAsFloat(2);
			fxPosition.y = GetParameterAsFloat(3);
			
			generateCommand.position = fxPosition;
			// Parameter 4 sets whether the effect plays as soon as it is created.
			generateCommand.playOnAwake = GetParameterAsBool(4);
			generateCommand.loopDelay = GetParameterAsFloat(5);
			
			uFrameKernel.EventAggregator.Publish(generateCommand);
			
			Stop();
		}
	}
	
	/// <summary> 이펙트 생성 및 어태치 </summary>
	/// Parameter : 이넘명, 이펙트명, 타겟 오브젝트 타입, 타겟 오브젝트명, 로딩 시 플레이 작동 여부, 루프 딜레이
	public class SequencerCommandGenerateFxToTarget : SequencerCommand
	{
		public SequencerCommandGenerateFxToTarget()
		{
		}
		
		public void Start()
		{
			var generateCommand = new GenerateFxToTargetCommand();
			
			generateCommand.name = GetParameter(0);
			generateCommand.fxName = GetParameter(1);
			
			MMObjectType objType = MMTools.ConvertStringToEnum<MMObjectType>(GetParameter(2));
			string objName = GetParameter(3);
			// The effect attaches to a scene object found by type and name instead of a fixed
			// position.
			generateCommand.targetObject = MMTools.GetObject(objType, objName);
			
			// With no target object, nothing is published.
			if(generateCommand.targetObject == null) {
				Stop();
				return;
			}
			
			generateCommand.playOnAwake = GetParameterAsBool(4);
			generateCommand.loopDelay = GetParameterAsFloat(5);
			
			uFrameKernel.EventAggregator.Publish(generateCommand);
			
			Stop();
		}
	}
	
	/// <summary> 이펙트 플레이 </summary>
	/// Parameter : 타겟 오브젝트 명
	public class SequencerCommandPlayFx : SequencerCommand
	{
		public SequencerCommandPlayFx()
		{
		}
		
		public void Start()
		{
			var controlCommand = new ControlFxCommand();
			
			controlCommand.ObjectName = GetParameter(0);
			// Play and stop differ only in this command string, which the listener matches.
			controlCommand.controlCommand = "play";
			
			uFrameKernel.EventAggregator.Publish(controlCommand);
			
			Stop();
		}
	}
	
	/// <summary> 이펙트 정지 </summary>
	/// Parameter : 타겟 오브젝트 명
	public class SequencerCommandStopFx : SequencerCommand
	{
		public SequencerCommandStopFx()
		{
		}
		
		public void Start()
		{
			var controlCommand = new ControlFxCommand();
			
			controlCommand.ObjectName = GetParameter(0);
			// Stops effects that match ObjectName.
			controlCommand.controlCommand = "stop";
			
			uFrameKernel.EventAggregator.Publish(controlCommand);
			
			Stop();
		}
	}
	
	/// <summary> 모든 이펙트 비우기 </summary>
	/// Parameter : 없음
	public class SequencerCommandClearFx : SequencerCommand
	{
		public SequencerCommandClearFx()
		{
		}
		
		public void Start()
		{
			var clearCommand = new ClearFxCommand();
			// Clears every effect at once; no parameters are read.
			uFrameKernel.EventAggregator.Publish(clearCommand);
			
			Stop();
		}
	}
	
	/// <summary> 비 이펙트 생성 </summary>
	/// Parameter : 없음
	public class SequencerCommandCreateRainFx : SequencerCommand
	{
		public SequencerCommandCreateRainFx()
		{
		}
		
		public void Start()
		{
			// Requires a main camera with FieldCamControlView; otherwise this throws.
			Camera.main.GetComponent<FieldCamControlView>().SetRainFxToCamera();
			
			Stop();
		}
	}
	
	/// <summary> 비 이펙트 비우기 </summary>
	/// Parameter : 없음
	public class SequencerCommandClearRainFx : SequencerCommand
	{
		public SequencerCommandClearRainFx()
		{
		}
		
		public void Start()
		{
			// Needs the same FieldCamControlView on the main camera.
			Camera.main.GetComponent<FieldCamControlView>().ClearRainFx();
			
			Stop();
		}
	}
	
	/// <summary> 비 이펙트 조정 </summary>
	/// Parameter : 비 범위, 비 속도
	public class SequencerCommandControlRainFx : SequencerCommand
	{
		public SequencerCommandControlRainFx()
		{
		}
		
		public void Start()
		{
			int range = GetParameterAsInt(0);
			float speed = GetParameterAsFloat(1);
			
			// Range is read as an integer and speed as a float.
			Camera.main.GetComponent<FieldCamControlView>().RainControl(range, speed);
			
			Stop();
		}
	}
}
