using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames
{
	/// <summary>
	/// Internal hook for platform-specific client code. The IntPtr arguments are raw native
	/// pointers; the runtime does not track what they point to, so the caller keeps the underlying
	/// API client alive for the whole call.
	/// </summary>
	internal interface IClientImpl
	{
		Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(BasicApi.PlayGamesClientConfiguration clientConfig);

		TokenClient CreateTokenClient(bool reset);

		/// <summary>
		/// Returns void: the stats reach the caller only through callback, together with a
		/// CommonStatusCodes value to check before PlayerStats is read.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);

		/// <summary>
		/// Accepts any Gravity value, including a cast of several OR-ed members, because the enum
		/// type itself checks nothing.
		/// </summary>
		void SetGravityForPopups(IntPtr apiClient, BasicApi.Gravity gravity);
	}

	/// <summary>
	/// Internal callback-style reporter: the outcome comes back through the Action&lt;bool&gt;, not
	/// a return value, so the call may return before the report completes.
	/// </summary>
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

	namespace BasicApi
	{
		/// <summary>This enum specifies where data in savedgames should be read from.</summary>
		public enum DataSource
		{
			/// <summary>
			/// ReadCacheOrNetwork is 0, so an unset DataSource field, or default(DataSource), means
			/// ReadCacheOrNetwork.
			/// </summary>
			ReadCacheOrNetwork = 0,
			/// <summary>
			/// Explicit values fix the numbers, so adding a member elsewhere does not shift them.
			/// </summary>
			ReadNetworkOnly = 1,
		}

		/// <summary>
		///  Tells the API where to display popups. If login is required,
		///  the UI will always appear at the center.
		/// </summary>
		public enum Gravity
		{
			/// <summary>
			/// These are bit patterns, not a sequence: TOP 48 is 0x30 and BOTTOM 80 is 0x50, and
			/// the two share bit 0x10.
			/// </summary>
			TOP = 48,
			BOTTOM = 80,
			/// <summary>
			/// LEFT 3 (binary 011) and RIGHT 5 (binary 101) both contain bit 1, the value of
			/// CENTER_HORIZONTAL, so (g &amp; CENTER_HORIZONTAL) != 0 is also true for LEFT and
			/// RIGHT; compare with == when one member is meant.
			/// </summary>
			LEFT = 3,
			RIGHT = 5,
			/// <summary>
			/// With no [Flags] attribute, ToString of a combined value such as TOP |
			/// CENTER_HORIZONTAL, 49, prints the number rather than member names.
			/// </summary>
			CENTER_HORIZONTAL = 1
		}

		/// <summary>
		/// A delegate invoked when an invitation is received.
		/// After this delegate, the next action should be to call
		/// <see cref="PlayGamesPlatform.AcceptInvitation"/> exactly once
		/// if you want to accept the invitation or
		/// <see cref="PlayGamesPlatform.RejectInvitation"/> exactly once
		/// if you want to reject it.
		/// </summary>
		public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

		/// <summary>Collections of leaderboards you can access</summary>
		public enum LeaderboardCollection
		{
			/// <summary>
			/// Starts at 1: default(LeaderboardCollection) is 0, which names no member, so a field
			/// has to be assigned before use.
			/// </summary>
			Public = 1,
			Social = 2
		}

		/// <summary>
		/// These values specify the "start" of a leaderboard query.
		/// </summary>
		public enum LeaderboardStart
		{
			/// <summary>
			/// Also starts at 1; a zero value matches neither TopScores nor PlayerCentered.
			/// </summary>
			TopScores = 1,
			PlayerCentered = 2,
		}

		/// <summary>
		/// These values specify the timespan over which a leaderboard is
		/// defined.  At the end of each timespan, leaderboard ranks are reset.
		/// </summary>
		public enum LeaderboardTimeSpan
		{
			/// <summary>
			/// Values 1 to 3 grow with the span length, so Daily &lt; Weekly &lt; AllTime holds
			/// numerically; zero names no member.
			/// </summary>
			Daily = 1,
			Weekly = 2,
			AllTime = 3,
		}

		/// <summary>
		/// Specifies what kind of capture is requested or available for this game.
		/// </summary>
		public enum VideoCaptureMode
		{
			/// <summary>
			/// Unknown is -1, so default(VideoCaptureMode) is File (0), not Unknown; a field meant
			/// to start unknown has to be set to Unknown explicitly.
			/// </summary>
			Unknown = -1,
			File = 0,
			Stream = 1,
		}

		/// <summary>
		/// Specifies what state of screen recording.
		/// </summary>
		public enum VideoCaptureOverlayState
		{
			/// <summary>
			/// No member has value 0, so default(VideoCaptureOverlayState) matches none of them;
			/// Unknown is -1, and Shown to Dismissed run 1 to 4.
			/// </summary>
			Unknown = -1,
			/// <summary>
			/// show the system overlay action.
			/// </summary>
			Shown = 1,
			/// <summary>
			/// overlay recording was started. start recording.
			/// </summary>
			Started = 2,
			/// <summary>
			/// overlay recording was stopped. Stop recording. Show sharing UI.
			/// </summary>
			Stopped = 3,
			/// <summary>
			/// overlay dismissed, no more action needed by the game.
			/// </summary>
			Dismissed = 4
		}

		/// <summary>
		/// This provides the preferencfe of what Quality level to start with when capturing a video.
		/// </summary>
		public enum VideoQualityLevel
		{
			/// <summary>
			/// Quality level is not known.
			/// </summary>
			Unknown = -1,
			/// <summary>
			/// SD is 0, so an unset VideoQualityLevel reads as SD rather than Unknown.
			/// </summary>
			SD = 0,
			HD = 1,
			XHD = 2,
			FullHD = 3,
		}
	}

	namespace BasicApi.Events
	{
		/// <summary>
		/// This interfaces represents an instance of the Events API.
		/// </summary>
		public interface IEventsClient
		{
			/// <summary>
			/// Fetches the events.
			/// </summary>
			/// <param name="source">Whether to load events from just the local cache or from the network</param>
			/// <param name="callback">The callback invoked when operation is complete.</param>
			void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

			/// <summary>
			/// Fetches the event specified by the eventId.
			/// </summary>
			/// <param name="source">Whether to load events from just the local cache or from the network</param>
			/// <param name="eventId">The id of the event to be fetched.</param>
			/// <param name="callback">The callback invoked when operation is complete.</param>
			void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

			/// <summary>
			/// Increments the event with the given id.  If the event is not found, no
			/// state is updated locally, and no network call is made.
			/// </summary>
			/// <param name="eventId">The id of the event to be incremented.</param>
			/// <param name="stepsToIncrement">The number of steps to increment the event.</param>
			void IncrementEvent(string eventId, uint stepsToIncrement);
		}

		/// <summary>
		/// Specifies the visibility of the event.
		/// </summary>
		public enum EventVisibility
		{
			/// <summary>
			/// Starts at 1; a zero EventVisibility is neither hidden nor revealed.
			/// </summary>
			Hidden = 1,   // unrevealed
			Revealed = 2, // revealed
		}
	}

	namespace BasicApi.Multiplayer
	{
		/// <summary>
		/// Same shape as InvitationReceivedDelegate: the received object plus a bool flag for
		/// automatic handling.
		/// </summary>
		public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
	}

	namespace BasicApi.Nearby
	{
		/// <summary>
		/// Initialization status.
		/// </summary>
		public enum InitializationStatus
		{
			/// <summary>
			/// Initialization was successful.
			/// </summary>
			Success = 0,
			/// <summary>
			/// App update required.
			/// </summary>
			VersionUpdateRequired = 1,
			/// <summary>
			/// Internal error trying to initialize.
			/// </summary>
			InternalError = 2,
		}

		/// <summary>
		/// A handler to receive discovery events in a running discovery instance.
		/// </summary>
		public interface IDiscoveryListener
		{
			/// <summary>
			/// Called when an endpoint is discovered.
			/// </summary>
			///
			/// <param name="discoveredEndpoint">details of endpoint that was discovered</param>
			void OnEndpointFound(EndpointDetails discoveredEndpoint);

			/// <summary>
			/// Called when an endpoint is lost, e.g. it's moved out of range for discovery
			/// <param name="lostEndpointId">the endpoint ID that was lost.</param>
			void OnEndpointLost(string lostEndpointId);
		}

		/// <summary>
		/// A handler to receive messages. (In future additional events may be added).
		/// </summary>
		public interface IMessageListener
		{
			/// <summary>
			/// Called when a message is received from another endpoint.
			/// </summary>
			/// <param name="remoteEndpointId">identifier for the endpoint sending the message</param>
			/// <param name="data">the data in the message</param>
			/// <param name="isReliableMessage">whether the message was sent reliably</param>
			void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

			/// <summary>
			/// Called when a remote endpoint is disconnected. No additional
			/// messages will be received from the endpoint that is passed to this
			/// event callback once the event has fired.
			/// </summary>
			void OnRemoteEndpointDisconnected(string remoteEndpointId);
		}
	}

	namespace BasicApi.SavedGame
	{
		/// <summary>
		/// A callback that is triggered when resolving a conflict. The IConflictResolver that is passed back
		/// identifies which resolver to use when passing back the resolution.
		///
		/// <param name="resolver">the IConflictResolver to use to pass resolution</param>
		/// <param name="original">The server's version of the saved game before conflict.</param>
		/// <param name="originalData">The data from the server's version of the saved game before conflict.</param>
		/// <param name="unmerged">The client's version of the saved game before merging with conflict.</param>
		/// <param name="unmergedData">The data from the client's version of the saved game before merging with conflict.</param>
		/// </summary>
		public delegate void ConflictCallback(IConflictResolver resolver,
											ISavedGameMetadata original,
											byte[] originalData,
											ISavedGameMetadata unmerged,
											byte[] unmergedData);

		/// <summary>
		/// These are the strategies that can be used to resolve conflicts when opening a SavedGame.
		/// These affect the behavior of the ISavedGameClient.OpenWithAutomaticConflictResolution
		/// method.
		/// </summary>
		public enum ConflictResolutionStrategy
		{
			/// <summary>
			/// Use this strategy to automatically choose the saved game that has the longest playtime
			/// when there is a conflict.
			/// </summary>
			UseLongestPlaytime = 0,

			/// <summary>
			/// Use this strategy to automatically choose the saved game that is the common root to the
			/// diverging unmerged saved games.
			/// </summary>
			UseOriginal = 1,

			/// <summary>
			/// Use this strategy to automatically choose the latest unmerged saved game when there are
			/// conflicts.
			/// </summary>
			UseUnmerged = 2,

			/// <summary>
			/// Use this strategy to require manual conflict resolution when there are conflicts
			/// when opening a saved game.  Note that using this strategy requires using
			/// ISavedGameClient.OpenWithManualConflictResolution instead
			/// of ISavedGameClient.OpenWithAutomaticConflictResolution.
			/// </summary>
			UseManual = 3,

			/// <summary>
			/// Use this strategy to automatically choose the latest played game (based on the server
			/// timestamp of the latest save) when there is a conflict opening a saved game.
			/// </summary>
			UseLastKnownGood = 4,

			/// <summary>
			/// Use this strategy to automatically choose the latest played game (based on the server
			/// timestamp of the latest save) when there is a conflict opening a saved game.
			///
			/// This is the same as UseLastKnownGood, it just has a better name.
			/// UseLastKnownGood is deprecated.
			/// </summary>
			UseMostRecentlySaved = 5,
		}

		/// <summary>
		/// This is a handle provided to resolve a conflict with saved game data.  Once a saved game
		/// is opened ISavedGameClient.OpenWithManualConflictResolutionByGame and a conflict is
		/// detected, the IConflictResolver will be provided.  When the game is able to resolve
		/// the conflict, it can call the ChooseMetadata or ResolveConflict methods to resolve the
		/// conflict.  Failure to call one of the above methods will result in the first opened
		/// saved game being returned from the call to
		/// ISavedGameClient.OpenWithManualConflictResolution and will leave the data in a conflicted
		/// state.
		/// </summary>
		public interface IConflictResolver
		{
			/// <summary>
			/// This method is used to resolve a conflict by picking one of the two saved games.  This
			/// method is used instead of ResolveConflict when the user wishes to pick one of the two
			/// versions of the saved game that are in conflict and use the data from that game.
			/// </summary>
			/// <param name="chosenMetadata">The metadata that represents the saved game to keep.  This
			/// is returned from that completion call of OpenWithManualConflictResolutionByGame.</param>
			void ChooseMetadata(ISavedGameMetadata chosenMetadata);

			/// <summary>
			/// This method is used to resolve a conflict between two saved games by providing
			/// updated metadata and data for the new saved game state.
			/// </summary>
			/// <param name="chosenMetadata">The metadata that represents to the saved game that the
			/// resolution will be stored in. This is returned from that completion call of
			/// OpenWithManualConflictResolution.
			/// <param name="metadataUpdate">The updated metadata to store to the saved game. This
			/// can typically be a SavedGameMetadataUpdate.Builder that was passed in through the
			/// <see cref="OpenWithManualConflictResolution"/> method.</param>
			/// <param name="updatedData">The data to store to the cloud resolving the conflict.</param>
			void ResolveConflict(ISavedGameMetadata chosenMetadata,
								SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
		}

		/// <summary>
		/// An interface that provides access to methods to read and write binary data to the
		/// storage provided by the underlying platform. For implementations that are provided
		/// by the Google Play Games SDK, the data will be stored in the cloud.
		/// </summary>
		public interface ISavedGameClient
		{
			/// <summary>
			/// Shows UI to select saved games. This can be used to select existing saved games that
			/// can be used as a starting point for the game, or to create new saved games based on
			/// the given uiTitle, or to remove saved games.
			///
			/// <param name="uiTitle">the title to show to the user when selecting a saved game</param>
			/// <param name="maxDisplayedSavedGames">the maximum number of displayed saved games that can be
			/// displayed.</param>
			/// <param name="showCreateSaveUI">this parameter determines whether the UI has the
			/// ability to create new saved games from the displayed UI.  Note that if no
			/// saved games can be found and showCreateSaveUI is true, the create save UI will be
			/// shown instead of the select UI view.</param>
			/// <param name="showDeleteSaveUI">this parameter determines whether the UI has the
			/// ability to delete saved games.  Note that even if this value is true, no deletion
			/// UI will be shown if there are no existing saved games to delete.</param>
			/// <param name="callback">a callback to invoke when choosing is finished</param>
			/// </summary>
			void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
									bool showCreateSaveUI, bool showDeleteSaveUI,
									Action<SelectUIStatus, ISavedGameMetadata> callback);

			#region open

			/// <summary>
			/// Opens a saved game with the given name and performs automatic resolution of any
			/// conflicts found. This method will try to avoid conflicts and will automatically retry
			/// after some conflict are found. If a conflict occurs when committing an update,
			/// conflict resolution will be used to resolve the conflict.
			/// Valid filenames for saved games consist of the following pattern
			///  [0-9a-zA-Z-._~] and be between 1 and 100 characters inclusive.
			///
			/// <param name="filename">the name of the saved game file to open</param>
			/// <param name="source">the data source to use when opening a saved game</param>
			/// <param name="resolutionStrategy">the conflict resolution strategy</param>
			/// <param name="callback">the completion callback to invoke when the operation is
			/// finished reporting whether the save was found and the IConflictResolver to use
			/// to resolve conflicts as well as containing a handle to an IConflictResolver so that
			/// it can be used to resolve any conflicts found.</param>
			/// </summary>
			void OpenWithAutomaticConflictResolution(string filename, DataSource source,
													ConflictResolutionStrategy resolutionStrategy,
													Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

			/// <summary>
			/// Opens a saved game with the given name and provides a method to manually resolve
			/// any conflicts found. If a conflict is found and resolution is required, the
			/// conflictCallback will be invoked and will contain an IConflictResolver that can be
			/// used to determine how the conflicts should be resolved, and which of the two saved
			/// games should be ultimately saved back.
			/// Valid filenames for saved games consist of the following pattern
			/// [0-9a-zA-Z-._~] and be between 1 and 100 characters inclusive.
			///
			/// <param name="filename">the name of the saved game file to open</param>
			/// <param name="source">the data source to use when opening a saved game</param>
			/// <param name="prefetchDataOnConflict">this determines if the data should be read on conflict. Setting this to true
			/// results in the conflictCallback including the resolved data in the unmergedData & originalData parameters</param>
			/// <param name="conflictCallback">the conflict callback to invoke when there is a conflict detected</param>
			/// <param name="completedCallback">the completion callback to invoke when the operation is
			/// finished reporting whether the save was found and the IConflictResolver to use
			/// to resolve conflicts in the event the conflict callback was invoked but not handled.</param>
			/// </summary>
			void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
												ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
			#endregion open

			#region read
			/// <summary>
			/// Reads the binary data from the previously opened saved game metadata. In the case
			/// that the underlying saved game is not found, the underlying platform is responsible
			/// for the creation of the saved game.
			///
			/// <param name="metadata">an opened saved game metadata. Typically, this is the
			/// metadata returned from one of the Open* methods.
			/// <param name="completedCallback">Completed callback.</param>
			/// </summary>
			void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

			#endregion read

			#region write
			/// <summary>
			/// This method will use the metadataUpdate to update the metadata in addition to
			/// writing the bytes as the saved game's data. This will store the data and update
			/// the metadata atomically.
			///
			/// Note that in the absence of conflicts when using Google Play Games, the game will never
			/// result in conflict resolution regardless of the strategy used as the the committed
			/// successfully in either single-threaded or multi-threaded saving conditions.
			///
			/// <param name="metadata">the saved game metadata obtained through opening it (via one of
			/// the Open* methods).</param>
			/// <param name="updateForMetadata">the updated metadata to store with the saved game</param>
			/// <param name="updatedBinaryData">the binary data to store as the saved game data</param>
			/// <param name="callback">the completion callback to invoke when the operation is
			/// finished reporting if the save was successful or not as well as the ISavedGameMetadata
			/// which was written.</param>
			/// </summary>
			void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
							byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
			#endregion write

			#region all

			/// <summary>
			/// Fetches all the saved games for the current user. This will return the current
			/// metadata for the saved games, but does not load the actual data for the saved games.
			/// Note that this operation is more efficient without data prefetching. Use this method
			/// when you need to get the list of current saved games (and one isn't already available)
			/// but do not yet need the save data.
			///
			/// <param name="source">the data source to use when fetching the saved games</param>
			/// <param name="callback">callback invoked with results of fetching all saved games metadata.
			/// </summary>
			void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

			#endregion all

			/// <summary>
			/// Deletes an instance of saved game and frees the resource. Resolves the conflicts if saved
			/// game is deleted in unresolved state.
			///
			/// <param name="metadata">the saved game metadata to be deleted</param>
			/// </summary>
			void Delete(ISavedGameMetadata metadata);
		}

		/// <summary>
		/// Interface for saved game related metadata. This metadata includes important information that should
		/// be displayed to the user when selecting which saved game should be used when starting a game.
		/// </summary>
		public interface ISavedGameMetadata
		{
			/// <summary>
			/// Whether or not the metadata is open. Metadata is open if it has been read from the backend storage to the device and contains all information in its opened state.
			/// </summary>
			/// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
			bool IsOpen { get; }

			/// <summary>
			/// Gets the filename associated with this SavedGameMetadata.
			/// Valid filenames for saved games consist of the following pattern
			///  [0-9a-zA-Z-._~] and be between 1 and 100 characters inclusive.
			/// </summary>
			/// <value>The filename.</value>
			string Filename { get; }

			/// <summary>
			/// Gets the description of the saved game.
			/// </summary>
			/// <value>The description.</value>
			string Description { get; }

			/// <summary>
			/// Gets the cover image URL.
			/// </summary>
			/// <value>The cover image URL.</value>
			string CoverImageURL { get; }

			/// <summary>
			/// Gets the total time played.
			/// </summary>
			/// <value>The total time played.</value>
			TimeSpan TotalTimePlayed { get; }

			/// <summary>
			/// Gets the last modified timestamp.
			/// </summary>
			/// <value>The last modified timestamp.</value>
			DateTime LastModifiedTimestamp { get; }
		}

		/// <summary>
		/// These are the possible result codes to a SavedData operation.
		/// </summary>
		public enum SavedGameRequestStatus : int
		{
			/// <summary>
			/// The request succeeded.
			/// </summary>
			Success = 1,

			// Less than zero;  These results can also be returned by the network calls.

			/// <summary>
			/// The request failed because of a timeout error.
			/// </summary>
			TimeoutError = -1,

			/// <summary>
			/// The request failed because of an internal error. This typically is a sign that the game
			/// was misconfigured, not all of the correct setup was done in the developer console,
			/// or the request used was not available for the specific platform.
			/// </summary>
			InternalError = -2,

			/// <summary>
			/// The request failed because the user had not authenticated set.
			/// </summary>
			AuthenticationError = -3,

			/// <summary>
			/// The request failed as the data provided was not valid or the game was not configured properly.
			/// </summary>
			BadInputError = -4,
		}
	}
}
