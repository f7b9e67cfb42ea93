/*
 * Holds a file path and up to three streams. Helpers end a record with a single '\n' byte on the
 * write or read/write stream, rewind the read/write stream to position 0, and close whichever
 * streams exist.
 */
using System.Windows.Forms;
using Microsoft.Win32;


namespace CalnoRix
{
    [System.Drawing.ToolboxBitmap(typeof(SmartFile))]
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public partial class SmartFile : System.ComponentModel.Component
    {
        #region Property
        public string FilePathName
        {
            set
            {
                m_FilePathName = value;
            }
        }
        #endregion
        #region Deletage : Custom(User Custom)

        public void Close()
        {
            // Each stream is closed only if its field is non-null, and the fields keep their
            // references afterwards.
            if (fileSystemStreamRW != null) fileSystemStreamRW.Close();
            if (fileSystemStreamReader != null) fileSystemStreamReader.Close();
            if (fileSystemStreamWrite != null) fileSystemStreamWrite.Close();
        }

        public void WriteString_End()
        {
            fileSystemStreamWrite.WriteByte((byte)'\n');
        }

        public void WriteStructure_End()
        {
            fileSystemStreamRW.WriteByte((byte)'\n');
        }

        public void ReadStructureFirstPosSet()
        {
            fileSystemStreamRW.Position = 0;
        }
        #endregion
    }
}
