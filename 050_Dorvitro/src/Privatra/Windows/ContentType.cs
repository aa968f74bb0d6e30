/*
 * Maps a file name's extension to a MIME type through the "Content Type" value under that
 * extension's HKEY_CLASSES_ROOT key, returning application/octet-stream when either is missing.
 */
namespace Privatra.Windows {
	using System.IO;
	using Microsoft.Win32;

	public class ContentType {

		public static string GetContentTypeByExtention(string filename) {

			string defaultValue = "application/octet-stream";

			RegistryKey reg = Registry.ClassesRoot.OpenSubKey(Path.GetExtension(filename));
			if (reg == null) return defaultValue;

			object val = reg.GetValue("Content Type");
			if (val == null) return defaultValue;

			return (string)val;
		}
	}
}
