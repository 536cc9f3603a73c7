/*
 * Each test gets a new instance, so the constructor builds a fresh folder holding "abc" and "nine"
 * and Dispose deletes it afterwards. A test passes an argument string to Run, which starts
 * Hash.exe in that folder and returns its whole standard output. The test then compares that
 * output exactly with the expected text. Run also requires exit code zero, so a failed run fails
 * the test before any output is checked.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the built Hash.exe under mono as a user does, in a temporary folder with files the test
// writes. Expected sums are published test vectors or were computed with Python's hashlib/zlib.
public class HashTests : IDisposable
{
	const string AbcMD5 = "900150983CD24FB0D6963F7D28E17F72";
	const string AbcRMD160 = "8EB208F7E05D987A9B044A8E98C6B087F15A0BFC";
	const string AbcSHA1 = "A9993E364706816ABA3E25717850C26C9CD0D89D";
	const string AbcSHA256 = "BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD";
	const string AbcSHA384 = "CB00753F45A35E8BB5A03D699AC65007272C32AB0EDED1631A8B605A43FF5BED8086072BA1E7CC2358BAECA134C825A7";
	const string AbcSHA512 = "DDAF35A193617ABACC417349AE20413112E6FA4E89A97EA20A9EEEE64B55D39A2192992A274FC1A836BA3C23A3FEEBBD454D4423643CE80E2A9AC94FA54CA49F";
	const string NineMD5 = "25F9E794323B453885F5181F1B624D0B";

	/// <summary>
	/// The random name keeps each instance's folder separate, and because it is the working
	/// directory, tests pass bare file names.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public HashTests()
	{
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "abc"), "abc");
		File.WriteAllText(Path.Combine(dir, "nine"), "123456789");
	}

	public void Dispose()
	{
		// The recursive delete also removes files a test wrote itself, such as "big".
		Directory.Delete(dir, true);
	}

	string Run(string args)
	{
		ProcessStartInfo start = new ProcessStartInfo("mono",
			"\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hash.exe") + "\" " + args);
		start.WorkingDirectory = dir;
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		using (Process p = Process.Start(start))
		{
			// Output is read to the end before waiting, because a child that fills the redirected
			// pipe would otherwise block and WaitForExit would never return.
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
			// CRLF is folded to LF so every expectation can use "\n".
			return output.Replace("\r\n", "\n");
		}
	}

	/// <summary>
	/// Without an option the sum is MD5. /crcn prints CRC32 in decimal, so 0xCBF43926 becomes
	/// 3421780262. /f drops the file name from one-line output.
	/// </summary>
	[Theory]
	[InlineData("/crc32 nine", "CBF43926 nine")]
	[InlineData("/md5 abc", AbcMD5 + " abc")]
	[InlineData("/rmd160 abc", AbcRMD160 + " abc")]
	[InlineData("/sha1 abc", AbcSHA1 + " abc")]
	[InlineData("/sha256 abc", AbcSHA256 + " abc")]
	[InlineData("/sha384 abc", AbcSHA384 + " abc")]
	[InlineData("/sha512 abc", AbcSHA512 + " abc")]
	[InlineData("abc nine", AbcMD5 + " abc\n" + NineMD5 + " nine")]
	[InlineData("/crc32 /crcn nine", "3421780262 nine")]
	[InlineData("/sha1 /f abc", AbcSHA1)]
	public void OneSumPrintsALineAFile(string args, string expected)
	{
		Assert.Equal(expected + "\n", Run(args));
	}

	/// <summary>
	/// /f leaves the block form unchanged. Blocks are separated by a blank line and labels are
	/// padded to one column.
	/// </summary>
	[Theory]
	[InlineData("/crc32 /md5 abc nine")]
	[InlineData("/crc32 /md5 /f abc nine")]
	public void SeveralSumsPrintABlockAFile(string args)
	{
		Assert.Equal("abc:\n  CRC32:     352441C2\n  MD5:       " + AbcMD5 + "\n\n"
			+ "nine:\n  CRC32:     CBF43926\n  MD5:       " + NineMD5 + "\n", Run(args));
	}

	[Fact]
	public void AllGivesEverySum()
	{
		Assert.Equal("abc:\n  CRC32:     352441C2\n  MD5:       " + AbcMD5 + "\n  RipeMD160: " + AbcRMD160
			+ "\n  SHA1:      " + AbcSHA1 + "\n  SHA256:    " + AbcSHA256 + "\n  SHA384:    " + AbcSHA384
			+ "\n  SHA512:    " + AbcSHA512 + "\n", Run("/a abc"));
	}

	[Theory]
	[InlineData("/? abc")]
	[InlineData("/help abc")]
	[InlineData("/md5")]
	public void HelpIsShown(string args)
	{
		// Help still exits with zero. The MD5 check confirms that no file was summed after help.
		string output = Run(args);
		Assert.StartsWith("Hash 1.0\n", output);
		Assert.Contains("Usage:", output);
		Assert.DoesNotContain(AbcMD5, output);
	}

	[Fact]
	public void MissingFileIsReportedAndTheRestSummed()
	{
		// The missing file is reported on standard output and the run continues with a zero exit
		// code.
		Assert.Equal("File \"gone\" not found.\n" + AbcMD5 + " abc\n", Run("gone abc"));
	}

	[Theory]
	[InlineData("-SHA1 abc")]
	[InlineData("--Sha1 abc")]
	[InlineData("/sHa1 abc")]
	public void OptionsTakeAnyPrefixAndCase(string args)
	{
		Assert.Equal(AbcSHA1 + " abc\n", Run(args));
	}

	[Fact]
	public void Crc32ReadsPastOneBuffer()
	{
		byte[] data = new byte[10000];
		for (int i = 0; i < data.Length; i++)
			data[i] = (byte)(i % 251);
		File.WriteAllBytes(Path.Combine(dir, "big"), data);
		Assert.Equal("A5BB3071 big\n", Run("/crc32 big"));
	}
}
