public class AuxiliarEnums {

	// Enhance widens the line; any other size changes nothing.
	public enum SizeObstacle
	{
		Enhance,
		Reduce
	}
}
