using UnityEngine;

public class CreditString : MonoBehaviour
{
	// menu_base_script shows 20 lines at a time, so keep at least 20
	public static string[] credits_all = {
		"", "", "",
		"STAFF CREDITS",
		"",
		"GAME DESIGN",
		"  Design Team",
		"",
		"PROGRAM",
		"  Game Program Team",
		"  Menu & Network Team",
		"",
		"CHARACTER DESIGN",
		"  Art Team",
		"",
		"COURSE DESIGN",
		"  Course Team",
		"",
		"MOTION",
		"  Animation Team",
		"",
		"SOUND",
		"  Sound Team",
		"",
		"TEST",
		"  Quality Team",
		"",
		"SPECIAL THANKS",
		"  All Our Players",
		"", "", "",
		"THANK YOU FOR PLAYING",
		"", "", ""
	};

	// "#" starts a new line; the first line is shown after "TIP: "
	public static string[] LoadTips = {
		"Hold the jump button to crouch,#let go at the lip for a higher jump.",
		"Fill the gauge with tricks and items,#then use your special trick to power up."
	};
}
