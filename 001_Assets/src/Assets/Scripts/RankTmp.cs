/// <summary>
/// A serializable record of five values: user, goal, lap, distance and points.
/// </summary>
[System.Serializable]
public class RankTmp
{
	public int user;
	public int goal;
	public int lap;
	public float dist;
	public int point;
}
