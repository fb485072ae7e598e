namespace WinApi
{
	/// <summary>
	/// The native types of the fields that NativeStructReader reads.
	/// </summary>
	internal enum WinApiDataType
	{
		@int,
		fileTime,
		pointer,
		handle,
		hwnd
	}
}
