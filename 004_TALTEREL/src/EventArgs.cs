using System;

using TALTEREL.Activation;
using TALTEREL.Control;
using TALTEREL.ErrorLog;
using TALTEREL.ProjectorInformation;

namespace TALTEREL
{
	#region EventArgs

	public class TreeNodeEventArgs : EventArgs
	{
		private TreeNodeBase _node;
		public TreeNodeBase Node
		{
			get { return _node; }
		}

		public TreeNodeEventArgs(TreeNodeBase node)
		{
			_node = node;
		}
	}

	public class ProjectorEventArgs : EventArgs
	{
		private DeviceInfoBase _projector;
		public DeviceInfoBase Projector
		{
			get { return _projector; }
		}

		public ProjectorEventArgs(DeviceInfoBase projector)
		{
			_projector = (DeviceInfoBase)projector.Clone();
		}
	}
	
	public class TestConnectionFinishedEventArgs : ProjectorEventArgs
	{
		private ErrorId _result;
		public ErrorId Result
		{
			get { return _result; }
		}

		public TestConnectionFinishedEventArgs(DeviceInfoBase projector,ErrorId result)
			: base(projector)
		{
			_result = result;
		}
	}

	public class NetworkCameraTestConnectionFinishedEventArgs : EventArgs
	{
		private NetworkCameraInfo _networkCamera;
		private ErrorId _result;
		public NetworkCameraInfo NetworkCamera
		{
			get { return _networkCamera; }
		}
		public ErrorId Result
		{
			get { return _result; }
		}

		public NetworkCameraTestConnectionFinishedEventArgs(NetworkCameraInfo networkCamera, ErrorId result)
		{
			_networkCamera = (NetworkCameraInfo)networkCamera.Clone();
			_result = result;
		}
	}
	
	public class DigitalLinkSwitcherTestConnectionFinishedEventArgs : EventArgs
	{
		private DigitalLinkSwitcherInfo _digitalLink;
		private ErrorId _result;
		public DigitalLinkSwitcherInfo DigitalLinkSwitcher
		{
			get { return _digitalLink; }
		}
		public ErrorId Result
		{
			get { return _result; }
		}

		public DigitalLinkSwitcherTestConnectionFinishedEventArgs(DigitalLinkSwitcherInfo digitalLink, ErrorId result)
		{
			_digitalLink = (DigitalLinkSwitcherInfo)digitalLink.Clone();
			_result = result;
		}
	}
	
	public class ErrorLogLoadCompletedEventArgs : EventArgs
	{
		private ErrorId _result;
		private ErrorLogList _logList;
		public ErrorId Result { get { return _result; } }
		public ErrorLogList LogList { get { return _logList; } }

		public ErrorLogLoadCompletedEventArgs(ErrorId result, ErrorLogList logList)
		{
			_result = result;
			_logList = logList;
		}		
	}

	public class ActivationEventArgs : EventArgs
	{
		private ActivationInfo _info;
		public ActivationInfo Info
		{
			get { return _info; }
		}

		public ActivationEventArgs(ActivationInfo info)
		{
			_info = info;
		}
	}
	
	public class DeviceControlCompletedEventArgs : EventArgs
	{
		private ControlResultDataList _result;
		public ControlResultDataList Result
		{
			get { return _result; }
		}

		public DeviceControlCompletedEventArgs(ControlResultDataList result)
		{
			_result = result;
		}
	}
	#endregion

	#region delegate

	public delegate void TreeNodeAddedEventHandler (Object sender, TreeNodeEventArgs e);
	public delegate void TreeNodeChangedEventHandler (Object sender, TreeNodeEventArgs e);
	public delegate void TreeNodeRemovedEventHandler (Object sender, TreeNodeEventArgs e);
	public delegate void TreeNodeMovedEventHandler (Object sender, TreeNodeEventArgs e);
	public delegate void TestConnectionFinishedEventHandler (Object sender, TestConnectionFinishedEventArgs e);
	public delegate void NetworkCameraTestConnectionFinishedEventHandler (Object sender, NetworkCameraTestConnectionFinishedEventArgs e);
	public delegate void DigitalLinkSwitcherTestConnectionFinishedEventHandler (Object sender, DigitalLinkSwitcherTestConnectionFinishedEventArgs e);
	public delegate void ErrorLogLoadCompletedEventHandler (Object sender, ErrorLogLoadCompletedEventArgs e);
	public delegate void AlarmRequiredEventHandler(Object sender, EventArgs e);
	public delegate void PartsResetEventHandler(Object sender, EventArgs e);
	public delegate void Activated(Object sender, ActivationEventArgs e);
	public delegate void ActivationExpiredEventHandler(Object sender, ActivationEventArgs e);
	public delegate void DeviceControlCompletedEventHandler(Object sender, DeviceControlCompletedEventArgs e);

	#endregion
}
