// Stand-in for the Anti-Cheat Toolkit (CodeStage): values kept XOR-masked in memory and in PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		// own generator: the keys must not use up UnityEngine.Random's sequence
		private static readonly System.Random keys = new System.Random();
		private int key;
		private int hidden;

		private ObscuredInt(int value)
		{
			key = keys.Next();
			hidden = value ^ key;
		}

		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.hidden ^ value.key;

		public override string ToString() => ((int)this).ToString();
	}

	public static class ObscuredPrefs
	{
		private const int Mask = 0x2C5A9E37;

		public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue ^ Mask) ^ Mask;
		public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value ^ Mask);
	}
}
