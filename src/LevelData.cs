/// <summary>
/// A plain class, not a component, that holds an array of enemy counts.
/// </summary>
public class LevelData
{
	public int[] enemyCount;
}
