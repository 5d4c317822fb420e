/*
 * Declares the program's integer-backed enumerations, with no methods or state of their own. A
 * member without an explicit value is one more than the member before it, and the first starts at
 * 0. Some enums pin their values, leave gaps or start above zero. An unassigned field of any of
 * these types holds 0, which has a name only where some member equals 0. Casting an int that is
 * not listed, such as 4 to GP_PlayServicesStatus, still succeeds, and ToString then prints the
 * number.
 */
using UnityEngine;

/// <summary>
/// ERROR_NONE is 0 and the rest follow implicitly, so ERROR_RETRY is 1 and ERROR_UNKNOWN is 8.
/// </summary>
public enum AN_LicenseErrorCode {
	ERROR_NONE = 0,
	ERROR_RETRY,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN,
}

/// <summary>
/// Implicit values 0 to 2, so an unset status reads RESULT_ALLOW.
/// </summary>
public enum AN_LicenseStatusCode {
	RESULT_ALLOW,
	RESULT_DONTALLOW,
	RESULT_ERROR,
}


public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}

/// <summary>
/// Undefined is -1, so the default value 0 is Phone rather than Undefined.
/// </summary>
public enum ISN_InterfaceIdiom {
	Phone = 0,
	Pad = 1,
	Undefined = -1
}

public enum ISN_ImageSource {
	Library,
	Album,
	Camera,
}
public enum AN_PushNotificationService {
	Google,
	OneSignal,
	Parse
}


/// <summary>
/// Numbering starts at 1, so an unset field of this type holds 0, which matches no member.
/// </summary>
public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}

public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
}

public enum ISN_SoomlaAction {
	UPDATE_STATUS = 0,
	UPDATE_STORY = 1,
	UPLOAD_IMAGE = 2,
	GET_CONTACTS = 3,
	GET_FEED = 4,
}

public enum ISN_SoomlaEvent {
	STARTED = 1,
	FINISHED = 2,
	CANCELLED = 3,
	FAILED = 4,
}
public enum ISN_SwipeDirection {
	Up,
	Down,
	Left,
	Right
}
public enum GK_MatchType {
	TurnBased,
	RealTime
}

public enum GK_InviteRecipientResponse {
	Accepted,
	Declined,
	Failed,
	Incompatible,
	UnableToConnect,
	NoAnswer
}

public enum GK_PlayerConnectionState {
	Unknown,
	Connected,
	Disconnected
}

public enum GK_TurnBasedMatchStatus {
	Unknown,
	Open,
	Ended,
	Matching
}

public enum GK_TurnBasedParticipantStatus {
	Unknown,
	Invited,
	Declined,
	Matching,
	Active,
	Done
}

public enum GK_MatchSendDataMode {
	RELIABLE,
	UNRELIABLE
}

/// <summary>
/// GLOBAL is 1 and FRIENDS 0 here, the reverse of GPCollectionType, so casting GLOBAL through int
/// to GPCollectionType yields FRIENDS.
/// </summary>
public enum GK_CollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}

/// <summary>
/// Same numbers as GC_ScoreTimeSpan and GPBoardTimeSpan, so a cast between them keeps the name:
/// WEEK is 1 in all three.
/// </summary>
public enum GK_TimeSpan {
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}

public enum GK_PhotoSize {
	GKPhotoSizeSmall = 0,
	GKPhotoSizeNormal = 1
}

public enum GC_ScoreTimeSpan {
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}


public enum GoogleGender {
	Unknown,
	Male,
	Female
}

/// <summary>
/// Flags lets members be combined with |, but several share a bit: 17, 5 and 3 all contain 1, so
/// LEFT | RIGHT gives 7, which is no single member.
/// </summary>
[System.Flags]
public enum GoogleGravity {
	BOTTOM = 80,
	CENTER = 17,
	RIGHT = 5,
	LEFT = 3,
	TOP = 48
}


public enum GooglePurchaseState {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}

public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
}

public enum GP_QuestState {
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

/// <summary>
/// Values leave gaps, from 3 to 9 and then 18. Listing order is not value order, so
/// SERVICE_UPDATING is listed third but has the highest number.
/// </summary>
public enum GP_PlayServicesStatus {
	SUCCESS = 0,
	SERVICE_MISSING = 1,
	SERVICE_UPDATING = 18,
	SERVICE_VERSION_UPDATE_REQUIRED = 2,
	SERVICE_DISABLED = 3,
	SERVICE_INVALID = 9
}


/// <summary>
/// ROOM_VARIANT_DEFAULT is -1, so the default 0 of an unset field is ROOM_STATUS_INVITING.
/// </summary>
public enum GP_RTM_RoomStatus {
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
}

public enum GP_RTM_ParticipantStatus {
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6
}

/// <summary>
/// Same numbering as GP_RTM_MessageType, so a cast maps RELIABLE to Reliable and UNRELIABLE to
/// Unreliable.
/// </summary>
public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_MessageType {
	Reliable = 0,
	Unreliable = 1
}

public enum GP_TBM_MatchesSortOrder {
	SORT_ORDER_MOST_RECENT_FIRST = 0,
	SORT_ORDER_SOCIAL_AGGREGATION = 1
}

public enum GP_TBM_MatchTurnStatus {
	MATCH_TURN_STATUS_INVITED = 0,
	MATCH_TURN_STATUS_MY_TURN = 1,
	MATCH_TURN_STATUS_THEIR_TURN = 2,
	MATCH_TURN_STATUS_COMPLETE = 3
}

public enum GP_TBM_MatchStatus {
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4
}

/// <summary>
/// MATCH_RESULT_UNINITIALIZED is -1, so an unset field reads 0, which is MATCH_RESULT_WIN.
/// </summary>
public enum GP_TBM_ParticipantResult {
	MATCH_RESULT_UNINITIALIZED = -1,
	MATCH_RESULT_WIN = 0,
	MATCH_RESULT_LOSS = 1,
	MATCH_RESULT_TIE = 2,
	MATCH_RESULT_NONE = 3,
	MATCH_RESULT_DISCONNECT = 4,
	MATCH_RESULT_DISAGREED = 5
}



/// <summary>
/// RESULT_OK is -1, RESULT_CANCELED 0 and RESULT_FIRST_USER 1, the same as in
/// AdroidActivityResultCodes; the remaining codes run 10001 to 10008.
/// </summary>
public enum GP_GamesActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
}


