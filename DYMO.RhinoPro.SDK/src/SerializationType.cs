/*
 * Simple is fixed at 0, so Advanced is 1 and Simultaneous is 2.
 */
namespace DYMO.RhinoPro.SDK
{
	public enum SerializationType
	{
		Simple = 0,
		Advanced, 
		Simultaneous, 
	}
}
