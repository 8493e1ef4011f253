/// <summary>
/// Corner and middle screen positions for the radar, with None as 0.
/// </summary>
public enum AlignmentRadar {
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
	MiddleTop = 5,
	MiddleBot = 6,
}
