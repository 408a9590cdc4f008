public class Gallery {
	// The level chosen in the level gallery, 1 to 3.
	public static int currentLevel;
}
