using System;
using System.Collections;
using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// A strongly-typed list of values to be matched against server
	/// replies. 
	/// </summary>
	public class ServerStrings : CollectionBase
	{
		/// <summary>
		/// Holds a single handler. SetListChangedHandler replaces it rather than combining
		/// delegates.
		/// </summary>
		private PropertyChangedEventHandler listChangedHandler;

		/// <summary>
		/// Adds a string to the collection
		/// </summary>
		/// <param name="str">The string to add</param>
		public void Add(string str)
		{
			List.Add(str);
			OnCollectionChanged();
		}

		/// <summary>
		/// Adds a range of strings to the collection
		/// </summary>
		/// <param name="strs">The strings to add</param>
		public void AddRange(string[] strs)
		{
			foreach (string str in strs)
				List.Add(str);
			// One change notification for the whole range, not one per string.
			OnCollectionChanged();
		}

		/// <summary>
		/// Checks for existance of a string
		/// </summary>
		public bool Contains(string str)
		{
			return this.List.Contains(str);
		}

		/// <summary>
		/// Copies the collection into a new array
		/// </summary>
		/// <param name="array">The array to copy into</param>
		/// <param name="index">The index into the array to start placing
		/// results</param>
		public void CopyTo(string[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Gets the index of an occurrence of a string
		/// </summary>
		/// <param name="str">The string to look for</param>
		/// <returns>The index, if found</returns>
		public int IndexOf(string str)
		{
			return List.IndexOf(str);
		}

		/// <summary>
		/// Inserts a string into the collection
		/// </summary>
		/// <param name="index">The index to insert at</param>
		/// <param name="str">The string to insert</param>
		public void Insert(int index, string str)
		{
			List.Insert(index, str);
			OnCollectionChanged();
		}

		/// <summary>
		/// Indexer on integers
		/// </summary>
		public string this [int index] 
		{
			get
			{
				return (string) List[index];
			}
			set
			{
				string curr = (string) List[index];
				// Assigning an equal string raises no change notification.
				if (curr != value) 
				{
					List[index] = value;
					OnCollectionChanged();
				}
			}
		}

		/// <summary>
		/// Removes a string from the collection
		/// </summary>
		/// <param name="str">The string to remove</param>
		public void Remove(string str)
		{
			List.Remove(str);
			// Notifies even when the string was not in the list.
			OnCollectionChanged();
		}

		/// <summary>
		/// Internal method called by client code of this class to parse the 
		/// supplied string against the collection of values.
		/// </summary>
		/// <param name="reply">The string to parse</param>
		/// <returns>True when this string value is matched in the text</returns>
		public bool Matches(string reply)
		{
			// Matching is a case-insensitive substring test, and a null reply throws here. An
			// empty string in the list matches every reply, since IndexOf of an empty string
			// returns 0.
			string replyUC = reply.ToUpper();

			for (int i=0; i<Count; i++)
			{
				string curr = this[i];
				if (replyUC.IndexOf(curr.ToUpper()) >= 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Sinks the collection changed event
		/// </summary>
		private void OnCollectionChanged()
		{
			if (listChangedHandler != null)
				listChangedHandler(this, new PropertyChangedEventArgs(null));
		}

		internal PropertyChangedEventHandler GetListChangedHandler()
		{
			return listChangedHandler;
		}

		internal void SetListChangedHandler(PropertyChangedEventHandler value)
		{
			listChangedHandler = value;
		}
	}
}
