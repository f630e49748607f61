namespace Alrinor.Spider.Communication.DataDispatcher
{
	/// <summary>
	/// Event ids of the transfers sent through the data dispatcher.
	/// </summary>
	public enum EventTypes
	{
		RoverFixCollectionEventType
	}
}
