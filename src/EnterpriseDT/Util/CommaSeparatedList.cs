using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// Joins items into one string and splits such a string into items. Split items are trimmed;
	/// empty items are kept.
	/// </summary>
	public static class CommaSeparatedList
	{
		private const string DefaultSeparator = ",";

		public static string ToString(IEnumerable items)
		{
			return ToString(items, DefaultSeparator);
		}

		public static string ToString(IEnumerable items, string separator)
		{
			return ToString(items, separator, "", "");
		}

		/// <summary>
		/// Each item stands between prefix and suffix; the separator stands between items.
		/// </summary>
		public static string ToString(IEnumerable items, string separator, string prefix, string suffix)
		{
			StringBuilder text = new StringBuilder();
			bool first = true;
			foreach (object item in items)
			{
				if (!first)
					text.Append(separator);
				text.Append(prefix).Append(item).Append(suffix);
				first = false;
			}
			return text.ToString();
		}

		public static string ToString<T>(IEnumerable<T> items, string separator, string prefix)
		{
			return ToString(items, separator, prefix, "");
		}

		public static string ToString<T>(IEnumerable<T> items, ItemToString<T> itemToString)
		{
			return ToString(items, DefaultSeparator, itemToString);
		}

		public static string ToString<T>(IEnumerable<T> items, string separator, ItemToString<T> itemToString)
		{
			List<string> texts = new List<string>();
			foreach (T item in items)
				texts.Add(itemToString(item));
			return ToString(texts, separator);
		}

		public static string[] FromString(string text)
		{
			return FromString<string>(text, delegate(string s) { return s; }, DefaultSeparator, null, null);
		}

		/// <summary>
		/// Splits the text at the separator and parses each item, less the prefix and suffix it
		/// stands between, when they are given. An empty text has no items.
		/// </summary>
		public static T[] FromString<T>(string text, ItemParser<T> parser, string separator, string prefix, string suffix)
		{
			if (string.IsNullOrEmpty(text))
				return new T[0];
			string[] parts = text.Split(new string[] { separator }, StringSplitOptions.None);
			T[] items = new T[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i].Trim();
				if (!string.IsNullOrEmpty(prefix) && part.StartsWith(prefix))
					part = part.Substring(prefix.Length);
				if (!string.IsNullOrEmpty(suffix) && part.EndsWith(suffix))
					part = part.Substring(0, part.Length - suffix.Length);
				items[i] = parser(part);
			}
			return items;
		}
	}
}
