namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// The compression of an SSH stream: none, zlib from the start ("zlib"), or zlib once the
	/// user is authenticated ("zlib@openssh.com").
	/// </summary>
	internal enum CompressionType
	{
		None,
		Zlib,
		DelayedZlib
	}
}
