public class set_socre {
	// The player mode chosen in the menu, read by the gameplay scene.
	public static Status play_status;
}
