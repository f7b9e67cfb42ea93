/*
 * Checks the device by sending it two control queries and comparing each reply with an expected
 * string, then writes embedded native driver binaries to files. IsSupportedPlatform opens a device
 * handle, runs both queries in order and closes the handle on every path after a successful open.
 * ExtractPowerDriver runs that check before writing its file, while ExtractVideoDriver writes its
 * file without any check. Two static flags are shared by every caller in the process, so each file
 * is written at most once per run.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace Hardware
{
	internal partial class NativeDriverLoader
	{
		/// <summary>
		/// Set to true before the file is written, so a write that throws is not attempted again
		/// during this process.
		/// </summary>
		private static bool powerDriverExtracted = false;	// file create flag
		private static bool videoDriverExtracted = false;	// file create flag

		/// <summary>
		/// Value CreateFile returns when the open fails; it is compared with the returned handle.
		/// </summary>
		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr( -1 );

		[DllImport("coredll")]
		private extern static IntPtr CreateFile(
			String lpFileName,  // file name
			uint dwDesiredAccess,   // access mode
			uint dwShareMode,   // share mode
			IntPtr lpSecurityAttributes,    // SD
			uint dwCreationDisposition, // how to create
			uint dwFlagsAndAttributes,  // file attributes
			IntPtr hTemplateFile    // handle to template file
			);
		[DllImport("coredll")]
		private extern static int  CloseHandle(
			IntPtr hFile
			);
		[DllImport("coredll")]
		private extern static int DeviceIoControl(
			IntPtr hDevice,
			uint   dwIoControlCode,
			IntPtr lpInBuffer,
			uint   nInBufferSize,
			IntPtr lpOutBuffer,
			uint   nOutBufferSize,
			byte[] lpBytesReturned,
			IntPtr lpOverlapped);

		/// <summary>
		/// Returns true only when both control queries succeed and both replies match their
		/// expected strings. It returns false when the device cannot be opened, when a query fails
		/// or when a reply does not match. Two different messages are shown on the way.
		/// </summary>
		public static bool IsSupportedPlatform()
		{
			byte[] brPlatname = new byte[72];
			String strPlatname;

			// Access 0xC0000000 asks for read and write access, share mode 0 asks for exclusive
			// access, and disposition 3 opens an existing device only.
			IntPtr hFile = CreateFile( Licensing.MemoryPatcher.ReadEncryptedString( 0 ), 0xC0000000, 0, IntPtr.Zero, 3, 0, IntPtr.Zero);
			if ( hFile == INVALID_HANDLE_VALUE )
			{
				MessageBox.Show( Licensing.MemoryPatcher.ReadEncryptedString( 14 ) );
				return false;
			}

			// No input or output buffer is given. The 72-byte array goes in the parameter after
			// the output size, and the same array is decoded below.
			if (DeviceIoControl(hFile, 0x00001002, IntPtr.Zero, 0, IntPtr.Zero, 0, brPlatname, IntPtr.Zero) != 0)
			{
				// 72 bytes decode as 36 UTF-16 characters. Any trailing zero characters stay in
				// the string and take part in the equality test.
				strPlatname = System.Text.Encoding.Unicode.GetString(brPlatname, 0, 72);
				if (strPlatname == Licensing.MemoryPatcher.ReadEncryptedString( 56 ) )
				{
					// Runs only after the first reply matched, and reuses the same buffer for the
					// second query.
					if( DeviceIoControl(hFile, 0x00001100, IntPtr.Zero, 0, IntPtr.Zero, 0, brPlatname, IntPtr.Zero) != 0 )
					{
						strPlatname = System.Text.Encoding.Unicode.GetString(brPlatname,0,72);
						if (strPlatname == Licensing.MemoryPatcher.ReadEncryptedString( 132 ) )
						{
							CloseHandle( hFile );
							return true;
						}
					}
					// Shown when the first reply matched but the second query failed or its reply
					// differed. A failed first query shows nothing.
					MessageBox.Show( Licensing.MemoryPatcher.ReadEncryptedString( 208 ) );
				}
			}
			CloseHandle(hFile);
			return false;
		}


		//--------------------------------------------------------------------------
		// device os check
		//--------------------------------------------------------------------------
		public static NativeDriverLoader.DriverStatus ExtractPowerDriver()
		{
			// The platform check runs on every call, even after the file has been written. Only
			// this failure gives CALNORIX_API_ERROR.
			if( IsSupportedPlatform() == false)
				return NativeDriverLoader.DriverStatus.CALNORIX_API_ERROR;
			else
			{
				try
				{
					if( powerDriverExtracted == false)
					{
						powerDriverExtracted = true;			// create flag set -> true
						// FileMode.Create replaces any existing file at that path with the
						// embedded bytes.
						using (FileStream f = new FileStream(Licensing.MemoryPatcher.ReadEncryptedString( 252 ), FileMode.Create))
							f.Write(DYjacxg6rXGHIjXg4M.EmbeddedDriverFiles.IecDriver, 0, DYjacxg6rXGHIjXg4M.EmbeddedDriverFiles.IecDriver.Length);
					}
				}
				catch (Exception ex)
				{
					ex.ToString();	// exception error
					// A failed write still returns the success status, so callers cannot tell
					// whether the file exists.
					return NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI;
				}
				return NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI;
			}
		}

		/// <summary>
		/// Has no platform check of its own. SmartVideo calls it only after ExtractPowerDriver has
		/// returned CALNORIX_ANSIAPI.
		/// </summary>
		public static NativeDriverLoader.DriverStatus ExtractVideoDriver()
		{
			try
			{
				if( videoDriverExtracted == false )
				{
					videoDriverExtracted = true;			// create flag set -> true
					using (FileStream f = new FileStream(Licensing.MemoryPatcher.ReadEncryptedString( 304 ), FileMode.Create))
						f.Write(DYjacxg6rXGHIjXg4M.EmbeddedDriverFiles.SmartVideoCoreDll, 0, DYjacxg6rXGHIjXg4M.EmbeddedDriverFiles.SmartVideoCoreDll.Length);
				}
			}
			catch (Exception ex2)
			{
				ex2.ToString();	// exception error
				return NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI;
			}
			// Returns CALNORIX_ANSIAPI on every path, including after an exception or when the
			// file was already written.
			return NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI;
		}

	}
}
