// Stand-in for the maker's LotusAPI.HW device drivers (no registry serves them). Nothing connects
// anywhere: the devices only log what they are asked to do.
using System.Collections.Generic;
using LotusAPI.Settings;

namespace LotusAPI.HW
{
	public class PinInfo { }

	public class Device
	{
		readonly string _name;
		public SettingObject Setting { get; } = new SettingObject();

		public Device(string name) { _name = name; }

		public void Pause() => Logger.Info(_name + ": paused");
		public void Resume() => Logger.Info(_name + ": resumed");
		public void Disconnect() => Logger.Info(_name + ": disconnected");
	}

	public class AdvantechDaq : Device
	{
		public AdvantechDaq() : base("DAQ") { }
	}

	public class Camera
	{
		readonly string _name;
		public Camera(string name) { _name = name; }
		public void Disconnect() => Logger.Info(_name + ": disconnected");
	}

	public class CameraCaptureThread
	{
		public List<Camera> Cameras { get; } = new List<Camera> { new Camera("Camera1"), new Camera("Camera2") };
		public void Stop() => Logger.Info("Capture thread: stopped");
	}
}

namespace LotusAPI.HW.PLC
{
	public class PlcMelsec : Device
	{
		public PlcMelsec(string name) : base(name) { }
		public void Invalidate() => Logger.Info("PLC: settings applied");
	}
}
