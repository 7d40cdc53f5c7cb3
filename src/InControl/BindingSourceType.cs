/*
 * Identifies the kind of source a binding reads: device, key, mouse, unknown device or none.
 */
namespace InControl
{
	public enum BindingSourceType
	{
		None,
		DeviceBindingSource,
		KeyBindingSource,
		MouseBindingSource,
		UnknownDeviceBindingSource
	}
}
