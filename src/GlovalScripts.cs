using UnityEngine;

/// <summary>
/// The flags and values that the scripts of a round share.
/// </summary>
public class GlovalScripts {
	public static bool ThrowBoolFlag;
	public static bool fishing_chaching_flag;
	public static bool mission_failed_flag;
	public static bool next_bubble_window;
	public static bool stick_feum_flag;
	public static bool g_admob_flag;
	public static int fish_num;
	public static float megaBend_Fishing_Stick_Angle;
	public static Vector3 fish_Positon;
}
