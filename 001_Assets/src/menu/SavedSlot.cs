/// <summary>
/// A plain serializable record with no logic, holding one saved slot's named string and integer
/// values.
/// </summary>
[System.Serializable]
public class SavedSlot {
	public string STAGE_SET;
	public string WHICH_WT;
	public string CLASS_TYPE;
	public string CLASS_PASSED;
	public int WT_RESULT;
	public int PLAYER_MONEY;
	public string CHAR_SET;
	public string SHOT_TYPE;
	public string BOARD_TYPE;
	public string BDLVL_TYPE;
	public int BOARD_DSET;
	public int BOARD_DESIGN;
	public string CHAR_COLOR;
}
