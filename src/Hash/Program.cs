using System;
using System.IO;


namespace Hash
{
	class Program
	{
		/// <summary>
		///  # Structure holding the command line options.
		/// </summary>
		private struct AppSettings
		{
			// Options
			
			/// <summary>
			/// Don't output the filename.
			/// </summary>
			public bool     bOutNoFileName;

			/// <summary>
			/// Output CRC32 as number.
			/// </summary>
			public bool     bOutCrc32AsNumber;

			
			/// <summary>
			/// Number of checksums to generate.
			/// </summary>
			public int      iGenCount;


			/// <summary>
			/// Generate CRC32 checksum.
			/// </summary>
			public bool     bGenCRC32;

			/// <summary>
			/// Generate MD5.
			/// </summary>
			public bool     bGenMD5;
			
			/// <summary>
			/// Generate SHA1.
			/// </summary>
			public bool     bGenSHA1;
			
			/// <summary>
			/// Generate SHA256.
			/// </summary>
			public bool     bGenSHA256;
			
			/// <summary>
			/// Generate SHA384.
			/// </summary>
			public bool     bGenSHA384;
			
			/// <summary>
			/// Generate SHA512.
			/// </summary>
			public bool     bGenSHA512;
			
			/// <summary>
			/// Generate RipeMD160.
			/// </summary>
			public bool     bGenRipeMD160;
		}


		// Functions
		/// <summary>
		/// Process the source files.
		/// </summary>
		/// <param name="Settings">Commandline options.</param>
		/// <param name="aFileNames">Filenames.</param>
		/// <returns>Returns true if no failures occured.</returns>
		private static bool ProcessFiles(AppSettings Settings, string[] aFileNames)
		{
			// Missing or unreadable files print a message and are skipped; the method still returns
			// true, so callers cannot detect failures.
			for (int i = 0; i < aFileNames.Length; i++)
			{
				// Make sure each file exists
				if (!File.Exists(aFileNames[i]))
				{
					Console.WriteLine("File \"{0}\" not found.", aFileNames[i]);
				}
				else
				{
					try
					{
						uint lngResult;
						string sResult = "";
						string sOut = "";

						// More than one SUM requested?
						if (Settings.iGenCount > 1)
						{
							// With several sums the output starts with the file name, and each sum
							// follows on its own indented line.
							sOut = aFileNames[i] + ":";
						}

						// Process file CRC32
						if (Settings.bGenCRC32)
						{
							lngResult = Hashes.CRC32_File(aFileNames[i]);
						
							if (Settings.bOutCrc32AsNumber) {
								sResult = lngResult.ToString();
							} else {
							    // Hex is padded to 8 digits so leading zeros show, e.g. 0x1A2B becomes
							    // 00001A2B.
							    sResult = lngResult.ToString("X").PadLeft(8, '0');
							}

							// Add to out
							if (Settings.iGenCount > 1)
							{
								// Single-sum runs skip sOut and print sResult directly, which still
								// holds the last sum computed.
								sOut = sOut + "\r\n  CRC32:     " + sResult;
							}
						}

						// Process file MD5
						if (Settings.bGenMD5)
						{
							sResult = Hashes.MD5_File(aFileNames[i]);

							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  MD5:       " + sResult;
							}
						}

						// Process file RipeMD160
						if (Settings.bGenRipeMD160)
						{
							sResult = Hashes.RipeMD160_File(aFileNames[i]);
						
							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  RipeMD160: " + sResult;
							}
						}

						// Process file SHA1
						if (Settings.bGenSHA1)
						{
							sResult = Hashes.SHA1_File(aFileNames[i]);

							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  SHA1:      " + sResult;
							}
						}

						// Process file SHA256
						if (Settings.bGenSHA256)
						{
							sResult = Hashes.SHA256_File(aFileNames[i]);

							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  SHA256:    " + sResult;
							}
						}
					
						// Process file SHA384
						if (Settings.bGenSHA384)
						{
							sResult = Hashes.SHA384_File(aFileNames[i]);
						
							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  SHA384:    " + sResult;
							}
						}
					
						// Process file SHA512
						if (Settings.bGenSHA512)
						{
							sResult = Hashes.SHA512_File(aFileNames[i]);
						
							// Add to out
							if (Settings.iGenCount > 1)
							{
								sOut = sOut + "\r\n  SHA512:    " + sResult;
							}
						}

