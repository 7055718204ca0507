/*
 * Static settings and flags read and written by many components, and kept across scene loads.
 */
using UnityEngine;

	public class GlobalValues {
		public static string buildVersion = " 1.0 ";
		public static string language = "EN";
		public static int musicEnabled = 1;
		public static int soundsEnabled = 1;
		public static SoundManager sManager;
		public static int playIntro = -1;
		public static bool continueGameAfterAdvert = false;
	}
