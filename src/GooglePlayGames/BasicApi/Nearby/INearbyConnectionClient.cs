namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Success is 0; members number in declared order, so inserting one renumbers those after it.
	/// </summary>
	public enum InitializationStatus
	{
		// Initialized successfully ready to make other calls
		Success,
		// API use is suspended, must update to Google Play Services and Nearby
		// Device tp ready.
		VersionUpdateRequired,
		// API Initialization failed due to some internal error not known by
		// application and not recoverable.
		InternalError,
	}

	public interface IDiscoveryListener
	{
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		void OnEndpointLost(string lostEndpointId);
	}

	public interface IMessageListener
	{
		void OnMessageReceived(string remoteEndpointId, byte[] data,
			bool isReliableMessage);

		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}
}
