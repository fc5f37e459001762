public class GlobalScripts {

	// The level picked; LevelManger takes its stage slot from it.
	public static int CurrLevelIndex;
}
