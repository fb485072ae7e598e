/*
 * Checks a password against the minimum length, mixed-case, digit and special-character rules held
 * in the first Global row of the working configuration. With no Global row nothing is required:
 * the minimum length is 0 and every password passes.
 */
using System;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// The server's password rules, from the Global row of the working configuration.
	/// </summary>
	internal class PasswordPolicy
	{
		private readonly ConfigDataSet config;

		public PasswordPolicy(ConfigDataSet config)
		{
			this.config = config;
		}

		private ConfigDataSet.GlobalRow Global
		{
			// Read on each access, so a rule edited in the working configuration applies to the
			// next check.
			get { return config.Global.Count > 0 ? config.Global[0] : null; }
		}

		public int PasswordMinLength
		{
			get { return Global != null ? Global.PasswordMinLength : 0; }
		}

		/// <summary>
		/// What the password lacks under the rules; null if it meets them.
		/// </summary>
		public string CheckPasswordStrength(string password)
		{
			ConfigDataSet.GlobalRow global = Global;
			if (global == null)
				return null;
			// A null password is checked as empty, so it fails a minimum length above 0 and any
			// character rule that is switched on.
			password = password ?? "";
			if (password.Length < global.PasswordMinLength)
				return "The password must have at least " + global.PasswordMinLength + " characters.";
			bool upper = false, lower = false, digit = false, special = false;
			foreach (char c in password)
			{
				upper |= char.IsUpper(c);
				lower |= char.IsLower(c);
				digit |= char.IsDigit(c);
				// Anything that is not a letter or digit counts as special, spaces included: "ab
				// cd" has one.
				special |= !char.IsLetterOrDigit(c);
			}
			// Rules are checked in this order, and only the first unmet one is reported.
			if (global.PasswordMixedCase && !(upper && lower))
				return "The password must have both upper-case and lower-case letters.";
			if (global.PasswordDigit && !digit)
				return "The password must have at least one digit.";
			if (global.PasswordSpecial && !special)
				return "The password must have at least one character that is neither a letter nor a digit.";
			return null;
		}
	}
}
