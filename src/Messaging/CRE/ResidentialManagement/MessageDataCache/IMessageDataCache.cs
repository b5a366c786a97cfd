/*
 * Defines a cache contract where values are inserted, found and cleared by multipart argument
 * keys.
 */
namespace Sage.Messaging.CRE.ResidentialManagement.MessageDataCache
{
	public interface IMessageDataCache
	{
		int NumberOfArguments
		{
			get;
		}

		bool Insert(object objValue, params object[] args);
		bool Find(out object objValue, params object[] args);
		void Reset();
	}
}
