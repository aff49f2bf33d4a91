using System.Drawing;
using System.IO;

namespace DormeNix.Properties
{
    /// <summary>
    /// The form's images are blank placeholders. qna is the evaluator embedded at build time
    /// when there is one; libBEScrypto and x64environment are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        private static readonly Bitmap blank = new Bitmap(16, 16);

        internal static Bitmap info_16 { get { return blank; } }
        internal static Bitmap success_16 { get { return blank; } }
        internal static Bitmap warning_16 { get { return blank; } }
        internal static Bitmap error_16 { get { return blank; } }
        internal static Bitmap running { get { return blank; } }

        internal static byte[] qna { get { return GetBytes("qna.exe"); } }
        internal static byte[] libBEScrypto { get { return new byte[0]; } }
        internal static byte[] x64environment { get { return new byte[0]; } }

        private static byte[] GetBytes(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream bytes = new MemoryStream())
            {
                if (stream != null) stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
