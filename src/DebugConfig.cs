public class DebugConfig {
	// Unlocks every character and stops the life drain when true.
	public static bool DEBUG = false;
}
