/*
 * Wraps the preview, still capture, encoding and picture adjustment functions of a native video
 * DLL as a component. Construction extracts the power driver and, only when that returns
 * CALNORIX_ANSIAPI, the video driver, storing the power status in eFileResult. Initialization must
 * be called before the channel and picture properties reach the native side; until then those
 * properties only update their fields. Some methods check eFileResult and return false when it is
 * not CALNORIX_ANSIAPI, while the rest call the native DLL directly.
 */
using System;
using System.Runtime.InteropServices;
using Hardware;

namespace CalnoRix
{
	public class SmartVideo : System.ComponentModel.Component
	{
		public SmartVideo()
		{
			// Starts as the failure status, so the gated methods return false if extraction
			// throws.
			eFileResult = NativeDriverLoader.DriverStatus.CALNORIX_API_ERROR;
			InitializeComponent();

			nPreviewWindowHandle = IntPtr.Zero;
			eSourceChannel = SmartVideo.INPUTCHANNEL.CHANNEL1;
			// These defaults (128, 0, 128, 128, channel 1) are only stored. No native call is made
			// for them here.
			iBrightnessControl = 128;
			iHueControl = 0;
			iContrastControl = 128;
			iColorSaturationControl = 128;
			// Stays false until Initialization runs. Until then the channel and picture setters
			// only update their fields.
			bInitialization = false;

			try
			{
				// The video driver is extracted only when this returns CALNORIX_ANSIAPI. The
				// result of ExtractVideoDriver is ignored.
				eFileResult = NativeDriverLoader.ExtractPowerDriver();
				if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				{
					NativeDriverLoader.ExtractVideoDriver();
				}
			}
			catch ( Exception except )
			{
				except.ToString();
			}
		}

		/// <summary>
		/// Same steps as the parameterless constructor, after registering this component with the
		/// given container.
		/// </summary>
		public SmartVideo( System.ComponentModel.IContainer container )
		{
			eFileResult = NativeDriverLoader.DriverStatus.CALNORIX_API_ERROR;
			container.Add( this );
			InitializeComponent();

			nPreviewWindowHandle = IntPtr.Zero;
			eSourceChannel = SmartVideo.INPUTCHANNEL.CHANNEL1;
			iBrightnessControl = 128;
			iHueControl = 0;
			iContrastControl = 128;
			iColorSaturationControl = 128;
			bInitialization = false;

			try
			{
				eFileResult = NativeDriverLoader.ExtractPowerDriver();
				if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				{
					NativeDriverLoader.ExtractVideoDriver();
				}
			}
			catch ( Exception except )
			{
				except.ToString();
			}
		}
		//-------------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the last value given to PreviewWindowHandle. It is not sent to native code until
		/// that setter is used.
		/// </summary>
		private IntPtr nPreviewWindowHandle;
		private SmartVideo.INPUTCHANNEL eSourceChannel;
		private int iBrightnessControl;
		private int iHueControl;
		private int iContrastControl;
		private int iColorSaturationControl;
		private bool bInitialization;
		private NativeDriverLoader.DriverStatus eFileResult;

		//-------------------------------------------------------------------

		public enum CAPTURERESOLUTIONS
		{
			CAPTURE160X96	= 0,	
				CAPTURE192X144		,
				CAPTURE240X144		,
				CAPTURE256X192		,
				CAPTURE320X192		,
				CAPTURE320X240		,
				CAPTURE448X336		,
				CAPTURE480X288		,
				CAPTURE560X336		,
				CAPTURE576X432		,
				CAPTURE640X384		,
				CAPTURE640X480		,
				CAPTURE720X480
		};


	
		/// <summary>
		/// Sent as a position index in the same way: PREVIEW320X240 is 5 and PREVIEW800X600 is 16.
		/// The list has entries the capture list lacks, so indexes differ between the two enums.
		/// </summary>
		public enum PREVIEWRESOLUTIONS
		{
			PREVIEW160X96	= 0,	
				PREVIEW192X144		,
				PREVIEW240X144		,
				PREVIEW256X192		,
				PREVIEW320X192		,
				PREVIEW320X240		,
				PREVIEW380X228		,
				PREVIEW448X336		,
				PREVIEW480X288		,
				PREVIEW512X384		,
				PREVIEW560X336		,
				PREVIEW576X432		,
				PREVIEW640X384		,
				PREVIEW640X480		,
				PREVIEW720X480      ,
				PREVIEW800X480		,
				PREVIEW800X600	
		};

