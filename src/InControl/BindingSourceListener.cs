/*
 * Contract with Reset, plus Listen, which takes listen options and an input device and returns a
 * BindingSource.
 */
namespace InControl
{
	public interface BindingSourceListener
	{
		void Reset();

		BindingSource Listen( BindingListenOptions listenOptions, InputDevice device );
	}
}
