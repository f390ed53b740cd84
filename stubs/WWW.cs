// Stand-in for UnityEngine.WWW and, through it, for the museum's web server: the answer to
// http://host/path?query is the file host/path?query under the folder named by the setting
// WWW_ROOT (default stubs/web). It serves what the folder holds and computes nothing.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		public readonly string url;
		readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			string file = Path.Combine(Environment.GetEnvironmentVariable("WWW_ROOT") ?? "stubs/web", url.Substring(url.IndexOf("://") + 3));
			bytes = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
		}

		public string text => Encoding.UTF8.GetString(bytes);

		// A new texture each time, sized from the PNG header; what is no image gives Unity's 8 x 8 stand-in.
		public Texture2D texture
		{
			get
			{
				bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				return new Texture2D(png ? BigEndian(16) : 8, png ? BigEndian(20) : 8) { name = url.Substring(url.LastIndexOf('/') + 1) };
			}
		}

		int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
	}
}