		/// <summary>
		/// Numbered from 1, and the number is passed unchanged to SetSourceChannel.
		/// </summary>
		public enum INPUTCHANNEL
		{
			CHANNEL1 = 1,
			CHANNEL2 = 2,
			CHANNEL3 = 3,
			CHANNEL4 = 4, 
		};
		//-------------------------------------------------------------------
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "Initialization")]
		private static extern bool NativeInitialization( int eCurPreviewResolution );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetPreviewWindowHandle( IntPtr nIntPtrHandle );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "Play")]
		private static extern bool NativePlay();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "Stop")]
		private static extern bool NativeStop();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "SetPreviewResolution")]
		private static extern bool NativeSetPreviewResolution( int eCurPreviewResolution );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "GetPreviewResolution")]
		private static extern void NativeGetPreviewResolution( ref int iWidth, ref int iHeight );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "SetCaptureResolution")]
		private static extern bool NativeSetCaptureResolution( int eCurCaptureResolution );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "GetCaptureResolution")]
		private static extern void NativeGetCaptureResolution( ref int iWidth, ref int iHeight );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "ImageMemoryCapture1")]
		private static extern bool NativeImageMemoryCapture( byte[] byteRGB565Color );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "CaptureStillImage")]
		private static extern bool NativeCaptureStillImage( String strImgPathName );

		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "SetEncodingParameter1")]
		private static extern void NativeSetEncodingParameter1( String strOutFilePathName, uint iframe_rate, uint ibitrate );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "SetEncodingParameter2")]
		private static extern void NativeSetEncodingParameter2( uint igop_num, uint iIntraqp, uint iqpmax, float fgamma );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "InitEncoding")]
		private static extern bool NativeInitEncoding();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "RunEncoding")]
		private static extern bool NativeRunEncoding();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "EndEncoding")]
		private static extern bool NativeEndEncoding();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "StopEncoding")]
		private static extern bool NativeStopEncoding();
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetSourceChannel( int eCurChannel );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetBrightnessControl( int iBrightnessControl );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetHueControl( int iHueControl );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetContrastControl( int iContrastControl );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll")]
		private static extern void SetColorSaturationControl( int iColorSaturationControl );
		[DllImport("\\Windows\\SmartVideoCoreDll.dll", EntryPoint = "SetDefaultControl")]
		private static extern void NativeSetDefaultControl();	
	
		//-------------------------------------------------------------------
		public bool Initialization( PREVIEWRESOLUTIONS ePreviewResolution )
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
			{
				bInitialization = true;
				return NativeInitialization( ( int )ePreviewResolution );
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The setter stores the handle and passes it to native code with no driver-status or
		/// initialization check. Exceptions are swallowed.
		/// </summary>
		public IntPtr PreviewWindowHandle
		{
			get
			{
				return nPreviewWindowHandle;
			}
			set
			{
				try
				{
					nPreviewWindowHandle = value;
					SetPreviewWindowHandle( nPreviewWindowHandle );
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
		}


		public bool Play()
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				return NativePlay();
			else
				return false;
		}

		/// <summary>
		/// Unlike Play, has no eFileResult check.
		/// </summary>
		public bool Stop()
		{
			return NativeStop();
		}


		public bool SetPreviewResolution( SmartVideo.PREVIEWRESOLUTIONS ePreviewResolution )
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				return NativeSetPreviewResolution( ( int )ePreviewResolution );
			else
				return false;
		}

		/// <summary>
		/// Both values are filled in by the native call. The caller's values are passed in by
		/// reference.
		/// </summary>
		public void GetPreviewResolution( ref int pWidth, ref int pHeight)
		{
			NativeGetPreviewResolution( ref  pWidth , ref  pHeight );
		}
		

		public bool SetCaptureResolution( SmartVideo.CAPTURERESOLUTIONS eCaptureResolution )
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				return NativeSetCaptureResolution( ( int )eCaptureResolution );
			else
				return false;
		}

		/// <summary>
		/// Like GetPreviewResolution, with no status check.
		/// </summary>
		public void GetCaptureResolution( ref int pWidth, ref int pHeight)
		{
			NativeGetCaptureResolution( ref  pWidth , ref  pHeight );
		}

		/// <summary>
		/// The caller supplies the buffer. This wrapper does not check the buffer's size before the
		/// native code fills it.
		/// </summary>
		public bool ImageMemoryCapture( byte [] pRawByte )
		{
			return NativeImageMemoryCapture( pRawByte );
		}

		public bool CaptureStillImage( String strImgPathName )	
		{
			return NativeCaptureStillImage( strImgPathName );
		}
		//------------------------------
		public void SetEncodingParameter1( String strOutFilePathName, uint iframe_rate, uint ibitrate)
		{
			NativeSetEncodingParameter1( strOutFilePathName, iframe_rate, ibitrate);
		}

		public void SetEncodingParameter2( uint igop_num, uint iIntraqp, uint iqpmax, float fgamma )
		{
			NativeSetEncodingParameter2( igop_num, iIntraqp, iqpmax, fgamma );
		}

		public bool InitEncoding()
		{
			return NativeInitEncoding(); 
		}

		/// <summary>
		/// RunEncoding is gated on eFileResult. The other encoding calls go straight to the native
		/// DLL.
		/// </summary>
		public bool RunEncoding()
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				return NativeRunEncoding();
			else
				return false;
		}

		public bool EndEncoding()
		{
			return NativeEndEncoding();
		}

		public bool StopEncoding()
		{
			return NativeStopEncoding();
		}

		//-------------------------------------------------------------------


		public SmartVideo.INPUTCHANNEL SourceChannel
		{
			set
			{
				eSourceChannel = value;
				try
				{
					if ( bInitialization == true )
						SetSourceChannel( ( int )( eSourceChannel ) );
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return eSourceChannel;
			}
		}


		/// <summary>
		/// Same pattern as SourceChannel. The value is not range-checked here and goes unchanged to
		/// the native call.
		/// </summary>
		public int BrightnessControl
		{
			set
			{
				try
				{
					iBrightnessControl = value;
					if( bInitialization == true )
					{
						SetBrightnessControl( iBrightnessControl );
					}
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return iBrightnessControl;
			}
		}

		/// <summary>
		/// Its default is 0, unlike the other three picture values at 128.
		/// </summary>
		public int HueControl
		{
			set
			{
				try
				{
					iHueControl = value;
					if( bInitialization == true )
					{
						SetHueControl( iHueControl );
					}
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return iHueControl;
			}
		}

		public int ContrastControl
		{
			set
			{
				try
				{
					iContrastControl = value;
					if( bInitialization == true )
					{
						SetContrastControl( iContrastControl );
					}
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return iContrastControl;
			}
		}

		public int ColorSaturationControl
		{
			set
			{
				try
				{
					iColorSaturationControl = value;
					if( bInitialization == true )
					{
						SetColorSaturationControl( iColorSaturationControl );
					}
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return iColorSaturationControl;
			}
		}


		/// <summary>
		/// Resets the fields to the constructor defaults and calls the native reset even before
		/// Initialization, with no status check.
		/// </summary>
		public void SetDefaultControl()
		{
			iBrightnessControl		= 128;
			iHueControl				= 0;
			iContrastControl		= 128;
			iColorSaturationControl	= 128;

			NativeSetDefaultControl();
		}
	}
}
