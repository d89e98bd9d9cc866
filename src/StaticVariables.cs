/// <summary>
/// Level progress kept in static fields; Level.Build sets all three.
/// </summary>
public static class StaticVariables {
	public static int UnlockedLevel;
	public static int CurrentLevel;
	public static int CurrentMap;
}
