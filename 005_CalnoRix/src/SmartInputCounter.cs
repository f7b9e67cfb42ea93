/*
 * Wraps a native hardware driver library for four input-counter units, each exposed as a nested
 * class (A1, A2, B1, B2) that forwards calls to its own set of P/Invoke entry points. The outer
 * component's constructor asks Hardware.NativeDriverLoader to extract the driver, and creates the
 * four wrappers only when that reports success; otherwise the accessor properties return null.
 * Each wrapper keeps its own port mode, data width and communication speed. Setting PortMode to
 * anything but NotUsed first initializes the unit with the stored speed and then sends the mode.
 * Reads and resets return defaults or do nothing while the mode is NotUsed, but pause and run
 * calls reach the driver regardless. Counter reads choose the 32- or 64-bit native call from the
 * stored width and throw CheckSumErrorException when the native call returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoRix
{
	/// <summary>
	/// SmartInputCounter 的摘要描述。
	/// </summary>
	public class SmartInputCounter : System.ComponentModel.Component
	{

		/// <summary>
		/// Selects the counter register width, but the enum values are not sent to the driver. The
		/// CounterDataWidth setter maps Bit32 to 1 and every other value to 2. A field of this type
		/// that was never assigned holds 0, which matches neither member.
		/// </summary>
		public enum DATAWIDTH
		{
			Bit32 = 1,
			Bit64 = 2
		};

		/// <summary>
		/// Passed to each wrapper's constructor. Only SUCCESS lets CounterPin1 and CounterPin2
		/// reach the driver, and the outer constructor only ever passes SUCCESS.
		/// </summary>
		public enum INSTALLCODE : byte
		{
			CERTIFYERROR = 2,
			DLLINSTALLERROR = 1,
			SUCCESS = 3
		};

		/// <summary>
		/// Used (1) is cast to int and passed to the native SetMode call. NotUsed (2) is kept only
		/// locally, because the PortMode setter calls the driver for other values only.
		/// </summary>
		public enum PORTMODES
		{
			NotUsed = 2,
			Used = 1
		};
		/// <summary>
		/// Thrown by the counter read properties when a native read returns false.
		/// EncoderCounterCh1 catches its own throw, so only CounterPin1 and CounterPin2 let it
		/// reach callers.
		/// </summary>
		public class CheckSumErrorException : Exception
		{
			public CheckSumErrorException()
			{
			}

			public CheckSumErrorException(string message) : base(message) 
			{
			}

			public CheckSumErrorException(string message, Exception inner) : base(message, inner) 
			{
			}
		}

		/// <summary>
		/// Wrapper bound to the A1-prefixed driver exports. A new instance is in NotUsed mode with
		/// speed 10 and touches no hardware until PortMode is set to another value. A width set
		/// while NotUsed is only stored and is not sent when the mode changes later, so set
		/// PortMode before CounterDataWidth.
		/// </summary>
		public class CInputCounterA1
		{
			/// <summary>
			/// Fixed at construction; CounterPin1 and CounterPin2 return 0 unless it is SUCCESS.
			/// </summary>
			private INSTALLCODE install_code;
			/// <summary>
			/// Last speed handed to Initialize, reused whenever the PortMode setter reinitializes
			/// the unit; starts at 10.
			/// </summary>
			private int iCOMSpeed;
			/// <summary>
			/// Cached mode that gates every read and reset. The getter may replace it with whatever
			/// integer the driver reports.
			/// </summary>
			private PORTMODES port_mode;
			/// <summary>
			/// Picks the read path. Because reads test only for Bit32, the unset value 0 takes the
			/// 64-bit path.
			/// </summary>
			private DATAWIDTH datawidth;

			/// <summary>
			/// Only records state; no native call happens here, so construction succeeds even if
			/// the driver cannot be called.
			/// </summary>
			public CInputCounterA1(INSTALLCODE InstallCode)
			{
				install_code = InstallCode;
				port_mode = PORTMODES.NotUsed;
				iCOMSpeed = 10;
			}

			#region PortMode Default = PORTMODES.NotUsed
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// Once the cache holds NotUsed, the driver is never queried again, so only
						// the setter can re-enable the unit. Otherwise the driver's answer
						// replaces the cache. If the native call throws, the exception is
						// swallowed and the previous cached value is returned.
						if (port_mode != PORTMODES.NotUsed)
							port_mode = (PORTMODES)InputCounterA1_GetMode();
						else
							port_mode = PORTMODES.NotUsed;
					}
					catch
					{
					}

					return port_mode;
				}
				set
				{
					try
					{
						// The field is assigned before any native call, so if Initialize or
						// SetMode fails or throws, the object still reports the new mode locally.
						port_mode = value;

						// Initialization comes before SetMode so the unit is set up with the
						// stored speed (10 unless Initialize(int) ran) before the mode is written.
						// Neither boolean result is checked.
						if (port_mode != PORTMODES.NotUsed)
							Initialize(iCOMSpeed);

						if (port_mode != PORTMODES.NotUsed)
							InputCounterA1_SetMode((int)port_mode);
					}
					catch
					{
					}
				}
			}
			#endregion
			#region CounterDataWidth
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return datawidth;
				}
				set
				{
					try
					{
						datawidth = value;
						// Bit32 sends width 1, and any other value, including an unset 0, sends 2.
						// While the mode is NotUsed the && short-circuits, so the width is only
						// stored, with no driver call and no message box.
						if(DATAWIDTH.Bit32 == datawidth)
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterA1_SetCounterDataWidth(1))
							{
								// A false driver result is reported with a blocking message box,
								// not an exception, and the field keeps the new width anyway.
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
						else
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterA1_SetCounterDataWidth(2))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
					}
					catch
					{
					}
				}
			}
			#endregion
			/// <summary>
			/// Resets the stored speed to 10 before initializing, and returns the driver's result
			/// without touching port_mode.
			/// </summary>
			public bool Initialize()
			{
				iCOMSpeed = 10;
				return InputCounterA1_Initial(iCOMSpeed);
			}

			/// <summary>
			/// Stores the speed first so a later PortMode assignment reuses it. For example,
			/// Initialize(20) followed by PortMode = Used calls the native initializer with 20
			/// twice.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				iCOMSpeed = iSpeed;
				return InputCounterA1_Initial(iSpeed);
			}

			/// <summary>
			/// Returns 0 without calling the driver while the mode is NotUsed.
			/// </summary>
			public int GetFirmwareVersion()
			{
				if (port_mode != PORTMODES.NotUsed)
					return InputCounterA1_Firmware();
				else
					return 0;
			}

			/// <summary>
			/// Resets are skipped while the mode is NotUsed; pins are numbered 1 and 2 in the
			/// native call.
			/// </summary>
			public void ResetCounterPin1()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA1_ResetCounter(1);
			}

			public void ResetCounterPin2()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA1_ResetCounter(2);
			}

			/// <summary>
			/// Channel 1 is the only encoder channel this wrapper exposes.
			/// </summary>
			public void ResetEncoderCounterCh1() 
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA1_ResetEncoderCounter(1);
			}

			/// <summary>
			/// Pause passes 1 as the second argument and Run passes 0. Unlike the resets, these
			/// four methods are not gated on port_mode.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterA1_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterA1_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterA1_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterA1_PauseCounter(2, 0);
			}

			#region Counter Value Read Propertys
			public bool StatusCounterPin1
			{
				get
				{
					try
					{
						// Only a driver status of exactly 1 counts as true. A mode other than
						// Used, any other status value, or an exception all give false, and the &&
						// keeps the driver from being called unless the mode is Used.
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterA1_ReadPinStatus(1) == 1))
							return true;
						return false;
					}
						catch
					{
						return false;				
					}																						
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					try
					{
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterA1_ReadPinStatus(2) == 1))
							return true;
						return false;
					}
						catch
					{
						return false;				
					}																		
				}
			}

			public UInt64 CounterPin1
			{
				get
				{
					// Returns 0 when the install code is not SUCCESS or the mode is not Used, so 0
					// also stands for unavailable. There is no catch here, so a false native
					// result reaches the caller as CheckSumErrorException.
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							// A 32-bit result widens to UInt64 unchanged, e.g. 4294967295 stays
							// 4294967295. Every other width, including the unset default, uses the
							// 64-bit call.
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterA1_ReadCounter32(1, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterA1_ReadCounter64(1, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public UInt64 CounterPin2
			{
				get
				{
					// Same path as CounterPin1, with pin 2 passed to the driver.
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterA1_ReadCounter32(2, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterA1_ReadCounter64(2, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public Int64 EncoderCounterCh1 
			{
				get 
				{
					// Unlike the counter pins, this property does not check install_code.
					try
					{
						Int32 SInt32Counter = 0;

						if (port_mode == PORTMODES.Used)
						{
							// The signed 32-bit count widens to Int64, so a negative position such
							// as -5 stays -5. A failed read throws inside this try, and the catch
							// below turns it into 0, so this property never surfaces
							// CheckSumErrorException.
							if(InputCounterA1_ReadEncoderCounter(1, ref SInt32Counter))
								return SInt32Counter;
							else
								throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
						}
						return SInt32Counter;
					}
					catch
					{
						return 0;
					}
				}
			}
			#endregion

			#region DLL_Functions

			/// <summary>
			/// Each import binds to an A1-prefixed export of one driver library at a fixed absolute
			/// path. SetLastError keeps the native error code available through
			/// Marshal.GetLastWin32Error, and bool results marshal as 4-byte Win32 BOOL by default.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_Initial",SetLastError=true)]
			private static extern bool InputCounterA1_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_Firmware",SetLastError=true)]
			private static extern int InputCounterA1_Firmware();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_SetMode",SetLastError=true)]
			private static extern bool InputCounterA1_SetMode(int iMode);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_GetMode",SetLastError=true)]
			private static extern int InputCounterA1_GetMode();

			/// <summary>
			/// The ref argument lets the driver write the counter straight into the caller's local;
			/// the return value only signals success.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ReadCounter32",SetLastError=true)]
			private static extern bool InputCounterA1_ReadCounter32(int iPin, ref UInt32 u32Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ReadCounter64",SetLastError=true)]
			private static extern bool InputCounterA1_ReadCounter64(int iPin, ref UInt64 u64Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ResetCounter",SetLastError=true)]
			private static extern void InputCounterA1_ResetCounter(int iPin);

			/// <summary>
			/// iPause is 1 to pause and 0 to run, as passed by the Pause and Run methods.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_PauseCounter",SetLastError=true)]
			private static extern void InputCounterA1_PauseCounter(int iPin, int iPause);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ReadPinStatus",SetLastError=true)]
			private static extern int InputCounterA1_ReadPinStatus(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ReadEncoderCounter",SetLastError=true)]
			private static extern bool InputCounterA1_ReadEncoderCounter(int iChannel, ref Int32 iCounter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_ResetEncoderCounter",SetLastError=true)]
			private static extern void InputCounterA1_ResetEncoderCounter(int iChannel);

			/// <summary>
			/// iWidth is 1 for 32-bit and 2 for 64-bit, as mapped by the CounterDataWidth setter.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA1_SetCounterDataWidth",SetLastError=true)]
			private static extern bool InputCounterA1_SetCounterDataWidth(int iWidth);



			#endregion
		}

		/// <summary>
		/// Same state handling as CInputCounterA1, bound to the A2-prefixed exports. It keeps its
		/// own mode, width, speed and install code, so changing A1 leaves A2 untouched.
		/// </summary>
		public class CInputCounterA2
		{
			private INSTALLCODE install_code;
			/// <summary>
			/// Reused by the PortMode setter; Initialize() resets it to 10.
			/// </summary>
			private int iCOMSpeed;
			private PORTMODES port_mode;
			private DATAWIDTH datawidth;

			public CInputCounterA2(INSTALLCODE InstallCode)
			{
				install_code = InstallCode;
				port_mode = PORTMODES.NotUsed;
				iCOMSpeed = 10;
			}

			#region PortMode Default = PORTMODES.NotUsed
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// While the cache is NotUsed the driver's A2 mode is never read back. A
						// swallowed exception returns the last cached value.
						if (port_mode != PORTMODES.NotUsed)
							port_mode = (PORTMODES)InputCounterA2_GetMode();
						else
							port_mode = PORTMODES.NotUsed;
					}
					catch
					{
					}
					
					return port_mode;
				}
				set
				{
					try
					{
						port_mode = value;

						// Reinitializes with the stored speed before writing the mode. Setting
						// NotUsed skips both calls and only updates the cache.
						if (port_mode != PORTMODES.NotUsed)
							Initialize(iCOMSpeed);

						if (port_mode != PORTMODES.NotUsed)
							InputCounterA2_SetMode((int)port_mode);
					}
					catch
					{
					}
				}
			}
			#endregion
			#region CounterDataWidth
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return datawidth;
				}
				set
				{
					try
					{
						datawidth = value;
						// An unset or Bit64 width sends 2; the driver is called only when the mode
						// is not NotUsed.
						if(DATAWIDTH.Bit32 == datawidth)
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterA2_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
						else
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterA2_SetCounterDataWidth(2))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
					}
					catch
					{
					}
				}
			}
			#endregion
			public bool Initialize()
			{
				iCOMSpeed = 10;
				return InputCounterA2_Initial(iCOMSpeed);
			}

			/// <summary>
			/// Storing the speed here means a later PortMode change reinitializes with this speed
			/// rather than 10.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				iCOMSpeed = iSpeed;
				return InputCounterA2_Initial(iSpeed);
			}

			public int GetFirmwareVersion()
			{
				if (port_mode != PORTMODES.NotUsed)
					return InputCounterA2_Firmware();
				else
					return 0;
			}

			public void ResetCounterPin1()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA2_ResetCounter(1);
			}

			public void ResetCounterPin2()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA2_ResetCounter(2);
			}

			public void ResetEncoderCounterCh1() 
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterA2_ResetEncoderCounter(1);
			}

			public void PauseCounterPin1()
			{
				// Reaches the driver even while the mode is NotUsed.
				InputCounterA2_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterA2_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterA2_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterA2_PauseCounter(2, 0);
			}

			#region Counter Value Read Propertys
			public bool StatusCounterPin1
			{
				get
				{
					try
					{
						// True only for mode Used and a status of exactly 1; exceptions give
						// false.
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterA2_ReadPinStatus(1) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																						
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					try
					{
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterA2_ReadPinStatus(2) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																		
				}
			}

			public UInt64 CounterPin1
			{
				get
				{
					// 0 is returned both when the install code is not SUCCESS and when the mode is
					// not Used. A failed native read throws to the caller.
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterA2_ReadCounter32(1, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterA2_ReadCounter64(1, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public UInt64 CounterPin2
			{
				get
				{
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterA2_ReadCounter32(2, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterA2_ReadCounter64(2, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public Int64 EncoderCounterCh1 
			{
				get 
				{
					try
					{
						Int32 SInt32Counter = 0;

						if (port_mode == PORTMODES.Used)
						{
							// A failed read is turned into 0 by the catch below, as in the A1
							// wrapper.
							if(InputCounterA2_ReadEncoderCounter(1, ref SInt32Counter))
								return SInt32Counter;
							else
								throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
						}
						return SInt32Counter;
					}
					catch
					{
						return 0;
					}
				}
			}
			#endregion

			#region DLL_Functions

			/// <summary>
			/// A2-prefixed exports of the same driver library, with the same argument meanings as
			/// the A1 set.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_Initial",SetLastError=true)]
			private static extern bool InputCounterA2_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_Firmware",SetLastError=true)]
			private static extern int InputCounterA2_Firmware();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_SetMode",SetLastError=true)]
			private static extern bool InputCounterA2_SetMode(int iMode);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_GetMode",SetLastError=true)]
			private static extern int InputCounterA2_GetMode();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ReadCounter32",SetLastError=true)]
			private static extern bool InputCounterA2_ReadCounter32(int iPin, ref UInt32 u32Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ReadCounter64",SetLastError=true)]
			private static extern bool InputCounterA2_ReadCounter64(int iPin, ref UInt64 u64Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ResetCounter",SetLastError=true)]
			private static extern void InputCounterA2_ResetCounter(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_PauseCounter",SetLastError=true)]
			private static extern void InputCounterA2_PauseCounter(int iPin, int iPause);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ReadPinStatus",SetLastError=true)]
			private static extern int InputCounterA2_ReadPinStatus(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ReadEncoderCounter",SetLastError=true)]
			private static extern bool InputCounterA2_ReadEncoderCounter(int iChannel, ref Int32 iCounter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_ResetEncoderCounter",SetLastError=true)]
			private static extern void InputCounterA2_ResetEncoderCounter(int iChannel);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterA2_SetCounterDataWidth",SetLastError=true)]
			private static extern bool InputCounterA2_SetCounterDataWidth(int iWidth);

			#endregion
		}

		/// <summary>
		/// Same state handling as CInputCounterA1, bound to the B1-prefixed exports, with
		/// independent mode, width and speed.
		/// </summary>
		public class CInputCounterB1
		{
			private INSTALLCODE install_code;
			private int iCOMSpeed;
			private PORTMODES port_mode;
			private DATAWIDTH datawidth;

			public CInputCounterB1(INSTALLCODE InstallCode)
			{
				install_code = InstallCode;
				port_mode = PORTMODES.NotUsed;
				iCOMSpeed = 10;
			}

			#region PortMode Default = PORTMODES.NotUsed
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// A NotUsed cache short-circuits the native query; otherwise the B1 mode
						// reported by the driver replaces the cache.
						if (port_mode != PORTMODES.NotUsed)
							port_mode = (PORTMODES)InputCounterB1_GetMode();
						else
							port_mode = PORTMODES.NotUsed;
					}
					catch
					{
					}
					
					return port_mode;
				}
				set
				{
					try
					{
						// Assigned first, so a failing native call still leaves the requested mode
						// cached.
						port_mode = value;

						if (port_mode != PORTMODES.NotUsed)
							Initialize(iCOMSpeed);

						if (port_mode != PORTMODES.NotUsed)
							InputCounterB1_SetMode((int)port_mode);
					}
					catch
					{
					}
				}
			}
			#endregion
			#region CounterDataWidth
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return datawidth;
				}
				set
				{
					try
					{
						datawidth = value;
						// Only Bit32 maps to 1; everything else maps to 2. A failed driver call
						// shows a message box and keeps the stored width.
						if(DATAWIDTH.Bit32 == datawidth)
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterB1_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
						else
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterB1_SetCounterDataWidth(2))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
					}
					catch
					{
					}
				}
			}
			#endregion
			public bool Initialize()
			{
				iCOMSpeed = 10;
				return InputCounterB1_Initial(iCOMSpeed);
			}

			/// <summary>
			/// Stores the speed for later reinitialization by the PortMode setter before calling
			/// the driver.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				iCOMSpeed = iSpeed;
				return InputCounterB1_Initial(iSpeed);
			}

			public int GetFirmwareVersion()
			{
				if (port_mode != PORTMODES.NotUsed)
					return InputCounterB1_Firmware();
				else
					return 0;
			}

			public void ResetCounterPin1()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB1_ResetCounter(1);
			}

			public void ResetCounterPin2()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB1_ResetCounter(2);
			}

			public void ResetEncoderCounterCh1() 
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB1_ResetEncoderCounter(1);
			}

			public void PauseCounterPin1()
			{
				InputCounterB1_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterB1_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterB1_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterB1_PauseCounter(2, 0);
			}

			#region Counter Value Read Propertys
			public bool StatusCounterPin1
			{
				get
				{
					try
					{
						// The driver status must be exactly 1 while the mode is Used; any other
						// case gives false.
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterB1_ReadPinStatus(1) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																						
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					try
					{
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterB1_ReadPinStatus(2) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																		
				}
			}

			public UInt64 CounterPin1
			{
				get
				{
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							// With the width left at its default 0, this test fails and the 64-bit
							// read is used.
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterB1_ReadCounter32(1, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterB1_ReadCounter64(1, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public UInt64 CounterPin2
			{
				get
				{
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterB1_ReadCounter32(2, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterB1_ReadCounter64(2, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public Int64 EncoderCounterCh1 
			{
				get 
				{
					try
					{
						Int32 SInt32Counter = 0;

						if (port_mode == PORTMODES.Used)
						{
							// Negative encoder counts stay negative after widening to Int64; a
							// failed read becomes 0 in the catch.
							if(InputCounterB1_ReadEncoderCounter(1, ref SInt32Counter))
								return SInt32Counter;
							else
								throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
						}
						return SInt32Counter;
					}
					catch
					{
						return 0;
					}
				}
			}
			#endregion

			#region DLL_Functions

			/// <summary>
			/// B1-prefixed exports of the shared driver library; pin and channel numbers start at
			/// 1.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_Initial",SetLastError=true)]
			private static extern bool InputCounterB1_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_Firmware",SetLastError=true)]
			private static extern int InputCounterB1_Firmware();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_SetMode",SetLastError=true)]
			private static extern bool InputCounterB1_SetMode(int iMode);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_GetMode",SetLastError=true)]
			private static extern int InputCounterB1_GetMode();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ReadCounter32",SetLastError=true)]
			private static extern bool InputCounterB1_ReadCounter32(int iPin, ref UInt32 u32Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ReadCounter64",SetLastError=true)]
			private static extern bool InputCounterB1_ReadCounter64(int iPin, ref UInt64 u64Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ResetCounter",SetLastError=true)]
			private static extern void InputCounterB1_ResetCounter(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_PauseCounter",SetLastError=true)]
			private static extern void InputCounterB1_PauseCounter(int iPin, int iPause);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ReadPinStatus",SetLastError=true)]
			private static extern int InputCounterB1_ReadPinStatus(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ReadEncoderCounter",SetLastError=true)]
			private static extern bool InputCounterB1_ReadEncoderCounter(int iChannel, ref Int32 iCounter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_ResetEncoderCounter",SetLastError=true)]
			private static extern void InputCounterB1_ResetEncoderCounter(int iChannel);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB1_SetCounterDataWidth",SetLastError=true)]
			private static extern bool InputCounterB1_SetCounterDataWidth(int iWidth);

			#endregion
		}

		/// <summary>
		/// Same state handling as CInputCounterA1, bound to the B2-prefixed exports; each of the
		/// four wrappers talks to the hardware independently.
		/// </summary>
		public class CInputCounterB2
		{
			private INSTALLCODE install_code;
			private int iCOMSpeed;
			private PORTMODES port_mode;
			private DATAWIDTH datawidth;

			public CInputCounterB2(INSTALLCODE InstallCode)
			{
				install_code = InstallCode;
				port_mode = PORTMODES.NotUsed;
				iCOMSpeed = 10;
			}

			#region PortMode Default = PORTMODES.NotUsed
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// The driver is only asked for the mode when the cache is not NotUsed;
						// exceptions leave the cache as it was.
						if (port_mode != PORTMODES.NotUsed)
							port_mode = (PORTMODES)InputCounterB2_GetMode();
						else
							port_mode = PORTMODES.NotUsed;
					}
					catch
					{
					}
					
					return port_mode;
				}
				set
				{
					try
					{
						port_mode = value;

						// Setting Used runs Initialize with the stored speed, then SetMode(1).
						// Setting NotUsed makes no native call.
						if (port_mode != PORTMODES.NotUsed)
							Initialize(iCOMSpeed);

						if (port_mode != PORTMODES.NotUsed)
							InputCounterB2_SetMode((int)port_mode);
					}
					catch
					{
					}
				}
			}
			#endregion
			#region CounterDataWidth
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return datawidth;
				}
				set
				{
					try
					{
						datawidth = value;
						// While the mode is NotUsed the width is only stored and is not sent later
						// by the PortMode setter.
						if(DATAWIDTH.Bit32 == datawidth)
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterB2_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
						else
						{
							if((port_mode != PORTMODES.NotUsed) && !InputCounterB2_SetCounterDataWidth(2))
							{
								MessageBox.Show("Counter data width設置錯誤!");
							}
						}
					}
					catch
					{
					}
				}
			}
			#endregion
			public bool Initialize()
			{
				iCOMSpeed = 10;
				return InputCounterB2_Initial(iCOMSpeed);
			}

			/// <summary>
			/// Stores the speed so the next PortMode change reinitializes with it.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				iCOMSpeed = iSpeed;
				return InputCounterB2_Initial(iSpeed);
			}

			public int GetFirmwareVersion()
			{
				if (port_mode != PORTMODES.NotUsed)
					return InputCounterB2_Firmware();
				else
					return 0;
			}

			public void ResetCounterPin1()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB2_ResetCounter(1);
			}

			public void ResetCounterPin2()
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB2_ResetCounter(2);
			}

			public void ResetEncoderCounterCh1() 
			{
				if (port_mode != PORTMODES.NotUsed)
					InputCounterB2_ResetEncoderCounter(1);
			}

			/// <summary>
			/// Pause and run are sent to the driver whatever the cached mode.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterB2_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterB2_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterB2_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterB2_PauseCounter(2, 0);
			}

			#region Counter Value Read Propertys
			public bool StatusCounterPin1
			{
				get
				{
					try
					{
						// Only mode Used and a status of 1 give true; an exception gives false.
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterB2_ReadPinStatus(1) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																						
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					try
					{
						if ((port_mode == PORTMODES.Used) && 
							(InputCounterB2_ReadPinStatus(2) == 1))
							return true;
						return false;
					}
					catch
					{
						return false;				
					}																		
				}
			}

			public UInt64 CounterPin1
			{
				get
				{
					// Without SUCCESS or mode Used this returns 0; a false native read throws
					// CheckSumErrorException to the caller.
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterB2_ReadCounter32(1, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterB2_ReadCounter64(1, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public UInt64 CounterPin2
			{
				get
				{
					if(install_code == INSTALLCODE.SUCCESS)
					{
						UInt32 u32Counter = 0;
						UInt64 u64Counter = 0;
				
						if (port_mode == PORTMODES.Used)
						{
							if (datawidth == DATAWIDTH.Bit32)
							{
								if(InputCounterB2_ReadCounter32(2, ref u32Counter))
									return u32Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
							else 
							{
								if(InputCounterB2_ReadCounter64(2, ref u64Counter))
									return u64Counter;
								else
									throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
							}
						}	
						return 0;
					}	
					return 0;
				}	
			}

			public Int64 EncoderCounterCh1 
			{
				get 
				{
					try
					{
						Int32 SInt32Counter = 0;

						if (port_mode == PORTMODES.Used)
						{
							// The catch below turns a failed read into 0, so callers cannot tell a
							// failure from a zero count.
							if(InputCounterB2_ReadEncoderCounter(1, ref SInt32Counter))
								return SInt32Counter;
							else
								throw new CheckSumErrorException("The checksum of AP433 register on PCI card is bad, please contact your dealer.");
						}
						return SInt32Counter;
					}
					catch
					{
						return 0;
					}
				}
			}
			#endregion

			#region DLL_Functions

			/// <summary>
			/// B2-prefixed exports of the shared driver library, with the same argument meanings as
			/// the other three sets.
			/// </summary>
			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_Initial",SetLastError=true)]
			private static extern bool InputCounterB2_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_Firmware",SetLastError=true)]
			private static extern int InputCounterB2_Firmware();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_SetMode",SetLastError=true)]
			private static extern bool InputCounterB2_SetMode(int iMode);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_GetMode",SetLastError=true)]
			private static extern int InputCounterB2_GetMode();

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ReadCounter32",SetLastError=true)]
			private static extern bool InputCounterB2_ReadCounter32(int iPin, ref UInt32 u32Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ReadCounter64",SetLastError=true)]
			private static extern bool InputCounterB2_ReadCounter64(int iPin, ref UInt64 u64Counter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ResetCounter",SetLastError=true)]
			private static extern void InputCounterB2_ResetCounter(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_PauseCounter",SetLastError=true)]
			private static extern void InputCounterB2_PauseCounter(int iPin, int iPause);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ReadPinStatus",SetLastError=true)]
			private static extern int InputCounterB2_ReadPinStatus(int iPin);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ReadEncoderCounter",SetLastError=true)]
			private static extern bool InputCounterB2_ReadEncoderCounter(int iChannel, ref Int32 iCounter);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_ResetEncoderCounter",SetLastError=true)]
			private static extern void InputCounterB2_ResetEncoderCounter(int iChannel);

			[DllImport("\\Windows\\IEC667HWCON.dll",EntryPoint="InputCounterB2_SetCounterDataWidth",SetLastError=true)]
			private static extern bool InputCounterB2_SetCounterDataWidth(int iWidth);

			#endregion
		}
      
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as DllInstallError, so an exception thrown during extraction leaves that value in
		/// place.
		/// </summary>
		private Hardware.NativeDriverLoader.DriverStatus driver_status;
		/// <summary>
		/// These four wrappers stay null unless driver extraction reports Success.
		/// </summary>
		private CInputCounterB1 InputCounterB1_Object;
		private CInputCounterB2 InputCounterB2_Object;
		private CInputCounterA1 InputCounterA1_Object;
		private CInputCounterA2 InputCounterA2_Object;
		/// <summary>
		/// An extraction failure or a thrown exception leaves all four wrappers null, and the empty
		/// catch lets construction finish. The finally runs InitializeComponent on every path, so
		/// components is always created.
		/// </summary>
		public SmartInputCounter()
		{
			driver_status = Hardware.NativeDriverLoader.DriverStatus.DllInstallError;
			try
			{
				driver_status = Hardware.NativeDriverLoader.ExtractPowerDriver();
				if (driver_status == Hardware.NativeDriverLoader.DriverStatus.Success)
				{
					// Every wrapper is given SUCCESS, since reaching this branch already means the
					// driver was extracted.
					InputCounterB1_Object= new CInputCounterB1(INSTALLCODE.SUCCESS);
					InputCounterB2_Object = new CInputCounterB2(INSTALLCODE.SUCCESS);
					InputCounterA1_Object = new CInputCounterA1(INSTALLCODE.SUCCESS);
					InputCounterA2_Object = new CInputCounterA2(INSTALLCODE.SUCCESS);
				}
			}
			catch
			{
			}
			finally
			{
				InitializeComponent();
			}
		}

		#region Dispose
		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed. The wrappers hold only enums and an int, so
			// there is nothing of theirs to release.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region CInputCounterB1 Matters
		/// <summary>
		/// Null when driver extraction failed, so callers must check before use.
		/// </summary>
		public CInputCounterB1 InputCounterB1
		{
			get {
				return InputCounterB1_Object;
			}
		}
		#endregion
		#region CInputCounterB2 Matters
		/// <summary>
		/// Null under the same condition as InputCounterB1.
		/// </summary>
		public CInputCounterB2 InputCounterB2
		{
			get {
				return InputCounterB2_Object;
			}
		}
		#endregion
		#region CInputCounterA1 Matters
		/// <summary>
		/// Null under the same condition as InputCounterB1.
		/// </summary>
		public CInputCounterA1 InputCounterA1
		{
			get {
				return InputCounterA1_Object;
			}
		}
		#endregion
		#region CInputCounterA2 Matters
		/// <summary>
		/// Null under the same condition as InputCounterB1. All four accessors return the instances
		/// created once in the constructor.
		/// </summary>
		public CInputCounterA2 InputCounterA2
		{
			get {
				return InputCounterA2_Object;
			}
		}
		#endregion

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
