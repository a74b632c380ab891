// Stand-in for the Wwise sound engine: posted events and unloaded banks are printed and kept,
// RTPC values kept under their names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine {
	public static List<string> posted = new List<string>();
	public static Dictionary<string, float> rtpc = new Dictionary<string, float>();

	public static void PostEvent(string eventName, GameObject gameObject) {
		Console.WriteLine("Wwise: " + eventName + " on " + gameObject.name);
		posted.Add(eventName);
	}

	public static void SetRTPCValue(string name, float value) {
		rtpc[name] = value;
	}
}

public static class AkBankManager {
	public static List<string> unloaded = new List<string>();

	public static void UnloadBank(string bankName) {
		Console.WriteLine("Wwise: unload " + bankName);
		unloaded.Add(bankName);
	}
}
