/*
 * Concrete element cell that adds nothing to the base toggle behaviour.
 */
namespace Atom.PeriodicTable.Views
{
	public class ElementControl : BaseElementControl
	{
	}
}
