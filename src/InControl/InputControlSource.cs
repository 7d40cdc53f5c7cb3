/*
 * Contract for reading a control from a given device, either as a float value or as a boolean
 * state.
 */
namespace InControl
{
	public interface InputControlSource
	{
		float GetValue( InputDevice inputDevice );

		bool GetState( InputDevice inputDevice );
	}
}
