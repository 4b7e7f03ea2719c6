/*
 * An empty class declared in the SampleClassLibrary.BO.Server namespace.
 */
namespace SampleClassLibrary.BO.Server
{
	public class gangBO
	{
	}
}
