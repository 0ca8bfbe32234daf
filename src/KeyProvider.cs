using System;
using System.Security.Cryptography;
using System.Text;

public static class KeyProvider
{
	#region Methods
	// The device's id: a GUID made from the machine's name, the same at every start
	public static string GetDeviceId()
	{
		byte[] arrHash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
		return new Guid(arrHash).ToString();
	}

	// The first three bytes in hex, e.g. "0A-1B-2C"
	public static string BuildCode(byte[] bytes, string strSeparator1, string strSeparator2)
	{
		return bytes[0].ToString("X2") + strSeparator1 + bytes[1].ToString("X2") + strSeparator2 + bytes[2].ToString("X2");
	}
	#endregion
}
