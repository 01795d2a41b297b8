using System;
using System.Security.Cryptography;
using System.Text;

public class Md5
{
	/// <summary>
	/// The MD5 of the text's UTF-8 bytes, as 32 lowercase hex digits.
	/// </summary>
	public static string Md5Sum ( string strToEncrypt )
	{
		byte[] hashBytes = MD5.HashData ( Encoding.UTF8.GetBytes ( strToEncrypt ) );
		return Convert.ToHexString ( hashBytes ).ToLowerInvariant ();
	} //Md5Sum()
} //Md5
