/*
 * Keeps one shared settings object, read once from key=value lines in a file beside the program's
 * assembly. SaveSettings writes that shared object back whole.
 */
using System;
using System.IO;

namespace NiceDice
{
	public sealed class Settings
	{
		#region Variables
		static readonly Settings current = LoadSettings();
		public string History = String.Empty;
		public bool SoundOn = true;
		#endregion

		#region Methods
		public static Settings GetCurrent()
		{
			return current;
		}

		// The settings file beside the program
		static string GetFileName()
		{
			return Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "NiceDice.settings");
		}

		/// <summary>
		/// Builds a fresh object on each call, so it reflects the file rather than the shared copy;
		/// without a file, the defaults stay.
		/// </summary>
		public static Settings LoadSettings()
		{
			Settings settings = new Settings();
			if (File.Exists(GetFileName()))
			{
				foreach (string line in File.ReadAllLines(GetFileName()))
				{
					// Splits at the first '=' only, so a value may itself hold '='; unknown keys
					// are skipped.
					string[] parts = line.Split(new char[] { '=' }, 2);
					if (parts[0] == "History")
						settings.History = parts[1];
					else if (parts[0] == "SoundOn")
						settings.SoundOn = Boolean.Parse(parts[1]);
				}
			}
			return settings;
		}

		public static void SaveSettings()
		{
			File.WriteAllLines(GetFileName(), new string[] { "History=" + current.History, "SoundOn=" + current.SoundOn });
		}
		#endregion
	}
}
