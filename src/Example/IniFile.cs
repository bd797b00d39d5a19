/*
 * Reads and writes values in an INI-format file through the kernel32 profile-string functions,
 * using the path given to the constructor; the class keeps no file contents, so every get or set
 * is a separate API call.
 */
namespace Example
{
	public class IniFile
	{
		// INIファイルのフルパス
		string filePath;
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName,
			string lpDefault, System.Text.StringBuilder lpReturnedstring, int nSize, string lpFileName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName,
			string lpstring, string lpFileName);

		public IniFile(string filePath) { this.filePath = filePath; }

		public string this[string section, string key]
		{
			get
			{
				// GetPrivateProfileString copies at most 255 characters plus a terminating null
				// into this buffer, so a longer value comes back cut short; a missing key gives
				// the default, here string.Empty.
				var sb = new System.Text.StringBuilder(256);
				GetPrivateProfileString(section, key, string.Empty, sb, sb.Capacity, filePath);
				return sb.ToString();
			}
			set
			{
				WritePrivateProfileString(section, key, value, filePath);
			}
		}
		public string GetValue(string section, string key, string defaultvalue)
		{
			var sb = new System.Text.StringBuilder(256);
			GetPrivateProfileString(section, key, defaultvalue, sb, sb.Capacity, filePath);
			return sb.ToString();
		}

	}
}
