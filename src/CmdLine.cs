/*
 * Splits a command-line argument array into plain arguments and switches, where a switch starts
 * with '-', '--' or '/'. Each lookup scans the whole array again. The two-argument overloads match
 * switch names case-insensitively.
 */
using System;


class CmdLine
{
	/// <summary>
	/// Handles Command Line Parameters.
	/// </summary>
	public static string[] GetNonOptionArgs(string[] args)
	{
		string[] result = new string[0];
		
		foreach (string a in args)
		{
			if (a.Length >= 1)
			{
				if (a[0] != '/' && a[0] != '-') {
					// The array grows by one slot per plain argument, so the original order is
					// kept; empty strings are skipped by the length check.
					Array.Resize(ref result, result.Length+1);
					result[result.Length-1] = a;
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Determines if an option/switch <b>exists</b> in CmdLine.
	/// </summary>
	/// <param name='args'>CmdLine</param>
	/// <param name='sOption'>Desired option</param>
	/// <param name='bCaseSensitive'>Compare case-sensitively.</param>
	/// <returns>Returns TRUE if the option exists</returns>
	public static bool OptionExists(string[] args, string sOption, bool bCaseSensitive)
	{
		foreach (string a in args)
		{
			if (a.Length >= 1)
			{
				string x;

				if (a[0] == '-') {
					x = a.Substring(1);
				
    				if (a.Length > 1) {
					    // "--md5", "-md5" and "/md5" all reduce to "md5"; a lone "-" or "/"
					    // reduces to "".
					    if (a[1] == '-') {
						    x = a.Substring(2);
					    }
					}
				} else if (a[0] == '/') {
    				x = a.Substring(1);
				} else {
				    continue;
				}
				
				if (bCaseSensitive) {
                    if (x == sOption)
                        return true;
				} else {
                    // Lowercasing both sides lets "/MD5" match "md5".
                    if (x.ToLower() == sOption.ToLower())
                        return true;
				}
			}
		}
		
		return false;
	}

    public static bool OptionExists(string[] args, string sOption)  {
        return OptionExists(args, sOption, false);
    }
	
	/// <summary>
	/// Returns the argument <b>after</b> the desired option.
	/// </summary>
	/// <param name='args'>CmdLine</param>
	/// <param name='sOption'>Desired option</param>
	/// <returns>Desired argument.</returns>
	public static string GetNextNonOptionArg(string[] args, string sOption, bool bCaseSensitive)
	{
        bool bFound = false;

		foreach (string a in args)
		{
			if (a.Length >= 1)
			{
				string x;

				if (a[0] == '-') {
					x = a.Substring(1);
				
    				if (a.Length > 1) {
					    if (a[1] == '-') {
						    x = a.Substring(2);
					    }
					}
				} else if (a[0] == '/') {
    				x = a.Substring(1);
				} else {
				    // After a match, the first later plain argument is returned even if other
				    // switches come between: {"/o","-v","out.txt"} with "o" gives "out.txt".
				    if (bFound)  {
						return a;						
					} else {
					    continue;
					}
				}
				
				if (bCaseSensitive) {
                    if (x == sOption)  {
                        bFound = true;
					}
				} else {
                    if (x.ToLower() == sOption.ToLower())  {
                        bFound = true;
					}
				}
			}
		}
		
		// An empty string means the switch was absent or no plain argument followed it.
		return "";
	}

    public static string GetNextNonOptionArg(string[] args, string sOption)  {
        return GetNextNonOptionArg(args, sOption, false);
    }
}
