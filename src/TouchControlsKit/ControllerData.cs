/*
 * Input record for one control: a name and X and Y axis values, settable only inside the assembly.
 */
namespace TouchControlsKit {

	public struct ControllerData {
		internal string myName;
		internal float axisX;
		internal float axisY;
	}
}
