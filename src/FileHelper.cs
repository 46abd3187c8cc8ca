/*
 * Reads and writes whole files as text or as bytes. Text methods use UTF-8 when no encoding is
 * passed. Each write method first creates the target's directory, so a path into a folder that
 * does not exist yet still works.
 */
using System.IO;
using System.Text;

namespace UrlSubmit
{
    public class FileHelper
    {
        public static string ReadText(string fileName,Encoding ecd=null)
        {
            if (ecd == null)
                ecd = Encoding.UTF8;

            using (var sr = new StreamReader(fileName, ecd))
            {
                return sr.ReadToEnd();
            }
        }

        public static byte[] ReadBytes(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The buffer is sized to the whole file length and filled with a single Read call.
                byte[] buf = new byte[fs.Length];
                fs.Read(buf, 0, buf.Length);
                return buf;
            }
        }

        public static void WriteText(string fileName, string content, Encoding ecd = null)
        {
            if (ecd == null)
                ecd = Encoding.UTF8;

            // GetFullPath comes first because a bare name like "a.txt" has an empty directory
            // part, and CreateDirectory rejects an empty string.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            // Passing false opens the file for overwrite, so any earlier content is replaced.
            using (var sw = new StreamWriter(fileName, false, ecd))
            {
                sw.Write(content);
            }
        }

        public static void AppendText(string fileName, string content, Encoding ecd = null)
        {
            if (ecd == null)
                ecd = Encoding.UTF8;

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            // Passing true appends to an existing file and creates the file when it is absent.
            using (var sw = new StreamWriter(fileName, true, ecd))
            {
                sw.Write(content);
            }
        }

        public static void WriteBytes(string fileName, byte[] buf, int startIndex = 0, int count = 0)
        {
            // A count of 0 means the rest of the buffer from startIndex. For a 10-byte buffer and
            // startIndex 4, six bytes are written. A zero-length write therefore can't be asked
            // for.
            count = count == 0 ? buf.Length - startIndex : count;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            // FileMode.Create truncates an existing file before writing.
            using (var fs = new FileStream(fileName,FileMode.Create,FileAccess.Write,FileShare.None))
            {
                fs.Write(buf, startIndex, count);
            }
        }

    }
}
