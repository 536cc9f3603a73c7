using System;
using System.IO;
using System.Security.Cryptography;

class Hashes
{
  /// <summary>
  /// Computes the reflected CRC32 (polynomial 0xEDB88320, start value and final inversion all
  /// ones); the file is closed and exceptions from opening or reading propagate to the caller.
  /// </summary>
  public static uint CRC32_File(string sFileName)
  {
	 //
	 // Computes the CRC32 value of a file
	 //

	 // Generate CRC32 table
	 long[] Crc32Table = new long[256];
	 long DWPOLY = 0xEDB88320L;
	 long dwCrc;
	 int i = 0, j = 0;

	 // Each table entry is the CRC of one byte value after eight shift steps; entry 0 stays 0.
	 for (i = 0; i < 256; i++)
	 {
		dwCrc = i;
		for (j = 8; j > 0; j--) 
		{
		   if ((dwCrc & 1) == 1)
		   {
			  dwCrc = (dwCrc >> 1) ^ DWPOLY;
		   } else {
			  dwCrc >>= 1;
		   }
		}
		Crc32Table[i] = dwCrc;
	 }

	 // Force .NET to interpret as unsigned - open file
	 long lngFileSize;
	 int BuffSize = 4096;
	  byte[] abytFileBytes;
	 
	  using (FileStream bfr = new FileStream(sFileName,FileMode.Open, FileAccess.Read)) {
	     lngFileSize = bfr.Length;
		 
		 // Calculate CRC32
	     dwCrc = 0xFFFFFFFF;
	     while (lngFileSize > 0)
	     {
		    // The last chunk shrinks to the remaining bytes, e.g. a 5000-byte file is read as 4096
		    // then 904.
		    if (lngFileSize < BuffSize) BuffSize = (int) lngFileSize;
		    abytFileBytes = new byte[BuffSize];
		    // The return value of Read is not checked; the loop assumes each call fills the
		    // buffer.
		    bfr.Read(abytFileBytes, 0, BuffSize);

		    for (i = 0; i < BuffSize; i++)
		    {
			   // Shift the CRC right one byte and xor in the table entry picked by the low byte
			   // xor the input byte.
			   dwCrc = ((dwCrc & 0xFFFFFF00) >> 8) & 0x00FFFFFF ^ Crc32Table[(abytFileBytes[i]) ^ (dwCrc & 0xFF)];
		    }

		    lngFileSize = lngFileSize - BuffSize;
	     }

		 // Reverse data
		 dwCrc = (-dwCrc) - 1;
	     return (uint) dwCrc;
	  }
  }

	/// <summary>
	/// Calculate the MD5 hash from a file.
	/// </summary>
	public static string MD5_File(string sFileName)
	{
		// Like CRC32_File, these methods close the file and let exceptions from opening or reading
		// propagate to the caller.
		using (FileStream fin = File.OpenRead(sFileName))
		{
			MD5        md5       = new MD5CryptoServiceProvider();
			byte[]     abytHash  = md5.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}


	/// <summary>
	/// Calculate the SHA1 hash from a file.
	/// </summary>
	public static string SHA1_File(string sFileName)
	{
		using (FileStream fin = File.OpenRead(sFileName))
		{
			SHA1       sha1      = new SHA1Managed();
			byte[]     abytHash  = sha1.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}
	
	/// <summary>
	/// Calculate the SHA256 hash from a file.
	/// </summary>
	public static string SHA256_File(string sFileName)
	{
		using (FileStream fin = File.OpenRead(sFileName))
		{
			SHA256     sha256    = new SHA256Managed();
			byte[]     abytHash  = sha256.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}
	
	/// <summary>
	/// Calculate the SHA384 hash from a file.
	/// </summary>
	public static string SHA384_File(string sFileName)
	{
		using (FileStream fin = File.OpenRead(sFileName))
		{
			SHA384     sha384    = new SHA384Managed();
			byte[]     abytHash  = sha384.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}
	
	/// <summary>
	/// Calculate the SHA512 hash from a file.
	/// </summary>
	public static string SHA512_File(string sFileName)
	{
		using (FileStream fin = File.OpenRead(sFileName))
		{
			SHA512     sha512    = new SHA512Managed();
			byte[]     abytHash  = sha512.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}
	
	/// <summary>
	/// Calculate the RipeMD160 hash from a file.
	/// </summary>
	public static string RipeMD160_File(string sFileName)
	{
		using (FileStream fin = File.OpenRead(sFileName))
		{
			RIPEMD160  ripemd    = new RIPEMD160Managed();
			byte[]     abytHash  = ripemd.ComputeHash(fin);

			// convert to printable string
			return BitConverter.ToString(abytHash).Replace("-", "").ToUpper();
		}
	}
}
