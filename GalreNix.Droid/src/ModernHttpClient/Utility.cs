/*
 * Decides whether a host name matches a name pattern that may hold one '*', comparing
 * case-insensitively in the invariant culture. Without a star the whole strings are compared. With
 * a star, the host must end with the text after the star and start with the text before it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Java.IO;
using Java.Net;
using Java.Security.Cert;
using Javax.Net.Ssl;
using Console = System.Console;

namespace ModernHttpClient
{
		static class Utility
	{
		public static bool
		MatchHostnameToPattern(string hostname, string pattern)
		{
			var wildcardStart = pattern.IndexOf('*');
			if (wildcardStart == -1)
				return String.Compare(hostname, pattern, true, System.Globalization.CultureInfo.InvariantCulture) == 0;

			// A star must be the last character or sit right before a dot, so a pattern like
			// "f*o.com" is rejected.
			if (wildcardStart != pattern.Length - 1 && pattern[wildcardStart + 1] != '.')
				return false;

			// Patterns holding more than one star never match.
			var secondWildcard = pattern.IndexOf('*', wildcardStart + 1);
			if (secondWildcard != -1)
				return false;

			var dottedSuffix = pattern.Substring(wildcardStart+1);

			var dotStart = hostname.Length - dottedSuffix.Length;
			// The host must be strictly longer than the suffix, so "example.com" fails against
			// "*.example.com".
			if (dotStart <= 0)
				return false;

			if (String.Compare(hostname, dotStart, dottedSuffix, 0, dottedSuffix.Length, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
				return false;

			if (wildcardStart == 0)
			{
				var nodotIdx = hostname.IndexOf('.');
				return nodotIdx == -1 || nodotIdx >= hostname.Length - dottedSuffix.Length;
			}

			// For a star after some text, such as "w*.example.com", the host must also begin with
			// that text ("w").
			var prefix = pattern.Substring(0, wildcardStart);
			return String.Compare(hostname, 0, prefix, 0, prefix.Length, true, System.Globalization.CultureInfo.InvariantCulture) == 0;
		}
	}
}
