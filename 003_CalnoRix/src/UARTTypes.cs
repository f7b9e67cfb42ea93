namespace CalnoRix
{
	/// <summary>
	/// Check byte added to a frame (SmartUART.ErrorCheckMode).
	/// </summary>
	public enum ErrorCheckKind
	{
		None,
		Sum_8Bit,
		XOR_8Bit,
		Cust_SumMod2_8Bit
	}

	/// <summary>
	/// Where a received frame holds its check byte: HeadErrorCodeOffset bytes from its start, or
	/// TailErrorCodeOffset bytes before its last byte.
	/// </summary>
	public enum ErrorCodeLocation
	{
		Tail,
		Head
	}

	/// <summary>
	/// How frames are delimited (SmartUART.FrameSeparationType).
	/// </summary>
	public enum FrameSeparationKind
	{
		None,
		Special_Symbol_1,
		Special_Symbol_2,
		Byte_Count_ErrCode_Front,
		Byte_Count_ErrCode_Tail,
		Byte_Count_ErrCode_None,
		IEC870_5_101_FT_12_2
	}

	/// <summary>
	/// Video source channel (SmartVideo.SourceChannel).
	/// </summary>
	public enum VideoSource
	{
		CHANNEL1 = 1,
		CHANNEL2,
		CHANNEL3,
		CHANNEL4
	}
}