public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}

/// <summary>
/// Values jump from 7 to 14 and 15, then to a block from 2000 to 2003 for the write and state-key
/// codes.
/// </summary>
public enum GP_AppStateStatusCodes {
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}

public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPConnectionState {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

public enum FB_PermissionStatus {
	Granted,
	Declined,
}

public enum FB_HttpMethod {
	GET,
	POST,
	DELETE,
}

public enum FB_ProfileImageSize {
	large,
	normal,
	small,
	square
}

/// <summary>
/// Starts at 1, so 0 matches no member; GPGameRequestType, GADBannerSize and GP_QuestState also
/// start at 1.
/// </summary>
public enum FB_Gender {
	Male = 1,
	Female = 2
}

public enum FB_AppRequestState {
	Pending,
	Deleted
}

public enum FB_RequestActionType {
	Send,
	AskFor,
	Turn,
	Undefined,
}

public enum GP_InvitationType {
			INVITATION_TYPE_REAL_TIME = 0,
			INVITATION_TYPE_TURN_BASED = 1
}

public enum AN_InAppType {
			Consumable,
			NonConsumable,
			Subscription
		}
/// <summary>
/// CONSUMABLE 0, ENTITLED 1, SUBSCRIPTION 2, in the same order as AN_InAppType, so a cast maps
/// NonConsumable to ENTITLED.
/// </summary>
public enum AMN_InAppType {
			CONSUMABLE,
			ENTITLED,
			SUBSCRIPTION,
}

public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5,
}

public enum IOSDialogResult {
	YES = 0,
	NO,
	RATED,
	REMIND,
	DECLINED
}

/// <summary>
/// Shares values 0 to 4 with IOSDialogResult name for name and adds CLOSED as 5.
/// </summary>
public enum AndroidDialogResult {
	YES = 0,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public enum AndroidDialogTheme
{
	ThemeDeviceDefaultDark = 0,
	ThemeDeviceDefaultLight = 1,
	ThemeHoloDark = 2,
	ThemeHoloLight = 3,
	ThemeTraditional = 4
}

/// <summary>
/// JPG is 0 and PNG 1, the reverse of IOSGalleryLoadImageFormat, where PNG is 0.
/// </summary>
public enum AndroidCameraImageFormat
{
	JPG = 0,
	PNG = 1
}



public enum AMN_BannerAlign
{
	Top,
	TopLeft,
	TopRight,
	Bottom,
	BottomLeft,
	BottomRight
}

/// <summary>
/// PERMISSION_DENIED is -1, so an unassigned field reads 0, which is PERMISSION_GRANTED.
/// </summary>
public enum AN_PermissionState
{
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1,
}

public enum AN_PlusBtnSize
{
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3

}


public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
}

public enum AN_ExternalStorageType
{
	Music,
	Podcasts,
	Ringtones,
	Alarms,
	Notifications,
	Pictures,
	Movies,
	Download,
	DCIM,
	Documents
}


public enum InstagramPostResult
{
	RESULT_OK				,
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED			,
	SYSTEM_VERSION_ERROR	,
	INTERNAL_EXCEPTION		,

};


public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
		RESULT_CANCELED = 0,
		RESULT_FIRST_USER = 1
}

public enum GADInAppResolution 
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE,
	RESOLUTION_INVALID_PRODUCT,
	RESOLUTION_CANCELLED
};


public enum IOSGalleryLoadImageFormat 
{
	PNG = 0,
	JPEG
}


public enum ColliderType {
	Body,
	Head,
	Hologram,
	MyPlayer
};


public enum FocusObserverMode { 
	Manual,
	Update,
	Tap
};

/// <summary>
/// Undefined is 0, so an unset field is Undefined; the named icons run 1 to 4.
/// </summary>
public enum HoloNotificationType
{
	Undefined = 0,
	QuestionMark = 1,
	ExclamationMark = 2,
	Gear = 3,
	Dialogue = 4,
};

/// <summary>
/// Available is 0, so an unset restriction reads Available.
/// </summary>
public enum BuyRestrictionType
{
	Available,
	RestrictByLevel,
	RestrictBySlots
};

/// <summary>
/// None is 3 and listed last, so the default 0 is Object, not None.
/// </summary>
public enum AmfApiCollection
{
	Object,
	Array,
	IntDictionary,
	None
}
/// <summary>
/// Implicit values: Int 0, Double 1, IntNullable 2, DoubleNullable 3, String 4, Object 5, Byte 6,
/// ByteNullable 7.
/// </summary>
public enum AmfApiValueType
{
	Int,
	Double,
	IntNullable,
	DoubleNullable,
	String,
	Object,
	Byte,
	ByteNullable
}
public enum AmfApiOpration
{
	Get,
	TryGet,
	Write,
	Read
}
