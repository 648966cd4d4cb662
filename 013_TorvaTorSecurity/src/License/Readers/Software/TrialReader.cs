using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security;
using System.Text;
using TorvaTor.Security;
using TorvaTor.Utils;
using TorvaTor.Utils.Crypt;
using FileTools = TorvaTor.Tools.FileTools;
using Logger = TorvaTor.Tools.Logger;
using SettingsProvider = TorvaTor.Tools.SettingsProvider;

namespace TorvaTor.Security.License.Readers.Software
{
	/// <summary>
	/// Represents an abstract trial license reader. This class can be inherited by readers for Windows, Mac OS X or Linux.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	internal abstract class TrialReader
	{
		#region Methods

		/// <summary>
		/// Writes date info to the first source.
		/// </summary>
		/// <param name="value">Feature to write date about.</param>
		/// <param name="date">Date value to write.</param>
		/// <returns>True, if record has successfully been created, otherwise false.</returns>
		internal abstract bool SetToFirstSource(FeatureInfo.Feautures value, DateTime date);

		/// <summary>
		/// Reads data info from the first source.
		/// </summary>
		/// <param name="feature">Feature to read date about.</param>
		/// <returns>DateTime object if succeeded to read, otherwise DateTime.MinValue.</returns>
		internal abstract DateTime GetFromFirstSource(FeatureInfo.Feautures feature);

		/// <summary>
		/// Writes date info to the second source, the last usage info file.
		/// </summary>
		/// <param name="feature">Feature to write date about.</param>
		/// <param name="date">Date value to write.</param>
		/// <returns>True, if record has successfully been created, otherwise false.</returns>
		internal bool SetToSecondSource(FeatureInfo.Feautures feature, DateTime date)
		{
			// Content is "id°" plus encrypted ticks, then every character is encrypted again.
			// GetFromSecondSource undoes both steps.
			var sb = new StringBuilder();
			var text = string.Format("{0}°{1}", feature.GetId(),
				CryptProvider.Encrypt(date.Ticks.ToString(CultureInfo.InvariantCulture),
					CryptAlgorithm.Msdn));

			// And we're encrypting symbol by symbol, because we don't know what's the length of the text parameter
			foreach (var symbol in text)
			{
				sb.Append(CryptProvider.Encrypt(symbol.ToString(CultureInfo.InvariantCulture), CryptAlgorithm.Msdn));
			}

			return FileTools.FileSetText(feature.GetLastUsageInfoFilePath(), null, sb, false);
		}

		/// <summary>
		/// Writes date info to the third source.
		/// </summary>
		/// <param name="feature">Feature to write date about.</param>
		/// <param name="date">Date value to write.</param>
		/// <returns>True, if record has successfully been created, otherwise false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		internal bool SetToThirdSource(FeatureInfo.Feautures feature, DateTime date)
		{
			try
			{
				// The key is "MCHASH" followed by the feature's string form, under section
				// LICENSE. Only ArgumentException and SecurityException are caught; anything else
				// propagates.
				SettingsProvider.Software.Ini.SetValue("LICENSE", "MCHASH" + feature, CryptProvider.Encrypt(date.Ticks.ToString(CultureInfo.InvariantCulture), CryptAlgorithm.Msdn));
			}
			catch(ArgumentException e)
			{
				Logger.Error(e, "TrialReaderWin, SetToThirdSource");
				return false;
			}
			catch (SecurityException e)
			{
				Logger.Error(e, "TrialReaderWin, SetToThirdSource");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads date info from the second source, the last usage info file.
		/// </summary>
		/// <param name="feature">Feature to read date about.</param>
		/// <returns>DateTime object if succeeded to read, otherwise DateTime.MinValue.</returns>
		internal DateTime GetFromSecondSource(FeatureInfo.Feautures feature)
		{
			var dateToReturn = DateTime.MinValue;
			var sb = new StringBuilder();

			var text = FileTools.FileGetPlainText(feature.GetLastUsageInfoFilePath());

			// A length that is not a multiple of 44 cannot be whole symbol blocks and is rejected
			// at once.
			if (text.Length % 44 != 0)
			{
				return DateTime.MinValue;
			}

			// Decrypt it
			while (text.Length >= 44)
			{
				var str = CryptProvider.Decrypt(text.Substring(0, 44), CryptAlgorithm.Msdn);

				if (str == null)
				{
					return dateToReturn;
				}

				sb.Append(str);
				text = text.Substring(44);
			}

			text = sb.ToString();
			long date;

			// Decoded text must be a 32-character id, a separator and a 44-character encrypted
			// tick count: 32 + 1 + 44 = 77. The id must match the feature, ignoring case.
			if (text.Length == 77 && long.TryParse(CryptProvider.Decrypt(text.Substring(33), CryptAlgorithm.Msdn), out date) && text.Substring(0, 32).Equals(feature.GetId(), StringComparison.OrdinalIgnoreCase))
			{
				dateToReturn = new DateTime(date);
			}

			return dateToReturn;
		}

		/// <summary>
		/// Reads date info from the third source.
		/// </summary>
		/// <param name="feature">Feature to read date about.</param>
		/// <returns>DateTime object if succeeded to read, otherwise DateTime.MinValue.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		internal DateTime GetFromThirdSource(FeatureInfo.Feautures feature)
		{
			var dateToReturn = DateTime.MinValue;

			try
			{
				long date;
				var str = SettingsProvider.Software.Ini.GetValue("LICENSE", "MCHASH" + feature, string.Empty, true);

				// A missing or blank value yields MinValue without attempting decryption.
				if (string.IsNullOrWhiteSpace(str))
				{
					return dateToReturn;
				}
				str = CryptProvider.Decrypt(str, CryptAlgorithm.Msdn);

				if (!string.IsNullOrWhiteSpace(str) && long.TryParse(str, out date))
				{
					dateToReturn = new DateTime(date);
				}
			}
			catch (ArgumentException e)
			{
				Logger.Error(e, "TrialReaderWin, GetFromThirdSource");
			}
			catch (SecurityException e)
			{
				Logger.Error(e, "TrialReaderWin, GetFromThirdSource");
			}
			return dateToReturn;
		}

		#endregion
	}
}
