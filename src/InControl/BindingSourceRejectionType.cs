/*
 * Gives the reason a binding is refused: none, or a duplicate on the action or the action set.
 */
namespace InControl
{
	public enum BindingSourceRejectionType
	{
		None,
		DuplicateBindingOnAction,
		DuplicateBindingOnActionSet
	}
}
