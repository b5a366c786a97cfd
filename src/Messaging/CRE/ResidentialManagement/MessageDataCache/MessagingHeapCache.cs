using System;
using System.Collections;
using System.Text;

namespace Sage.Messaging.CRE.ResidentialManagement.MessageDataCache
{
	/// <summary>
	/// The class represents a HeapCache.
	/// - Implements the IMessageDataCache interface.
	/// - Uses a .NET hashtable as an underlying store.
	/// - Takes one or many strings as a key into the hashtable for
	///   multipart key objects.  Each counts as an argument.
	/// </summary>
	public class MessagingHeapCache: IMessageDataCache
	{
		/// <summary>
		/// Number of arguments as part of the key used to find the value
		/// in the hash table.
		/// </summary>
		private int				intNumberOfArguments;

		/// <summary>
		/// Underlying hash table object used to provide functionality
		/// for this objects interface definitions.
		/// </summary>
		private Hashtable		htCache;

		/// <summary>
		/// Public .Ctor that takes the number of arguments as a key
		/// into the cache as an argument.
		/// </summary>
		public MessagingHeapCache(int NumArgs)
		{
			intNumberOfArguments = NumArgs;
			// Twenty is only the starting capacity, and the table grows as entries are added.
			htCache      = new Hashtable(20);
		}

		/// <summary>
		/// Number of arguments required to get an object out of the cache
		/// Part of the IMessageDataCache interface definition.
		/// </summary>
		public int NumberOfArguments
		{
			get
			{
				return intNumberOfArguments;
			}
		}

		/// <summary>
		/// Implementation of the Insert method.  Used to insert an object
		/// into the cache.
		/// - Takes an object as the value to be inserted.
		/// - Takes one or more keys as arguments.
		/// Part of the IMessageDataCache interface definition.
		/// </summary>
		public bool Insert(object objValue, params object[] args)
		{
			string	strKey = BuildKey(args);

			// Existing entries are never overwritten; a duplicate key leaves the first value in
			// place and returns false.
			if (htCache.ContainsKey(strKey))
			{
				return false;
			}
			
			htCache.Add(strKey, objValue);

			return true;
		}

		/// <summary>
		/// Implementation of the Find method.  Used to pull an object
		/// out of the cache.
		/// - Takes one or more keys as arguments.
		/// - One output parameter for the object if found.
		/// Part of the IMessageDataCache interface definition.
		/// </summary>
		public bool Find(out object objValue, params object[] args)
		{
			string	strKey = BuildKey(args);

			// ContainsKey is checked first so that a stored null value is still reported as found.
			if (htCache.ContainsKey(strKey))
			{
				objValue = htCache[strKey];
				return true;
			}
			else
			{
				// The out parameter must be assigned on every path, so a miss yields null
				// alongside false.
				objValue = null;
				return false;
			}
		}

		/// <summary>
		/// Resets the underlying cache by clearing all entries.
		/// </summary>
		public void Reset()
		{
			htCache.Clear();
		}

		/// <summary>
		/// Builds a string key from an array of key elements.
		/// </summary>
		private string BuildKey(object[] objKeys)
		{
			StringBuilder	strb = new StringBuilder();
			string strKey;

			// Only a lower bound is checked, so extra key parts are accepted and become part of
			// the key. With zero required arguments, an empty argument list builds the empty key.
			if (objKeys.Length < intNumberOfArguments)
			{
				throw new ApplicationException("Too few arguments supplied to Build Key.");
			}

			foreach(object objKey in objKeys)
			{
				// A null key part throws here before the blank check is reached.
				strKey = objKey.ToString();
				// Blank parts are rejected so that an empty element cannot silently drop out of
				// the key.
				if (strKey.Length == 0)
				{
					throw new ApplicationException("Argument cannot be blank.");
				}
				// Each part goes in with its length, so parts split at other places ("AB","C" and
				// "A","BC") build other keys.
				strb.Append(strKey.Length).Append(':').Append(strKey);
			}

			return strb.ToString();
		}
	}
}
