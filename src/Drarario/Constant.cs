using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Drarario
{
	/// <summary>
	/// The game's settings, read from Resources/Constant.json: one flat JSON object of key and value.
	/// </summary>
	[SLua.CustomLuaClass]
	public class Constant
	{
		static Dictionary<string, JsonElement> settings;

		/// <summary>
		/// The value of key in Constant.json: a string as it is, any other value as its JSON text
		/// ("true", "10", "[...]"); null when the key is missing.
		/// </summary>
		public static string Setting(string key)
		{
			if (settings == null)
			{
				settings = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(Resources.Load<TextAsset>("Constant").text);
			}
			JsonElement value;
			if (!settings.TryGetValue(key, out value))
			{
				return null;
			}
			return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
		}

		public static string SERVER_ROOT = Setting("SERVER_ROOT");
		public static string ASSET_SERVER_ROOT = Setting("ASSET_SERVER_ROOT");
		public static string CHAT_SERVER = Setting("CHAT_SERVER");
		public static string LuaVersion = Setting("LuaVersion");
		public static string Locale = Setting("Locale");
		public static readonly string[] SupportedLanguages = JsonSerializer.Deserialize<string[]>(Setting("SupportedLanguages"));
		public static readonly bool IsDev = bool.Parse(Setting("IsDev"));
		public static readonly bool IsMutiLanguage = bool.Parse(Setting("IsMutiLanguage"));

		public static void SetAssetUrl(string url)
		{
			ASSET_SERVER_ROOT = url;
		}

		public static bool CanUpdate() { return bool.Parse(Setting("CanUpdate")); }

		public static bool IsUseOBB() { return bool.Parse(Setting("IsUseOBB")); }

		public static bool IsNeedAdTracking() { return bool.Parse(Setting("IsNeedAdTracking")); }

		public static string GetChannel() { return Setting("Channel"); }

		public static string GetStore() { return Setting("Store"); }

		public static string GetEnv() { return Setting("Env"); }

		public static string GetTalkingDataBIID() { return Setting("TalkingDataBIID"); }

		public static string GetTalkingDataAdTrackingID() { return Setting("TalkingDataAdTrackingID"); }

		public static double GetMillisecondsSince1970()
		{
			return (DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;
		}
	}
}
