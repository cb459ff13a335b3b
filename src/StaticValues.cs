/*
 * Holds shared game constants in two nested classes: Strings for names and identifiers, Values for
 * colours, timings and tuning numbers. Members are static or const, so they are read without
 * creating an instance.
 */
using UnityEngine;

public class StaticValues 
{
	public class Strings
	{
		/// <summary>
		/// A mutable static field, unlike the getters below, so any code that assigns it changes
		/// the name for all readers.
		/// </summary>
		public static string ROOT_OF_MANAGERS_NAME = "Managers";
		public static string ProductNames
		{
			// The getter returns the same literal on every call and has no setter.
			get { return "JMV"; }
		}

		public static string BundleId
		{
            get { return "com.example.android_googleplay.jusmonvw";}
		}
	}

	public class Values
	{
		/// <summary>
		/// Colours are static fields rather than constants, so any code that writes them changes
		/// them for every later reader.
		/// </summary>
		public static Color DamageFontColor    = new Color(1.0f, 1.0f, 1.0f);
		public static Color DamageOutlineColor = new Color(0.0f, 0.0f, 0.0f);

		public static Color CriticalFontColor    = new Color(1.0f, 1.0f, 0.0f);
		public static Color CriticalBallFontColor = new Color(1.0f, 0.0f, 0.7254902f);
		public static Color CriticalOutlineColor = new Color(0.9137255f, 0.34509805f, 0.0f);

		public static Color HealFontColor        = new Color(0.23921569f, 1.0f, 0.0f,0.0f);

		public static Color DisabledButtonColor = new Color(0.39215687f, 0.39215687f, 0.39215687f,255f);

		/// <summary>
		/// A const is copied into each caller at compile time, so changing it needs every user
		/// rebuilt.
		/// </summary>
		public const float BallBaseSpeed     = 14.4f;
		public const float BallMinSpeed      =  0.1f;
		public const float BallMaxSpeed      = 20.0f;
		public const float MultiBallLifeTime = 12.0f;
		public const float OverKillTime      =  2.0f;
		public const float HitPauseTime      =  0.1f;
		public const float ChangeBallCoolTime=  20.0f;
		public const float CriticalBonusDamage = 1.2f;
		public const float MaxCriticalRate = 10f;
		public const float MultiBonusTime = 3.0f;

		public const float InfoPressTime = 0.5f;

		public const int   BaseStemina = 100;
		public const int   SteminaPerSpeed = 1;

		public const float ComboCoolTime = 3.0f;
		public const uint  MonsterHitBaseScore = 100;
		public const uint  GimmickHitBaseScore = 100;

		public const float BlockBackButtonTime = 3.0f;
		public const float HeartBeatCoolTime = 20.0f;
		public const float ChangeTipsCoolTime = 5.0f;

		public const float DelayCoolTimeAsWeakPoint = 5.0f;
		public const int   AttackUpPerCombo = 10;
		public const float ChargeShotBonusDamageRate = 1.2f;
		public const float JamCoolTime = 1.0f;
		public const int   JamHitCount = 20;
		public const int   AddFieldGuagePerHit = 20;
		/// <summary>
		/// The long literals make the multiplication 64-bit: 24 × 60 × 60 gives 86400.
		/// </summary>
		public const ulong MaxCountTime = 24L * 60L * 60L;

		public const float BallLevelScoreBonus = 5.0f;

		/// <summary>
		/// A ulong is an unsigned 64-bit integer, so this value can never be negative.
		/// </summary>
		public const int ComboBonusMax = 20;
		public const float ComboScoreBonus = 0.1f;
	}
}