						// Show result
						if (Settings.iGenCount == 1)
						{
							// Only one sum is to be generated
							if (Settings.bOutNoFileName)
							{
								// The /f option only takes effect here; with several sums the file
								// name is always printed.
								Console.WriteLine("{0}", sResult);
							} else {
							    Console.WriteLine("{0} {1}", sResult, aFileNames[i]);
							}
						} else {
						    // Multiple sums generated

							Console.WriteLine(sOut);
						
							// A blank line separates file blocks, but none follows the last file.
							if (i < aFileNames.Length - 1)
							{
								Console.WriteLine("");
							}
						}
					}
					catch (Exception e)
					{
						// An unreadable file is reported like a missing one, and the rest go on.
						Console.WriteLine("File \"{0}\" could not be read: {1}", aFileNames[i], e.Message);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Display commandline help.
		/// </summary>
		private static void ShowHelp()
		{
			Console.WriteLine("Hash 1.0");
			Console.WriteLine("Calculates various hash values from files.");
			Console.WriteLine("Copyright © 2007 Alex Sample");
			Console.WriteLine("<info@alexsample.example> (www.alexsample.example)");
			Console.WriteLine("");
			Console.WriteLine("Usage:");
			Console.WriteLine("  HASH [/crc32 [/crcn]|/md5|/rmd160|/sha1|/sha256|/sha384|/sha512] [/f] <Filename>");
			Console.WriteLine("");
			Console.WriteLine("Options:");
			Console.WriteLine("  /a       Generates all checksums.");
			Console.WriteLine("  /crc32   Generates the CRC32 checksum.");
			Console.WriteLine("  /md5     Generates the MD5 hash.");
			Console.WriteLine("  /rmd160  Generates the RipeMD160 hash.");
			Console.WriteLine("  /sha1    Generates the SHA1 hash.");
			Console.WriteLine("  /sha256  Generates the SHA256 hash.");
			Console.WriteLine("  /sha384  Generates the SHA384 hash.");
			Console.WriteLine("  /sha512  Generates the SHA512 hash.");
			Console.WriteLine("  /f       Do not output the filename (works with a single hash method only).");
			Console.WriteLine("  /crcn    Output the CRC32 values as a number.");
		}

		// This is the "main" function equal
		private static void Main(string[] args)
		{
			AppSettings Settings;
			string[] aFileNames;
			
			// Parse commandline options
			aFileNames = CmdLine.GetNonOptionArgs(args);		// Filenames

			// Option names are matched case-insensitively and may be prefixed by /, - or --.
			if (CmdLine.OptionExists(args, "f")) {
				Settings.bOutNoFileName			= true;
			} else {
    			Settings.bOutNoFileName			= false;
			}

			if (CmdLine.OptionExists(args, "crcn")) {
				Settings.bOutCrc32AsNumber		= true;
			} else {
    			Settings.bOutCrc32AsNumber		= false;
			}

			if (CmdLine.OptionExists(args, "crc32")) {
				Settings.bGenCRC32				= true;
			} else {
    			Settings.bGenCRC32				= false;
			}
			
			if (CmdLine.OptionExists(args, "md5")) {
				Settings.bGenMD5				= true;
			} else {
    			Settings.bGenMD5				= false;
			}
			
			if (CmdLine.OptionExists(args, "rmd160")) {
				Settings.bGenRipeMD160			= true;
			} else {
    			Settings.bGenRipeMD160			= false;
			}
			
			if (CmdLine.OptionExists(args, "sha1")) {
				Settings.bGenSHA1				= true;
			} else {
    			Settings.bGenSHA1				= false;
			}
			
			if (CmdLine.OptionExists(args, "sha256")) {
				Settings.bGenSHA256				= true;
			} else {
    			Settings.bGenSHA256				= false;
			}
			
			if (CmdLine.OptionExists(args, "sha384"))
            {
				Settings.bGenSHA384				= true;
			} else {
    			Settings.bGenSHA384				= false;
			}
			
			if (CmdLine.OptionExists(args, "sha512")) {
				Settings.bGenSHA512				= true;
			} else {
    			Settings.bGenSHA512				= false;
			}
			
			// /a only turns flags on, so combining it with single options changes nothing.
			if (CmdLine.OptionExists(args, "a")) {
				// Generate all
				
				Settings.bGenCRC32		= true;
				Settings.bGenMD5		= true;
				Settings.bGenRipeMD160	= true;
				Settings.bGenSHA1		= true;
				Settings.bGenSHA256		= true;
				Settings.bGenSHA384		= true;
				Settings.bGenSHA512		= true;
			}

			// Count number of sums to generate (can't trust the user to remember what options checked) :)
			Settings.iGenCount = 0;
			// iGenCount drives the layout in ProcessFiles: 1 prints "sum filename", more prints a
			// block per file.
			if (Settings.bGenCRC32)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenMD5)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenRipeMD160)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenSHA1)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenSHA256)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenSHA384)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}
			if (Settings.bGenSHA512)
			{
				Settings.iGenCount = Settings.iGenCount + 1;
			}

			// No sum checked - use md5 by default
			if (Settings.iGenCount < 1)
			{
				Settings.bGenMD5 = true;
				Settings.iGenCount = 1;
			}

			// Quit if no args
			if (aFileNames.Length < 1) {
				ShowHelp();
				return;
			}

			// help requested?
			if (CmdLine.OptionExists(args, "?") || CmdLine.OptionExists(args, "help")) {
				ShowHelp();
				return;
			}
		
			// Process files
			ProcessFiles(Settings, aFileNames);
		}
	}
}
