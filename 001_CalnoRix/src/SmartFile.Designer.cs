using System.IO;

namespace CalnoRix
{
    partial class SmartFile
    {
        private FileStream fileSystemStreamRW;
        private StreamReader fileSystemStreamReader;
        private FileStream fileSystemStreamWrite;

        /// <summary>
        /// Opens the file (created if missing) for the component's three streams: read/write for
        /// structures from the start, a reader, and a writer that appends strings. The streams of a
        /// previous file are closed first.
        /// </summary>
        private string m_FilePathName
        {
            set
            {
                Close();
                fileSystemStreamRW = new FileStream(value, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fileSystemStreamReader = new StreamReader(new FileStream(value, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                fileSystemStreamWrite = new FileStream(value, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            }
        }
    }
}
