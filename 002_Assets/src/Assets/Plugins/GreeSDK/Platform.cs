/*
 * Bridges Unity game code to a social-platform SDK on the Android Java side through raw JNI calls
 * made with UnityEngine.AndroidJNI. Init must run first. It resolves the game's activity class
 * from a package name, reads the singleton of six helper Java classes, pins each object with a
 * global reference and caches a method ID for every Java method used later. Each wrapper then
 * checks IsEnabled, fills a jvalue array in the order its cached JNI signature expects and calls
 * the matching CallXxxMethod. It converts Java strings, int arrays and JSON text back to C#
 * values. Off Android the JNI step is skipped, and a default is logged and returned.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Gree.Sdk
{
	public class Platform
	{
		/// <summary>
		/// Request verbs sent to Java as their int value, so METHOD_POST reaches makeGreeRequest as
		/// 2. Numbering starts at 1, and Max is 5, one past METHOD_DELETE.
		/// </summary>
		public enum GreeRequestMethodType
		{
			METHOD_GET = 1,
			METHOD_POST = 2,
			METHOD_PUT = 3,
			METHOD_DELETE = 4,
			Max = 5,
		}
		
		/// <summary>
		/// Whose scores a ranking or high-score request covers. RequestScoreRanking and
		/// RequestHighScore cast it to int before sending, so FriendsOnly arrives in Java as 2 and
		/// All as 3.
		/// </summary>
		public enum ScoreRankingSelectorType
		{
			Myself = 1,
			FriendsOnly = 2,
			All = 3,
		}
		
		/// <summary>
		/// Time window for RequestScoreRanking, sent as its int value counted from 0, so Weekly is
		/// sent as 1 and Total as 3.
		/// </summary>
		public enum ScoreRankingPeriod
		{
			Daily = 0,
			Weekly = 1,
			Monthly = 2,
			Total = 3,
		}
		
		/// <summary>
		/// Thumbnail variants for people. Each value is also an index into the thirteen-key arrays
		/// in RequestPeopleLoadThumbnail and GetPeopleThumbnail, so w48h76 (2) selects the third
		/// key. The first nine carry width and height in their names. Huge, Large, Medium and Small
		/// get their pixel sizes from GetPeopleThumbnailWidth and GetPeopleThumbnailHeight. Max
		/// (13) equals the key count and has no key of its own.
		/// </summary>
		public enum PeopleThumbnailType
		{
			w25h25 = 0,
			w48h48 = 1,
			w48h76 = 2,
			w48h114 = 3,
			w80h80 = 4,
			w80h126 = 5,
			w80h190 = 6,
			w120h190 = 7,
			w160h160 = 8,
			Huge = 9,
			Large = 10,
			Medium = 11,
			Small = 12,
			Max = 13
		}

		static IntPtr cls_Activity;
		/// <summary>
		/// Global references to the activity instance and to the mInstance singleton of each helper
		/// Java class. Init makes them with NewGlobalRef so they stay valid after it returns,
		/// because a local reference lives only for the native call that produced it. Every wrapper
		/// passes one of these as the object its Java method runs on, so each stays IntPtr.Zero
		/// until Init has run on Android.
		/// </summary>
		static IntPtr unityApp, peopleApp, leaderboardApp, achievementApp, scoreApp, inspectionApp, appDataApp;
		/// <summary>
		/// Cached JNI method IDs, one per Java method the wrappers call, filled by Init. A method
		/// ID must be used with an object of the class it was looked up on. For that reason each
		/// wrapper always pairs its ID with the same one of the global references above.
		/// </summary>
		static IntPtr ptr_deactivateAndOpenAppPortal;
		static IntPtr ptr_dialog;
		static IntPtr ptr_openPaymentBrowser;
		static IntPtr ptr_inviteDialog;
		static IntPtr ptr_showHomeButton;
		static IntPtr ptr_showScreenShotButton;
		static IntPtr ptr_hideGreeStatusBar;
		static IntPtr ptr_showGreeStatusBar;
		static IntPtr ptr_inspectionUpdate, ptr_inspectionRequest;
		static IntPtr ptr_appDataRequest, ptr_appDataIsAvailableLocalCache, ptr_appDataLocalCacheEnable, ptr_appDataLocalCacheDisable, ptr_appDataLocalCacheClear;
		/// <summary>
		/// People method IDs, looked up on the SocialPeopleAPI class and called by the wrappers
		/// only on peopleApp.
		/// </summary>
		static IntPtr ptr_getPeopleListCount;
		static IntPtr ptr_setCurrentPeople;
		static IntPtr ptr_removePeopleList;
		static IntPtr ptr_requestPeopleFriend;
		static IntPtr ptr_requestPeopleMe;
		static IntPtr ptr_getPeopleID;
		static IntPtr ptr_getPeopleNickName;
		static IntPtr ptr_getPeopleDisplayName;
		static IntPtr ptr_getPeopleAboutMe;
		static IntPtr ptr_getPeopleBirthDay;
		static IntPtr ptr_getPeopleAddresses;
		static IntPtr ptr_getPeopleProfileUrl;
		static IntPtr ptr_getPeopleGender;
		static IntPtr ptr_getPeopleAge;
		static IntPtr ptr_getPeopleBloodType;
		static IntPtr ptr_getPeopleUserHash;
		static IntPtr ptr_getPeopleUserType;
		static IntPtr ptr_getPeopleFriendCount;
		static IntPtr ptr_requestPeopleFriends;
		static IntPtr ptr_clearPeopleFriendList;
		static IntPtr ptr_requestPeopleLoadThumbnail;
		static IntPtr ptr_getPeopleThumbnail;
		static IntPtr ptr_getPeopleThumbnailSize;
		static IntPtr ptr_hasPeopleApp;
		static IntPtr ptr_getPeopleParamsString;
		/// <summary>
		/// Leaderboard method IDs, looked up on SocialGamingLeaderboardAPI and called only on
		/// leaderboardApp.
		/// </summary>
		static IntPtr ptr_requestLeaderboardList;
		static IntPtr ptr_getLeaderBoardCount;
		static IntPtr ptr_clearLeaderBoardList;
		static IntPtr ptr_getLeaderboardId;
		static IntPtr ptr_getLeaderboardName;
		static IntPtr ptr_getLeaderboardDescription;
		static IntPtr ptr_getLeaderboardFormatType;
		static IntPtr ptr_getLeaderboardFormatPosition;
		static IntPtr ptr_getLeaderboardFormatSuffix;
		static IntPtr ptr_requestLeaderboardLoadThumbnail;
		static IntPtr ptr_getLeaderboardThumbnail;
		static IntPtr ptr_getLeaderboardThumbnailSize;
		static IntPtr ptr_getLeaderboardThumbnailWidth;
		static IntPtr ptr_getLeaderboardThumbnailHeight;
		static IntPtr ptr_getLeaderboardParamsString;
		/// <summary>
		/// Achievement method IDs, called only on achievementApp. ptr_requestAchievementList2 is
		/// the same Java method name as ptr_requestAchievementList, resolved with the four-int
		/// signature.
		/// </summary>
		static IntPtr ptr_requestAchievementList;
		static IntPtr ptr_requestAchievementList2;
		static IntPtr ptr_getAchievementCount;
		static IntPtr ptr_clearAchievementList;
		static IntPtr ptr_getAchievementId;
		static IntPtr ptr_getAchievementName;
		static IntPtr ptr_getAchievementDescription;
		static IntPtr ptr_getAchievementScore;
		static IntPtr ptr_getAchievementIsUnlocked;
		static IntPtr ptr_requestAchievementUnlock;
		static IntPtr ptr_requestAchievementLoadThumbnail;
		static IntPtr ptr_getAchievementThumbnail;
		static IntPtr ptr_getAchievementThumbnailSize;
		static IntPtr ptr_getAchievementThumbnailWidth;
		static IntPtr ptr_getAchievementThumbnailHeight;
		/// <summary>
		/// Score method IDs, called only on scoreApp. ptr_requestSubmitScore2 is the
		/// String-and-long overload of requestSubmitScore.
		/// </summary>
		static IntPtr ptr_requestScoreRanking;
		static IntPtr ptr_requestSubmitScore;
		static IntPtr ptr_requestSubmitScore2;
		static IntPtr ptr_requestHighScore;
		static IntPtr ptr_getScoreCount;
		static IntPtr ptr_setScore;
		static IntPtr ptr_getScore;
		static IntPtr ptr_getScoreRank;
		static IntPtr ptr_getScoreLeaderboardId;
		static IntPtr ptr_getScoreParamsString;
		
		/// <summary>
		/// Payment method IDs, looked up on the activity class and called on unityApp.
		/// </summary>
		static IntPtr ptr_resetPaymentItemList;
		static IntPtr ptr_addPaymentItem;
		static IntPtr ptr_openPaymentBrowserNative;
		static IntPtr ptr_showPaymentItemsList;
		static IntPtr ptr_getPaymentItemListCount;
		static IntPtr ptr_getPaymentItemImageUrl;
		static IntPtr ptr_getPaymentItemDescription;
		static IntPtr ptr_getPaymentItemID;
		static IntPtr ptr_getPaymentItemName;
		static IntPtr ptr_getPaymentItemUnitPrice;
		static IntPtr ptr_getPaymentItemQuantity;
		static IntPtr ptr_getPaymentID;
		static IntPtr ptr_getPaymentStatus;
		static IntPtr ptr_getPaymentMessage;
		static IntPtr ptr_getPaymentTransactionUrl;
		static IntPtr ptr_getPaymentOrderedDate;
		
		/// <summary>
		/// Dashboard, generic request, user and application method IDs, all on the activity class
		/// and called on unityApp.
		/// </summary>
		static IntPtr ptr_DashboardLaunch;
		static IntPtr ptr_makeGreeRequest;
		static IntPtr ptr_makeGreeRequestSync;
		static IntPtr ptr_makeRequest; 
		static IntPtr ptr_makeRequestSync;
		static IntPtr ptr_getSDKVersion;
		static IntPtr ptr_getNickname;
		static IntPtr ptr_getUserId;
		static IntPtr ptr_getAvatarUrl;
		static IntPtr ptr_getOAuthAccessToken;
		static IntPtr ptr_getOAuthAccessTokenSecret;
		static IntPtr ptr_getApplicationId;
		static IntPtr ptr_getApplicationURL;
		static IntPtr ptr_getApplicationLinkTag;
		
		/// <summary>
		/// Ad toggle IDs on the activity class, used by enableAds and disableAds.
		/// </summary>
		static IntPtr ptr_enableAds;
		static IntPtr ptr_disableAds;
		/// <summary>
		/// Fixed prefix that OpenPaymentBrowser puts in front of the caller's string before it
		/// passes the combined URL to Java.
		/// </summary>
		static string STORE_URI = "http://store.example/app/?p=item";
	
		/// <summary>
		/// Resolves every Java class, singleton and method ID the wrappers use. It must finish
		/// before any other JNI wrapper runs on Android, since until then the references and IDs
		/// are zero. pkgName is the game's Java package in slash form, as JNI FindClass expects:
		/// "my/game" looks up "my/game/ControlUnityPlayerActivity". Off Android it returns after
		/// the first log line and leaves everything unset, which the wrappers never read there
		/// because they check IsEnabled too.
		/// </summary>
		public static void Init (string pkgName)
		{
			UnityEngine.Debug.Log ("Init: Init");
			if (!IsEnabled ()) {
				return;
			}
			// FindClass returns zero when no class of that name is loaded, which here means
			// pkgName does not match the game's package. Init then stops with no reference or
			// method ID set.
			IntPtr cls_Activity = AndroidJNI.FindClass (pkgName + "/ControlUnityPlayerActivity");/*<---add package*/
			if (IntPtr.Zero.Equals (cls_Activity) ) {
				GreeLog ("packageName mistake pkgName["+pkgName+"]");
				return;
			}else{
				GreeLog ("packageName setting success pkgName["+pkgName+"]");
			}
			GreeLog ("cls_Activity = " + cls_Activity);
			// The descriptor "L<pkgName>/ControlUnityPlayerActivity;" is the JNI type signature of
			// the activity class itself. This finds the static field mControlUnityPlayerActivity,
			// whose value is an instance of that class.
			IntPtr cns = AndroidJNI.GetStaticFieldID (cls_Activity, "mControlUnityPlayerActivity", "L" + pkgName + "/ControlUnityPlayerActivity;");/*<---add package*/
			GreeLog ("cns = " + cns);
			// GetStaticObjectField hands back a local reference, usable only during this native
			// call. It is promoted to a global reference further down before it is stored in
			// unityApp.
			IntPtr obj_unityApp = AndroidJNI.GetStaticObjectField (cls_Activity, cns);
			GreeLog ("obj_unityApp = " + obj_unityApp);
			// Method IDs are found by name plus JNI signature: "()V" takes nothing and returns
			// void, and "(Ljava/lang/String;Z)V" takes a String and a boolean. A name or signature
			// that does not match the Java declaration gives a zero ID.
			ptr_deactivateAndOpenAppPortal = AndroidJNI.GetMethodID (cls_Activity, "startAppPortal", "()V");
			GreeLog ("ptr_deactivateAndOpenAppPortal = " + ptr_deactivateAndOpenAppPortal);
			ptr_dialog = AndroidJNI.GetMethodID (cls_Activity, "dialog", "(Ljava/lang/String;Z)V");
			GreeLog ("ptr_dialog = " + ptr_dialog);
			ptr_openPaymentBrowser = AndroidJNI.GetMethodID (cls_Activity, "openPaymentBrowser", "(Ljava/lang/String;)V");
			GreeLog ("ptr_openPaymentBrowser = " + ptr_openPaymentBrowser);
			ptr_inviteDialog = AndroidJNI.GetMethodID (cls_Activity, "inviteDialog", "()V");
			GreeLog ("ptr_inviteDialog = " + ptr_inviteDialog);
			// Pins the activity so unityApp stays usable in every later wrapper call after Init
			// has returned.
			unityApp = AndroidJNI.NewGlobalRef (obj_unityApp);

			// Inspection
			IntPtr cls_Inspection = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/InspectionAPI");
			// Each helper class exposes its singleton through a static mInstance field typed as
			// the class itself. The same read-then-NewGlobalRef pattern repeats for AppData,
			// People, Leaderboard, Achievement and Score.
			IntPtr cnsInspection = AndroidJNI.GetStaticFieldID (cls_Inspection, "mInstance", "Ljp/gree/android/unity/plugin/util/InspectionAPI;");
			GreeLog ("cnsInspection = " + cnsInspection);
			IntPtr obj_InspectionApp = AndroidJNI.GetStaticObjectField (cls_Inspection, cnsInspection);
			GreeLog ("obj_InspectionApp = " + obj_InspectionApp);
			inspectionApp = AndroidJNI.NewGlobalRef (obj_InspectionApp);
			// Both inspection methods take two Strings. For InspectionRequest the second String is
			// the action number that the C# InspectionRequest turns into text.
			ptr_inspectionUpdate = AndroidJNI.GetMethodID (cls_Inspection, "InspectionUpdate", "(Ljava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_inspectionUpdate = " + ptr_inspectionUpdate);
			ptr_inspectionRequest = AndroidJNI.GetMethodID (cls_Inspection, "InspectionRequest", "(Ljava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_inspectionRequest=" + ptr_inspectionRequest);
			
			// Appdata
			IntPtr cls_Appdata = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/AppDataAPI");
			IntPtr cnsAppdata = AndroidJNI.GetStaticFieldID (cls_Appdata, "mInstance", "Ljp/gree/android/unity/plugin/util/AppDataAPI;");
			GreeLog ("cnsAppdata = " + cnsAppdata);
			IntPtr obj_Appdata = AndroidJNI.GetStaticObjectField (cls_Appdata, cnsAppdata);
			GreeLog ("obj_Appdata = " + obj_Appdata);
			appDataApp = AndroidJNI.NewGlobalRef (obj_Appdata);
			// AppDataRequest takes key, value and action number, all as Strings. The four cache
			// methods take no arguments, and only isAvailableAppDatLocalCache returns a value, a
			// boolean.
			ptr_appDataRequest = AndroidJNI.GetMethodID (cls_Appdata, "AppDataRequest", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_appDataRequest=" + ptr_appDataRequest);
			ptr_appDataIsAvailableLocalCache = AndroidJNI.GetMethodID (cls_Appdata, "isAvailableAppDatLocalCache", "()Z");
			GreeLog ("ptr_appDataIsAvailableLocalCache=" + ptr_appDataIsAvailableLocalCache);
			ptr_appDataLocalCacheClear = AndroidJNI.GetMethodID (cls_Appdata, "AppDataLocalCacheClear", "()V");
			GreeLog ("ptr_appDataLocalCacheClear=" + ptr_appDataLocalCacheClear);
			ptr_appDataLocalCacheDisable = AndroidJNI.GetMethodID (cls_Appdata, "AppDataLocalCacheDisable", "()V");
			GreeLog ("ptr_appDataLocalCacheDisable=" + ptr_appDataLocalCacheDisable);
			ptr_appDataLocalCacheEnable = AndroidJNI.GetMethodID (cls_Appdata, "AppDataLocalCacheEnable", "()V");
			GreeLog ("ptr_appDataLocalCacheEnable=" + ptr_appDataLocalCacheEnable);
		
			// The button and status-bar methods sit on the activity class, so their wrappers call
			// them on unityApp rather than on a helper singleton.
			ptr_showHomeButton = AndroidJNI.GetMethodID (cls_Activity, "showHomeButton", "()V");
			GreeLog ("ptr_showHomeButton = " + ptr_showHomeButton); 
			ptr_showScreenShotButton = AndroidJNI.GetMethodID (cls_Activity, "showScreenShotButton", "()V");
			GreeLog ("ptr_showScreenShotButton = " + ptr_showScreenShotButton); 
			ptr_hideGreeStatusBar = AndroidJNI.GetMethodID (cls_Activity, "hideGreeStatusBar", "()V");
			GreeLog ("ptr_hideGreeStatusBar = " + ptr_hideGreeStatusBar); 
			ptr_showGreeStatusBar = AndroidJNI.GetMethodID (cls_Activity, "showGreeStatusBar", "()V");
			GreeLog ("ptr_showGreeStatusBar = " + ptr_showGreeStatusBar); 
		
			// People
			IntPtr cls_People = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/SocialPeopleAPI");
			IntPtr cnsPeople = AndroidJNI.GetStaticFieldID (cls_People, "mInstance", "Ljp/gree/android/unity/plugin/util/SocialPeopleAPI;");
			GreeLog ("cnsPeople = " + cnsPeople);
			IntPtr obj_peopleApp = AndroidJNI.GetStaticObjectField (cls_People, cnsPeople);
			GreeLog ("obj_peopleApp = " + obj_peopleApp);
			peopleApp = AndroidJNI.NewGlobalRef (obj_peopleApp);
			// Most People getters take the list index as their only int argument and return a
			// String. The two count methods take nothing and return an int.
			ptr_getPeopleListCount = AndroidJNI.GetMethodID (cls_People, "getPeopleListCount", "()I");
			GreeLog ("ptr_getPeopleListCount = " + ptr_getPeopleListCount);
			ptr_setCurrentPeople = AndroidJNI.GetMethodID (cls_People, "setCurrentPeople", "(I)Z");
			GreeLog ("ptr_setCurrentPeople = " + ptr_setCurrentPeople);
			ptr_removePeopleList = AndroidJNI.GetMethodID (cls_People, "removePeopleList", "(I)V");
			GreeLog ("ptr_removePeopleList = " + ptr_removePeopleList);
			ptr_requestPeopleFriend = AndroidJNI.GetMethodID (cls_People, "requestPeopleFriend", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_requestPeopleFriend = " + ptr_requestPeopleFriend);
			ptr_requestPeopleMe = AndroidJNI.GetMethodID (cls_People, "requestPeopleMe", "(Ljava/lang/String;)V");
			GreeLog ("ptr_requestPeopleMe = " + ptr_requestPeopleMe);
			ptr_getPeopleID = AndroidJNI.GetMethodID (cls_People, "getPeopleID", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleID = " + ptr_getPeopleID);
			ptr_getPeopleNickName = AndroidJNI.GetMethodID (cls_People, "getPeopleNickName", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleNickName = " + ptr_getPeopleNickName);
			ptr_getPeopleDisplayName = AndroidJNI.GetMethodID (cls_People, "getPeopleDisplayName", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleDisplayName = " + ptr_getPeopleDisplayName);
			ptr_getPeopleAboutMe = AndroidJNI.GetMethodID (cls_People, "getPeopleAboutMe", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleAboutMe = " + ptr_getPeopleAboutMe);
			ptr_getPeopleBirthDay = AndroidJNI.GetMethodID (cls_People, "getPeopleBirthDay", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleBirthDay = " + ptr_getPeopleBirthDay);
			ptr_getPeopleAddresses = AndroidJNI.GetMethodID (cls_People, "getPeopleAddresses", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleAddresses = " + ptr_getPeopleAddresses);
			ptr_getPeopleProfileUrl = AndroidJNI.GetMethodID (cls_People, "getPeopleProfileUrl", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleProfileUrl = " + ptr_getPeopleProfileUrl);
			ptr_getPeopleGender = AndroidJNI.GetMethodID (cls_People, "getPeopleGender", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleGender = " + ptr_getPeopleGender);
			ptr_getPeopleAge = AndroidJNI.GetMethodID (cls_People, "getPeopleAge", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleAge = " + ptr_getPeopleAge);
			ptr_getPeopleBloodType = AndroidJNI.GetMethodID (cls_People, "getPeopleBloodType", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleBloodType = " + ptr_getPeopleBloodType);
			ptr_getPeopleUserHash = AndroidJNI.GetMethodID (cls_People, "getPeopleUserHash", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleUserHash = " + ptr_getPeopleUserHash);
			ptr_getPeopleUserType = AndroidJNI.GetMethodID (cls_People, "getPeopleUserType", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleUserType = " + ptr_getPeopleUserType);
			ptr_getPeopleFriendCount = AndroidJNI.GetMethodID (cls_People, "getPeopleFriendCount", "()I");
			GreeLog ("ptr_getPeopleFriendCount = " + ptr_getPeopleFriendCount);
			// requestPeopleFriends takes guid, start index, count, parameters and a boolean, in
			// that order, and returns a boolean. RequestPeopleFriends fills its five jvalues in
			// the same order.
			ptr_requestPeopleFriends = AndroidJNI.GetMethodID (cls_People, "requestPeopleFriends", "(Ljava/lang/String;IILjava/lang/String;Z)Z");
			GreeLog ("ptr_requestPeopleFriends = " + ptr_requestPeopleFriends);
			ptr_clearPeopleFriendList = AndroidJNI.GetMethodID (cls_People, "clearPeopleFriendList", "()V");
			GreeLog ("ptr_clearPeopleFriendList = " + ptr_clearPeopleFriendList);
			// The people thumbnail methods take an index plus a size-key String.
			// getPeopleThumbnail returns a Java int array, and getPeopleThumbnailSize returns the
			// element count that GetPeopleThumbnail reads from it, so the C# side calls both with
			// identical arguments.
			ptr_requestPeopleLoadThumbnail = AndroidJNI.GetMethodID (cls_People, "requestPeopleLoadThumbnail", "(ILjava/lang/String;)Z");
			GreeLog ("ptr_requestPeopleLoadThumbnail = " + ptr_requestPeopleLoadThumbnail);
			ptr_getPeopleThumbnail = AndroidJNI.GetMethodID (cls_People, "getPeopleThumbnail", "(ILjava/lang/String;)[I");
			GreeLog ("ptr_getPeopleThumbnail = " + ptr_getPeopleThumbnail);
			ptr_getPeopleThumbnailSize = AndroidJNI.GetMethodID (cls_People, "getPeopleThumbnailSize", "(ILjava/lang/String;)I");
			GreeLog ("ptr_getPeopleThumbnailSize = " + ptr_getPeopleThumbnailSize);
			ptr_hasPeopleApp = AndroidJNI.GetMethodID (cls_People, "hasPeopleApp", "(I)Z");
			GreeLog ("ptr_hasPeopleApp = " + ptr_hasPeopleApp);
			ptr_getPeopleParamsString = AndroidJNI.GetMethodID (cls_People, "getPeopleParamsString", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPeopleParamsString = " + ptr_getPeopleParamsString);
			
			// Leaderboard 
			IntPtr cls_Leaderboard = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/SocialGamingLeaderboardAPI");
			IntPtr cnsLeaderboard = AndroidJNI.GetStaticFieldID (cls_Leaderboard, "mInstance", "Ljp/gree/android/unity/plugin/util/SocialGamingLeaderboardAPI;");
			GreeLog ("cnsLeaderboard = " + cnsLeaderboard);
			IntPtr obj_leaderboard = AndroidJNI.GetStaticObjectField (cls_Leaderboard, cnsLeaderboard);
			GreeLog ("obj_leaderboard = " + obj_leaderboard);
			leaderboardApp = AndroidJNI.NewGlobalRef (obj_leaderboard);
			// requestLeaderboardList takes three ints, which RequestLeaderboardList fills with
			// idx, startIndex and count.
			ptr_requestLeaderboardList = AndroidJNI.GetMethodID (cls_Leaderboard, "requestLeaderboardList", "(III)Z");
			GreeLog ("ptr_requestLeaderboardList = " + ptr_requestLeaderboardList);
			ptr_getLeaderBoardCount = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderBoardCount", "()I");
			GreeLog ("ptr_getLeaderBoardCount = " + ptr_getLeaderBoardCount);
			ptr_clearLeaderBoardList = AndroidJNI.GetMethodID (cls_Leaderboard, "clearLeaderBoardList", "()V");
			GreeLog ("ptr_clearLeaderBoardList = " + ptr_clearLeaderBoardList);
			ptr_getLeaderboardId = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardId", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getLeaderboardId = " + ptr_getLeaderboardId);
			ptr_getLeaderboardName = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardName", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getLeaderboardName = " + ptr_getLeaderboardName);
			ptr_getLeaderboardDescription = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardDescription", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getLeaderboardDescription = " + ptr_getLeaderboardDescription);
			// Format type and position come back as ints and the suffix as a String. The
			// GetLeaderboardFormat* wrappers return them unchanged.
			ptr_getLeaderboardFormatType = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardFormatType", "(I)I");
			GreeLog ("ptr_getLeaderboardFormatType = " + ptr_getLeaderboardFormatType);
			ptr_getLeaderboardFormatPosition = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardFormatPosition", "(I)I");
			GreeLog ("ptr_getLeaderboardFormatPosition = " + ptr_getLeaderboardFormatPosition);
			ptr_getLeaderboardFormatSuffix = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardFormatSuffix", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getLeaderboardFormatSuffix = " + ptr_getLeaderboardFormatSuffix);
			// Leaderboard thumbnails are keyed by index alone, while People thumbnails use an
			// index and a size key and Achievement thumbnails use an index and a boolean.
			ptr_requestLeaderboardLoadThumbnail = AndroidJNI.GetMethodID (cls_Leaderboard, "requestLeaderboardLoadThumbnail", "(I)Z");
			GreeLog ("ptr_requestLeaderboardLoadThumbnail = " + ptr_requestLeaderboardLoadThumbnail);
			ptr_getLeaderboardThumbnail = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardThumbnail", "(I)[I");
			GreeLog ("ptr_getLeaderboardThumbnail = " + ptr_getLeaderboardThumbnail);
			ptr_getLeaderboardThumbnailSize = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardThumbnailSize", "(I)I");
			GreeLog ("ptr_getLeaderboardThumbnailSize = " + ptr_getLeaderboardThumbnailSize);
			ptr_getLeaderboardThumbnailWidth = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardThumbnailWidth", "(I)I");
			GreeLog ("ptr_getLeaderboardThumbnailWidth = " + ptr_getLeaderboardThumbnailWidth);
			ptr_getLeaderboardThumbnailHeight = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardThumbnailHeight", "(I)I");
			GreeLog ("ptr_getLeaderboardThumbnailHeight = " + ptr_getLeaderboardThumbnailHeight);
			ptr_getLeaderboardParamsString = AndroidJNI.GetMethodID (cls_Leaderboard, "getLeaderboardParamsString", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getLeaderboardParamsString = " + ptr_getLeaderboardParamsString);
			
			// Achievement
			IntPtr cls_Achievement = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/SocialGamingAchievementAPI");
			IntPtr cnsAchievement = AndroidJNI.GetStaticFieldID (cls_Achievement, "mInstance", "Ljp/gree/android/unity/plugin/util/SocialGamingAchievementAPI;");
			GreeLog ("cnsAchievement = " + cnsAchievement);
			IntPtr obj_achievement = AndroidJNI.GetStaticObjectField (cls_Achievement, cnsAchievement);
			GreeLog ("obj_achievement = " + obj_achievement);
			achievementApp = AndroidJNI.NewGlobalRef (obj_achievement);
			// JNI tells overloads apart only by signature, so the two forms of
			// requestAchievementList each need their own ID: three ints for the plain list, four
			// ints for the form with a selector.
			ptr_requestAchievementList = AndroidJNI.GetMethodID (cls_Achievement, "requestAchievementList", "(III)Z");
			GreeLog ("ptr_requestAchievementList = " + ptr_requestAchievementList);
			ptr_requestAchievementList2 = AndroidJNI.GetMethodID (cls_Achievement, "requestAchievementList", "(IIII)Z");
			GreeLog ("ptr_requestAchievementList2 = " + ptr_requestAchievementList2);
			ptr_getAchievementCount = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementCount", "()I");
			GreeLog ("ptr_getAchievementCount = " + ptr_getAchievementCount);
			ptr_clearAchievementList = AndroidJNI.GetMethodID (cls_Achievement, "clearAchievementList", "()V");
			GreeLog ("ptr_clearAchievementList = " + ptr_clearAchievementList);
			ptr_getAchievementId = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementId", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getAchievementId = " + ptr_getAchievementId);
			ptr_getAchievementName = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementName", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getAchievementName = " + ptr_getAchievementName);
			ptr_getAchievementDescription = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementDescription", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getAchievementDescription = " + ptr_getAchievementDescription);
			ptr_getAchievementScore = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementScore", "(I)I");
			GreeLog ("ptr_getAchievementScore = " + ptr_getAchievementScore);
			ptr_getAchievementIsUnlocked = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementIsUnlocked", "(I)Z");
			GreeLog ("ptr_getAchievementIsUnlocked = " + ptr_getAchievementIsUnlocked);
			ptr_requestAchievementUnlock = AndroidJNI.GetMethodID (cls_Achievement, "requestAchievementUnlock", "(I)Z");
			GreeLog ("ptr_requestAchievementUnlock = " + ptr_requestAchievementUnlock);
			// Achievement thumbnail methods take an index and a boolean. The C# wrappers pass the
			// same pair to the load, data, size, width and height calls.
			ptr_requestAchievementLoadThumbnail = AndroidJNI.GetMethodID (cls_Achievement, "requestAchievementLoadThumbnail", "(IZ)Z");
			GreeLog ("ptr_requestAchievementLoadThumbnail = " + ptr_requestAchievementLoadThumbnail);
			ptr_getAchievementThumbnail = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementThumbnail", "(IZ)[I");
			GreeLog ("ptr_getAchievementThumbnail = " + ptr_getAchievementThumbnail);
			ptr_getAchievementThumbnailSize = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementThumbnailSize", "(IZ)I");
			GreeLog ("ptr_getAchievementThumbnailSize = " + ptr_getAchievementThumbnailSize);
			ptr_getAchievementThumbnailWidth = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementThumbnailWidth", "(IZ)I");
			GreeLog ("ptr_getAchievementThumbnailWidth = " + ptr_getAchievementThumbnailWidth);
			ptr_getAchievementThumbnailHeight = AndroidJNI.GetMethodID (cls_Achievement, "getAchievementThumbnailHeight", "(IZ)I");
			GreeLog ("ptr_getAchievementThumbnailHeight = " + ptr_getAchievementThumbnailHeight);
			
			// Score
			IntPtr cls_Score = AndroidJNI.FindClass ("jp/gree/android/unity/plugin/util/SocialGamingScoreAPI");
			IntPtr cnsScore = AndroidJNI.GetStaticFieldID (cls_Score, "mInstance", "Ljp/gree/android/unity/plugin/util/SocialGamingScoreAPI;");
			GreeLog ("cnsScore = " + cnsScore);
			IntPtr obj_score = AndroidJNI.GetStaticObjectField (cls_Score, cnsScore);
			GreeLog ("obj_score = " + obj_score);
			scoreApp = AndroidJNI.NewGlobalRef (obj_score);
			// requestScoreRanking orders its arguments as index, selector, leaderboard id, period,
			// start index and count. RequestScoreRanking fills its six jvalues in exactly that
			// order.
			ptr_requestScoreRanking = AndroidJNI.GetMethodID (cls_Score, "requestScoreRanking", "(IILjava/lang/String;III)Z");
			GreeLog ("ptr_requestScoreRanking = " + ptr_requestScoreRanking);
			// requestSubmitScore is resolved twice. "(I)Z" submits by index and returns a boolean.
			// "(Ljava/lang/String;J)V" takes a leaderboard id and a 64-bit score and returns
			// nothing.
			ptr_requestSubmitScore = AndroidJNI.GetMethodID (cls_Score, "requestSubmitScore", "(I)Z");
			GreeLog ("ptr_requestSubmitScore = " + ptr_requestSubmitScore);
			ptr_requestSubmitScore2 = AndroidJNI.GetMethodID (cls_Score, "requestSubmitScore", "(Ljava/lang/String;J)V");
			GreeLog ("ptr_requestSubmitScore2 = " + ptr_requestSubmitScore2);
			ptr_requestHighScore = AndroidJNI.GetMethodID (cls_Score, "requestHighScore", "(IILjava/lang/String;)Z");
			GreeLog ("ptr_requestHighScore = " + ptr_requestHighScore);
			ptr_getScoreCount = AndroidJNI.GetMethodID (cls_Score, "getScoreCount", "()I");
			GreeLog ("ptr_getScoreCount = " + ptr_getScoreCount);
			ptr_setScore = AndroidJNI.GetMethodID (cls_Score, "setScore", "(II)Z");
			GreeLog ("ptr_setScore = " + ptr_setScore);
			// getScore and getScoreRank return Java longs ("J"), which the wrappers read with
			// CallLongMethod into a C# long.
			ptr_getScore = AndroidJNI.GetMethodID (cls_Score, "getScore", "(I)J");
			GreeLog ("ptr_getScore = " + ptr_getScore);
			ptr_getScoreRank = AndroidJNI.GetMethodID (cls_Score, "getScoreRank", "(I)J");
			GreeLog ("ptr_getScoreRank = " + ptr_getScoreRank);
			ptr_getScoreLeaderboardId = AndroidJNI.GetMethodID (cls_Score, "getScoreLeaderboardId", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getScoreLeaderboardId = " + ptr_getScoreLeaderboardId);
			ptr_getScoreParamsString = AndroidJNI.GetMethodID (cls_Score, "getScoreParamsString", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getScoreParamsString = " + ptr_getScoreParamsString);
			
			// PaymentItemList
			ptr_resetPaymentItemList = AndroidJNI.GetMethodID (cls_Activity, "resetPaymentItemList", "()V");
			GreeLog ("ptr_resetPaymentItemList = " + ptr_resetPaymentItemList);
			// addPaymentItem takes four Strings followed by two ints. AddPaymentItem sends id,
			// name, imageUrl, description, price and quantity in that exact order.
			ptr_addPaymentItem = AndroidJNI.GetMethodID (cls_Activity, "addPaymentItem", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V");
			GreeLog ("ptr_addPaymentItem = " + ptr_addPaymentItem);
			ptr_openPaymentBrowserNative = AndroidJNI.GetMethodID (cls_Activity, "openPaymentBrowserNative", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_openPaymentBrowserNative = " + ptr_openPaymentBrowserNative);
			ptr_showPaymentItemsList = AndroidJNI.GetMethodID (cls_Activity, "showPaymentItemsList", "(Ljava/lang/String;)V");
			GreeLog ("ptr_showPaymentItemsList = " + ptr_showPaymentItemsList);
			ptr_getPaymentItemListCount = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemListCount", "()I");
			GreeLog ("ptr_getPaymentItemListCount = " + ptr_getPaymentItemListCount);
			ptr_getPaymentItemImageUrl = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemImageUrl", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPaymentItemImageUrl = " + ptr_getPaymentItemImageUrl);
			ptr_getPaymentItemDescription = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemDescription", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPaymentItemDescription = " + ptr_getPaymentItemDescription);
			ptr_getPaymentItemID = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemID", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPaymentItemID = " + ptr_getPaymentItemID);
			ptr_getPaymentItemName = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemName", "(I)Ljava/lang/String;");
			GreeLog ("ptr_getPaymentItemName = " + ptr_getPaymentItemName);
			ptr_getPaymentItemUnitPrice = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemUnitPrice", "(I)I");
			GreeLog ("ptr_getPaymentItemUnitPrice = " + ptr_getPaymentItemUnitPrice);
			ptr_getPaymentItemQuantity = AndroidJNI.GetMethodID (cls_Activity, "getPaymentItemQuantity", "(I)I");
			GreeLog ("ptr_getPaymentItemQuantity = " + ptr_getPaymentItemQuantity);
			ptr_getPaymentID = AndroidJNI.GetMethodID (cls_Activity, "getPaymentID", "()Ljava/lang/String;");
			GreeLog ("ptr_getPaymentID = " + ptr_getPaymentID);
			ptr_getPaymentStatus = AndroidJNI.GetMethodID (cls_Activity, "getPaymentStatus", "()I");
			GreeLog ("ptr_getPaymentStatus = " + ptr_getPaymentStatus);
			ptr_getPaymentMessage = AndroidJNI.GetMethodID (cls_Activity, "getPaymentMessage", "()Ljava/lang/String;");
			GreeLog ("ptr_getPaymentMessage = " + ptr_getPaymentMessage);
			ptr_getPaymentTransactionUrl = AndroidJNI.GetMethodID (cls_Activity, "getPaymentTransactionUrl", "()Ljava/lang/String;");
			GreeLog ("ptr_getPaymentTransactionUrl = " + ptr_getPaymentTransactionUrl);
			ptr_getPaymentOrderedDate = AndroidJNI.GetMethodID (cls_Activity, "getPaymentOrderedDate", "()Ljava/lang/String;");
			GreeLog ("ptr_getPaymentOrderedDate = " + ptr_getPaymentOrderedDate);
			
			ptr_DashboardLaunch = AndroidJNI.GetMethodID (cls_Activity, "DashboardLaunch", "(Ljava/lang/String;)V");
			GreeLog ("ptr_DashboardLaunch = " + ptr_DashboardLaunch);
			// The Sync variants take the same arguments as their asynchronous partners but return
			// a String, which the C# side decodes as JSON. makeRequest and makeRequestSync add an
			// entity String before the parameters.
			ptr_makeGreeRequest = AndroidJNI.GetMethodID (cls_Activity, "makeGreeRequest", "(Ljava/lang/String;ILjava/lang/String;)V");
			GreeLog ("ptr_makeGreeRequest = " + ptr_makeGreeRequest);
			ptr_makeGreeRequestSync = AndroidJNI.GetMethodID (cls_Activity, "makeGreeRequestSync", "(Ljava/lang/String;ILjava/lang/String;)Ljava/lang/String;");
			GreeLog ("ptr_makeGreeRequestSync = " + ptr_makeGreeRequestSync);
			ptr_makeRequest = AndroidJNI.GetMethodID (cls_Activity, "makeRequest", "(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)V");
			GreeLog ("ptr_makeRequest = " + ptr_makeRequest);
			ptr_makeRequestSync = AndroidJNI.GetMethodID (cls_Activity, "makeRequestSync", "(Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			GreeLog ("ptr_makeRequestSync = " + ptr_makeRequestSync);
			ptr_getSDKVersion = AndroidJNI.GetMethodID (cls_Activity, "getSDKVersion", "()Ljava/lang/String;");
			GreeLog ("ptr_getSDKVersion = " + ptr_getSDKVersion);
			ptr_getNickname = AndroidJNI.GetMethodID  (cls_Activity, "getNickname", "()Ljava/lang/String;");
			GreeLog ("ptr_getNickname = " + ptr_getNickname);
			ptr_getUserId = AndroidJNI.GetMethodID  (cls_Activity, "getUserId", "()Ljava/lang/String;");
			GreeLog ("ptr_getUserId = " + ptr_getUserId);
			ptr_getAvatarUrl = AndroidJNI.GetMethodID  (cls_Activity, "getAvatarUrl", "()Ljava/lang/String;");
			GreeLog ("ptr_getAvatarUrl = " + ptr_getAvatarUrl);
			// The two OAuth getters return Strings and are read by GetOAuthAccessToken and
			// GetOAuthAccessTokenSecret, which do not log the returned values.
			ptr_getOAuthAccessToken = AndroidJNI.GetMethodID (cls_Activity, "getOAuthAccessToken", "()Ljava/lang/String;");
			GreeLog ("ptr_getOAuthAccessToken = " + ptr_getOAuthAccessToken);
			ptr_getOAuthAccessTokenSecret = AndroidJNI.GetMethodID (cls_Activity, "getOAuthAccessTokenSecret", "()Ljava/lang/String;");
			GreeLog ("ptr_getOAuthAccessTokenSecret = " + ptr_getOAuthAccessTokenSecret);
			ptr_getApplicationId = AndroidJNI.GetMethodID (cls_Activity, "getApplicationId", "()Ljava/lang/String;");
			GreeLog ("ptr_getApplicationId = " + ptr_getApplicationId);
			ptr_getApplicationURL = AndroidJNI.GetMethodID (cls_Activity, "getApplicationURL", "()Ljava/lang/String;");
			GreeLog ("ptr_getApplicationURL = " + ptr_getApplicationURL);
			ptr_getApplicationLinkTag = AndroidJNI.GetMethodID (cls_Activity, "getApplicationLinkTag", "()Ljava/lang/String;");
			GreeLog ("ptr_getApplicationLinkTag = " + ptr_getApplicationLinkTag);
			
			// Both ad toggles take no arguments and return void.
			ptr_enableAds = AndroidJNI.GetMethodID  (cls_Activity, "enableAds", "()V");
			ptr_disableAds = AndroidJNI.GetMethodID  (cls_Activity, "disableAds", "()V");
		}

		/// <summary>
		/// Hands the Unity object name and method name to the shared GreeSDKController. It is
		/// public, so callers register this pair themselves; nothing in this class calls it.
		/// </summary>
		public static void SetDialogCallback( string objectName, string methodName)
		{
			GreeSDKController.SharedInstance().SetDialogCallback(objectName, methodName);
		}
		
		/// <summary>
		/// Private hook through which request wrappers pass their objectName and callback to
		/// GreeSDKController. It does not check IsEnabled itself. The Inspection* and AppData*
		/// wrappers call it outside any IsEnabled check, so it runs on every platform for them.
		/// </summary>
		static void SetCommonRequestCallback( string objectName, string methodName)
		{
			GreeSDKController.SharedInstance().SetCommonRequestCallback(objectName, methodName);
		}

		/// <summary>
		/// Calls startAppPortal on the activity. Nothing is returned and no callback is registered.
		/// </summary>
		public static void DeactivateAndOpenAppPortal ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_deactivateAndOpenAppPortal, args);
			} else {
				GreeLog ("DeactivateAndOpenAppPortal called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Shows a dialog from the activity. The message goes in as a new Java String and isRank
		/// goes into the JNI boolean slot z, matching the "(Ljava/lang/String;Z)V" signature.
		/// </summary>
		public static void Dialog (string message, bool isRank)
		{
			if (IsEnabled ()) {
				GreeLog ("Dialog begin action:" + message + " isRank:" + isRank);
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (message);
				args [1] = new jvalue ();
				args [1].z = isRank;
				AndroidJNI.CallVoidMethod (unityApp, ptr_dialog, args);
			} else {
				GreeLog ("Dialog called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// The single gate for every JNI path. It is true only when Application.platform reports an
		/// Android player, so the editor and all other platforms take each wrapper's logging
		/// branch.
		/// </summary>
		public static bool IsEnabled ()
		{
			if (Application.platform == RuntimePlatform.Android) {
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns MiniJSON's encoding of the Hashtable without change.
		/// </summary>
		public static string JsonEncode (Hashtable input)
		{
			string jsonStr = MiniJSON.JsonEncode (input);
			return jsonStr;
		}
		
		/// <summary>
		/// Returns MiniJSON's decoded object as-is. The Params and Sync wrappers cast it to
		/// Hashtable, which gives null for a null result and throws InvalidCastException for any
		/// other value that is not a Hashtable.
		/// </summary>
		public static object JsonDecode (string input)
		{
			object value = MiniJSON.JsonDecode (input);
			return value;
		}
		
		/// <summary>
		/// Appends urlStr to STORE_URI and passes the combined string to openPaymentBrowser. With
		/// urlStr "42", Java receives STORE_URI followed directly by "42", since no separator is
		/// added.
		/// </summary>
		public static void OpenPaymentBrowser (string urlStr)
		{
			if (IsEnabled ()) {
				GreeLog ("OpenPaymentBrowser begin urlStr:" + urlStr);
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (STORE_URI + urlStr);
				AndroidJNI.CallVoidMethod (unityApp, ptr_openPaymentBrowser, args);
			} else {
				GreeLog ("OpenPaymentBrowser called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// On Android it registers the callback first, then sends id and message as two Java
		/// Strings to InspectionUpdate on the inspection singleton. Off Android it logs both values
		/// and registers nothing.
		/// </summary>
		public static void InspectionUpdate (string id, string message, string objectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(objectName, callback);
				GreeLog ("InspectionUpdate begin id: " + id + "message:" + message);
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (id);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (message);
				AndroidJNI.CallVoidMethod (inspectionApp, ptr_inspectionUpdate, args);
			} else {
				GreeLog ("InspectionUpdate called: method will be ignored in simulator" + id + message);
			}
		}

		/// <summary>
		/// The Inspection* actions share one Java entry point and differ only in the action number:
		/// create 0, author id 1, ctime 2, mtime 3, owner id 4, status 5, data 6, app id 7, remove
		/// 8. Each registers its callback after the request call and on every platform.
		/// </summary>
		public static void InspectionCreate (string message, string objectName, string callback)
		{
			InspectionRequest (message, (int)0);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetAuthorId (string message, string objectName, string callback)
		{
			// Action 1. The message is passed through unchanged, and the answer comes back through
			// the registered object and method.
			InspectionRequest (message, (int)1);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetCtime (string message, string objectName, string callback)
		{
			// Action 2. Same flow as InspectionCreate, with only the number changed.
			InspectionRequest (message, (int)2);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetMtime (string message, string objectName, string callback)
		{
			// Action 3, otherwise identical to InspectionGetCtime.
			InspectionRequest (message, (int)3);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetOwnerId (string message, string objectName, string callback)
		{
			// Action 4.
			InspectionRequest (message, (int)4);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetStatus (string message, string objectName, string callback)
		{
			// Action 5.
			InspectionRequest (message, (int)5);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetData (string message, string objectName, string callback)
		{
			// Action 6.
			InspectionRequest (message, (int)6);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionGetAppId (string message, string objectName, string callback)
		{
			// Action 7.
			InspectionRequest (message, (int)7);
			SetCommonRequestCallback(objectName, callback);
		}

		public static void InspectionRemove (string message, string objectName, string callback)
		{
			// Action 8. Like the other actions, it registers the callback after the request has
			// been sent.
			InspectionRequest (message, (int)8);
			SetCommonRequestCallback(objectName, callback);
		}

		/// <summary>
		/// Resume and suspend send action numbers 10 and 11 with an empty message and register no
		/// callback.
		/// </summary>
		public static void InspectionStateWatchResume ()
		{
			InspectionRequest (string.Empty, (int)10);
		}

		public static void InspectionStateWatchSuspend ()
		{
			InspectionRequest (string.Empty, (int)11);
		}

		/// <summary>
		/// Turns status into decimal text by concatenation with string.Empty, so 5 becomes "5". It
		/// then sends the message and that text as two Java Strings to the inspection singleton.
		/// Off Android it logs the message and action number instead.
		/// </summary>
		static void InspectionRequest (string message, int status)
		{
			string actionNumber = string.Empty + status;
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (message);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (actionNumber);
				AndroidJNI.CallVoidMethod (inspectionApp, ptr_inspectionRequest, args);
			} else {
				GreeLog ("InspectionRequest called: method will be ignored in simulator" + message + actionNumber);
			}
		}

		/// <summary>
		/// App-data actions go through AppDateRequest with numbers 0 to 5: create 0, remove 1, get
		/// 2, async create 3, async remove 4, async get 5. Create and remove register no callback.
		/// The other four register theirs before the request.
		/// </summary>
		public static void AppDataCreate (string key, string value)
		{
			AppDateRequest (key, value, (int)0);
		}

		public static void AppDataRemove (string key)
		{
			// Remove has no value to send, so it passes null as the value argument along with
			// action 1.
			AppDateRequest (key, null, (int)1);
		}

		public static void AppDataGet (string key, string ObjectName, string callback)
		{
			SetCommonRequestCallback(ObjectName, callback);
			// The callback is registered on every platform, and then action 2 is sent with a null
			// value.
			AppDateRequest (key, null, (int)2);
		}

		public static void AppDataCreateAsync (string key, string value, string ObjectName, string callback)
		{
			SetCommonRequestCallback(ObjectName, callback);
			// Like AppDataCreate, but it uses action 3 and registers a callback first.
			AppDateRequest (key, value, (int)3);
		}
		
		public static void AppDataRemoveAsync (string key, string ObjectName, string callback)
		{
			SetCommonRequestCallback(ObjectName, callback);
			// Async remove: action 4 with a null value.
			AppDateRequest (key, null, (int)4);
		}

		public static void AppDataGetAsync (string key, string ObjectName, string callback)
		{
			SetCommonRequestCallback(ObjectName, callback);
			// Async get: action 5 with a null value.
			AppDateRequest (key, null, (int)5);
		}
		/// <summary>
		/// Same shape as InspectionRequest with a leading key. Key, value and the action number as
		/// text go out as three Java Strings, so AppDataCreate("k", "v") sends "k", "v" and "0".
		/// </summary>
		static void AppDateRequest (string key, string value, int status)
		{
			string actionNumber = string.Empty + status;
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (key);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (value);
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (actionNumber);
				AndroidJNI.CallVoidMethod (appDataApp, ptr_appDataRequest, args);
			} else {
				GreeLog ("InspectionRequest called: method will be ignored in simulator" + key + ":" + value + ":" + actionNumber);
			}
		}

		/// <summary>
		/// Asks the AppData singleton whether its local cache can be used and returns the Java
		/// boolean unchanged. Off Android the answer is false.
		/// </summary>
		public static bool AppDataIsAvailableLocalCache ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				bool result = AndroidJNI.CallBooleanMethod (appDataApp, ptr_appDataIsAvailableLocalCache, args);
				return result;
			} else {
				GreeLog ("AppDataIsAvailableLocalCache called: method will be ignored in simulator");
			}
			return false;
		}

		/// <summary>
		/// Calls AppDataLocalCacheClear on the AppData singleton and returns nothing.
		/// </summary>
		public static void AppDataLocalCacheClear ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (appDataApp, ptr_appDataLocalCacheClear, args);
			} else {
				GreeLog ("AppDataLocalCacheClear called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Calls AppDataLocalCacheDisable on the AppData singleton. Enable and disable are separate
		/// Java methods, not one method with a flag.
		/// </summary>
		public static void AppDataLocalCacheDisable ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (appDataApp, ptr_appDataLocalCacheDisable, args);
			} else {
				GreeLog ("AppDataLocalCacheDisable called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Calls AppDataLocalCacheEnable, the counterpart of AppDataLocalCacheDisable.
		/// </summary>
		public static void AppDataLocalCacheEnable ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (appDataApp, ptr_appDataLocalCacheEnable, args);
			} else {
				GreeLog ("AppDataLocalCacheEnable called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// All diagnostic output from this class goes through here with a fixed "UnityGreeLog:"
		/// prefix, so it can be filtered out of the Unity log as one stream.
		/// </summary>
		public static void GreeLog (string s)
		{
			UnityEngine.Debug.Log ("UnityGreeLog:" + s);
		}
		
		/// <summary>
		/// Returns the entry count the People singleton reports. Off Android it returns 0, so a
		/// loop over people indices does not run there.
		/// </summary>
		public static int GetPeopleListCount ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int peopleCount = AndroidJNI.CallIntMethod (peopleApp, ptr_getPeopleListCount, args);
				GreeLog ("PeopleCount = " + peopleCount);
				return peopleCount;
			} else {
				GreeLog ("GetPeopleListCount called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Passes idx as a JNI int to setCurrentPeople and returns its boolean. The Java side
		/// decides which indices are accepted.
		/// </summary>
		public static bool SetCurrentPeople (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool SetCurrentPeople = AndroidJNI.CallBooleanMethod (peopleApp, ptr_setCurrentPeople, args);
				return SetCurrentPeople;
			} else {
				GreeLog ("SetCurrentPeople called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Passes idx to removePeopleList. The Java method returns void, so the caller gets no
		/// indication of the outcome.
		/// </summary>
		public static void RemovePeopleList (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				AndroidJNI.CallVoidMethod (peopleApp, ptr_removePeopleList, args);
			} else {
				GreeLog ("RemovePeopleList called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Registers the callback, then sends guid, pid and parameters as three Java Strings. The
		/// Java method returns void.
		/// </summary>
		public static void RequestPeopleFriend (string guid, string pid, string parameters, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (guid);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (pid);
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (parameters);
				AndroidJNI.CallVoidMethod (peopleApp, ptr_requestPeopleFriend, args);
			} else {
				GreeLog ("RequestPeopleFriend called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Registers the callback and sends parameters as the only String argument to
		/// requestPeopleMe, which returns void.
		/// </summary>
		public static void RequestPeopleMe (string parameters, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (parameters);
				AndroidJNI.CallVoidMethod (peopleApp, ptr_requestPeopleMe, args);
			} else {
				GreeLog ("RequestPeopleMe called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Pattern shared by the People field getters that follow: idx goes in as a JNI int, and
		/// the returned jstring reference is converted with GetStringUTFChars. The raw pointer and
		/// the text are then logged. Off Android each of these getters returns null.
		/// </summary>
		public static string GetPeopleID (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleID, args);
				GreeLog ("str_GetPeopleID = " + str_ptr);
				// GetStringUTFChars turns the Java string reference into a C# string for the
				// caller.
				String peopleID = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("ID = " + peopleID);
				return peopleID;
			} else {
				GreeLog ("GetPeopleID called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Same steps as GetPeopleID, reading getPeopleNickName.
		/// </summary>
		public static string GetPeopleNickName (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleNickName, args);
				GreeLog ("str_GetPeopleNickName = " + str_ptr);
				String peopleNickName = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("NickName = " + peopleNickName);
				return peopleNickName;
			} else {
				GreeLog ("GetPeopleNickName called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Same steps again, reading getPeopleDisplayName.
		/// </summary>
		public static string GetPeopleDisplayName (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleDisplayName, args);
				GreeLog ("str_GetPeopleNickName = " + str_ptr);
				String peopleDisplayName = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("NickName = " + peopleDisplayName);
				return peopleDisplayName;
			} else {
				GreeLog ("GetPeopleDisplayName called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleAboutMe for the entry at idx.
		/// </summary>
		public static string GetPeopleAboutMe (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleAboutMe, args);
				GreeLog ("str_GetPeopleAboutMe = " + str_ptr);
				String peopleAboutMe = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("AboutMe = " + peopleAboutMe);
				return peopleAboutMe;
			} else {
				GreeLog ("GetPeopleAboutMe called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleBirthDay. The value is returned as the String Java produced, without any
		/// date parsing on this side.
		/// </summary>
		public static string GetPeopleBirthDay (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleBirthDay, args);
				GreeLog ("str_GetPeopleBirthDay = " + str_ptr);
				String peopleBirthDay = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("BirthDay = " + peopleBirthDay);
				return peopleBirthDay;
			} else {
				GreeLog ("GetPeopleBirthDay called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleAddresses and returns it as one String, exactly as Java produced it.
		/// </summary>
		public static string GetPeopleAddresses (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleAddresses, args);
				GreeLog ("str_GetPeopleAddresses = " + str_ptr);
				String peopleAddresses = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("Addresses = " + peopleAddresses);
				return peopleAddresses;
			} else {
				GreeLog ("GetPeopleAddresses called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleProfileUrl for the entry at idx.
		/// </summary>
		public static string GetPeopleProfileUrl (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleProfileUrl, args);
				GreeLog ("str_GetPeopleProfileUrl = " + str_ptr);
				String peopleProfileUrl = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("ProfileUrl = " + peopleProfileUrl);
				return peopleProfileUrl;
			} else {
				GreeLog ("GetPeopleProfileUrl called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleGender as a String.
		/// </summary>
		public static string GetPeopleGender (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleGender, args);
				GreeLog ("str_GetPeopleGender = " + str_ptr);
				String peopleGender = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("Gender = " + peopleGender);
				return peopleGender;
			} else {
				GreeLog ("GetPeopleGender called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleAge. Java declares it as returning a String, so the age arrives as text,
		/// not as an int.
		/// </summary>
		public static string GetPeopleAge (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleAge, args);
				GreeLog ("str_GetPeopleAge = " + str_ptr);
				String peopleAge = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("Age = " + peopleAge);
				return peopleAge;
			} else {
				GreeLog ("GetPeopleAge called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleBloodType as a String.
		/// </summary>
		public static string GetPeopleBloodType (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleBloodType, args);
				GreeLog ("str_GetPeopleBloodType = " + str_ptr);
				String peopleBloodType = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("BloodType = " + peopleBloodType);
				return peopleBloodType;
			} else {
				GreeLog ("GetPeopleBloodType called: method will be ignored in simulator");
			}
			return null;
		}

		/// <summary>
		/// Reads getPeopleUserHash for the entry at idx.
		/// </summary>
		public static string GetPeopleUserHash (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleUserHash, args);
				GreeLog ("str_GetPeopleUserHash = " + str_ptr);
				String peopleUserHash = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("UserHash = " + peopleUserHash);
				return peopleUserHash;
			} else {
				GreeLog ("GetPeopleUserHash called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getPeopleUserType as a String.
		/// </summary>
		public static string GetPeopleUserType (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleUserType, args);
				GreeLog ("str_GetPeopleUserType = " + str_ptr);
				String peopleUserType = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("UserType = " + peopleUserType);
				return peopleUserType;
			} else {
				GreeLog ("GetPeopleUserType called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the friend count from getPeopleFriendCount, read separately from
		/// GetPeopleListCount. Off Android it returns 0.
		/// </summary>
		public static int GetPeopleFriendCount ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int peopleCount = AndroidJNI.CallIntMethod (peopleApp, ptr_getPeopleFriendCount, args);
				GreeLog ("FriendCount = " + peopleCount);
				return peopleCount;
			} else {
				GreeLog ("GetPeopleFriendCount called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Registers the callback, then sends guid, startIndex, count, parameters and ignore in the
		/// order of the "(Ljava/lang/String;IILjava/lang/String;Z)Z" signature. startIndex and
		/// count pass through as plain ints, and the Java boolean is returned unchanged.
		/// </summary>
		public static bool RequestPeopleFriends (string guid, int startIndex, int count, string parameters, bool ignore, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[5];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (guid);
				args [1] = new jvalue ();
				args [1].i = startIndex;
				args [2] = new jvalue ();
				args [2].i = count;
				args [3] = new jvalue ();
				args [3].l = AndroidJNI.NewStringUTF (parameters);
				args [4] = new jvalue ();
				args [4].z = ignore;
				bool result = AndroidJNI.CallBooleanMethod (peopleApp, ptr_requestPeopleFriends, args);
				return result;
			} else {
				GreeLog ("RequestPeopleFriends called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Calls clearPeopleFriendList on the People singleton and returns nothing.
		/// </summary>
		public static void ClearPeopleFriendList ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (peopleApp, ptr_clearPeopleFriendList, args);
			} else {
				GreeLog ("ClearPeopleFriendList called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Maps a thumbnail type to its pixel width. The named sizes share the width of a
		/// fixed-size type: Small gives 25, Medium and Large give 48, and Huge gives 120. Max, and
		/// any value outside the listed cases, falls through to 25.
		/// </summary>
		public static int GetPeopleThumbnailWidth (PeopleThumbnailType type) {
			switch (type) {
			case PeopleThumbnailType.w25h25:
			case PeopleThumbnailType.Small:
				return 25;
			case PeopleThumbnailType.w48h48:
			case PeopleThumbnailType.w48h76:
			case PeopleThumbnailType.w48h114:
			case PeopleThumbnailType.Medium:
			case PeopleThumbnailType.Large:
				return 48;
			case PeopleThumbnailType.w80h80:
			case PeopleThumbnailType.w80h126:
			case PeopleThumbnailType.w80h190:
				return 80;
			case PeopleThumbnailType.w120h190:
			case PeopleThumbnailType.Huge:
				return 120;
			case PeopleThumbnailType.w160h160:
				return 160;
			}
			return 25;
		}

		/// <summary>
		/// Height counterpart of GetPeopleThumbnailWidth. Combined with the width table, Large is
		/// 48 by 76, Medium 48 by 48, Huge 120 by 190 and Small 25 by 25. Max falls through to 25.
		/// </summary>
		public static int GetPeopleThumbnailHeight (PeopleThumbnailType type) {
			switch (type) {
			case PeopleThumbnailType.w25h25:
			case PeopleThumbnailType.Small:
				return 25;
			case PeopleThumbnailType.w48h48:
			case PeopleThumbnailType.Medium:
				return 48;
			case PeopleThumbnailType.w48h76:
			case PeopleThumbnailType.Large:
				return 76;
			case PeopleThumbnailType.w48h114:
				return 114;
			case PeopleThumbnailType.w80h80:
				return 80;
			case PeopleThumbnailType.w80h126:
				return 126;
			case PeopleThumbnailType.w80h190:
			case PeopleThumbnailType.w120h190:
			case PeopleThumbnailType.Huge:
				return 190;
			case PeopleThumbnailType.w160h160:
				return 160;
			}
			return 25;
		}

		/// <summary>
		/// Turns the enum into a size key by indexing sizes with (int)type, so w80h126 (5) gives
		/// "thumbnailAvatar080126" and Medium (11) gives "thumbnailUrl". Max (13) indexes past the
		/// thirteen keys and throws IndexOutOfRangeException. That happens only on Android, because
		/// the lookup sits inside the IsEnabled branch.
		/// </summary>
		public static bool RequestPeopleLoadThumbnail(int idx, PeopleThumbnailType type, string ObjectName, string callback) {

			// Must list the keys in the same order as the PeopleThumbnailType values and match the
			// copy in GetPeopleThumbnail, or a type will select another size's key.
			var sizes = new[] {
				"thumbnailAvatar025025",
				"thumbnailAvatar048048",
				"thumbnailAvatar048076",
				"thumbnailAvatar048114",
				"thumbnailAvatar080080",
				"thumbnailAvatar080126",
				"thumbnailAvatar080190",
				"thumbnailAvatar120190",
				"thumbnailAvatar160160",
				"thumbnailUrlHuge",
				"thumbnailUrlLarge",
				"thumbnailUrl",
				"thumbnailUrlSmall"};

			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				GreeLog ("RequestPeopleLoadThumbnail called:" + sizes[(int)type]);
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (sizes[(int)type]);
				// Returns Java's boolean. GetPeopleThumbnail reads the pixel data for the same idx
				// and type.
				bool result = AndroidJNI.CallBooleanMethod(peopleApp, ptr_requestPeopleLoadThumbnail, args);
				return result;
			} else {
				GreeLog ("RequestPeopleLoadThumbnail called: method will be ignored in simulator");
			}

			return false;
		}

		/// <summary>
		/// Fetches the Java int array and, with the same arguments, its element count. It then
		/// copies the elements one JNI call each into a new C# array. A count of 0 gives null, and
		/// so does running off Android.
		/// </summary>
		public static int[] GetPeopleThumbnail (int idx, PeopleThumbnailType type) {
			var sizes = new[] {
				"thumbnailAvatar025025",
				"thumbnailAvatar048048",
				"thumbnailAvatar048076",
				"thumbnailAvatar048114",
				"thumbnailAvatar080080",
				"thumbnailAvatar080126",
				"thumbnailAvatar080190",
				"thumbnailAvatar120190",
				"thumbnailAvatar160160",
				"thumbnailUrlHuge",
				"thumbnailUrlLarge",
				"thumbnailUrl",
				"thumbnailUrlSmall"};

			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (sizes[(int)type]);
				GreeLog ("GetPeopleThumbnail called:" + sizes[(int)type]);

				IntPtr ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleThumbnail, args);
				// The size call reuses args, so the key string in args[1].l must still exist at
				// this point. Its local reference is deleted only after this call.
				int size = AndroidJNI.CallIntMethod (peopleApp, ptr_getPeopleThumbnailSize, args);
				AndroidJNI.DeleteLocalRef (args [1].l);
				// Zero elements return null rather than an empty array, after the array reference
				// is released.
				if (size == 0) {
					GreeLog ("GetPeopleThumbnail called: size=0" + sizes[(int)type]);
					AndroidJNI.DeleteLocalRef (ptr);
					return null;
				}
				int[] data = new int [size];
				// The copy costs one JNI call per element. If size is 2304, the loop makes 2304
				// GetIntArrayElement calls.
				for (int i = 0; i < size; i++) {
					data [i] = AndroidJNI.GetIntArrayElement (ptr, i);
				}
				// The array's local reference is released once every element is in data, because
				// data no longer depends on it.
				AndroidJNI.DeleteLocalRef (ptr);
				return data;
			} else {
				GreeLog ("GetPeopleThumbnail called: method will be ignored in simulator");
			}
			return null;
		}

		/// <summary>
		/// Passes idx to hasPeopleApp and returns the Java boolean. Off Android the answer is
		/// false.
		/// </summary>
		public static bool HasPeopleApp (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool result = AndroidJNI.CallBooleanMethod (peopleApp, ptr_hasPeopleApp, args);
				return result;
			} else {
				GreeLog ("HasPeopleApp called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Reads the entry's parameters as JSON text and decodes them. A decoded value that is not
		/// a Hashtable throws InvalidCastException at the cast instead of being returned.
		/// </summary>
		public static Hashtable GetPeopleParams (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (peopleApp, ptr_getPeopleParamsString, args);
				GreeLog ("str_GetPeopleParamsString = " + str_ptr);
				String peopleParams = AndroidJNI.GetStringUTFChars (str_ptr);
				Hashtable peopleData = (Hashtable)JsonDecode (peopleParams);
				return peopleData;
			} else {
				GreeLog ("GetPeopleParams called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Registers the callback, then sends idx, startIndex and count as three ints. It returns
		/// the Java boolean, and false off Android.
		/// </summary>
		public static bool RequestLeaderboardList (int idx, int startIndex, int count, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = startIndex;
				args [2] = new jvalue ();
				args [2].i = count;
				bool result = AndroidJNI.CallBooleanMethod (leaderboardApp, ptr_requestLeaderboardList, args);
				return result;
			} else {
				GreeLog ("RequestLeaderboardList called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Returns the leaderboard count held by the Leaderboard singleton, or 0 off Android.
		/// </summary>
		public static int GetLeaderBoardCount ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int count = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderBoardCount, args);
				GreeLog ("getLeaderBoardCount = " + count);
				return count;
			} else {
				GreeLog ("GetLeaderBoardCount called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Calls clearLeaderBoardList and returns nothing.
		/// </summary>
		public static void ClearLeaderBoardList ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (leaderboardApp, ptr_clearLeaderBoardList, args);
			} else {
				GreeLog ("ClearLeaderBoardList called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Same string-getter pattern as the People getters, here reading getLeaderboardId on
		/// leaderboardApp. It returns null off Android.
		/// </summary>
		public static string GetLeaderboardId (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardId, args);
				GreeLog ("str_ptr = " + str_ptr);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetLeaderboardId = " + name);
				return name;
			} else {
				GreeLog ("GetLeaderboardId called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getLeaderboardName for the leaderboard at idx.
		/// </summary>
		public static string GetLeaderboardName (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardName, args);
				GreeLog ("str_ptr = " + str_ptr);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetLeaderboardName = " + name);
				return name;
			} else {
				GreeLog ("GetLeaderboardName called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getLeaderboardDescription for the leaderboard at idx.
		/// </summary>
		public static string GetLeaderboardDescription (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardDescription, args);
				GreeLog ("str_ptr = " + str_ptr);
				String description = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetLeaderboardDescription = " + description);
				return description;
			} else {
				GreeLog ("GetLeaderboardDescription called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the format type as the raw int from Java. No mapping to an enum happens on this
		/// side.
		/// </summary>
		public static int GetLeaderboardFormatType (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				int type = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderboardFormatType, args);
				GreeLog ("GetLeaderboardFormatType = " + type);
				return type;
			} else {
				GreeLog ("getLeaderboardFormatType called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the format position as a raw int, or 0 off Android.
		/// </summary>
		public static int GetLeaderboardFormatPosition (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				int position = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderboardFormatPosition, args);
				GreeLog ("GetLeaderboardFormatPosition = " + position);
				return position;
			} else {
				GreeLog ("GetLeaderboardFormatPosition called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the format suffix String, or null off Android.
		/// </summary>
		public static string GetLeaderboardFormatSuffix (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardFormatSuffix, args);
				GreeLog ("str_ptr = " + str_ptr);
				String suffix = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetLeaderboardFormatSuffix = " + suffix);
				return suffix;
			} else {
				GreeLog ("GetLeaderboardFormatSuffix called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Registers the callback and asks Java to load the thumbnail for idx. It returns the Java
		/// boolean.
		/// </summary>
		public static bool RequestLeaderboardLoadThumbnail (int idx, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool result = AndroidJNI.CallBooleanMethod (leaderboardApp, ptr_requestLeaderboardLoadThumbnail, args);
				return result;
			} else {
				GreeLog ("RequestLeaderboardLoadThumbnail called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Like GetPeopleThumbnail, but keyed by index alone. It reads the array and its element
		/// count with the same args, copies each element, and returns null when the count is 0 or
		/// when running off Android.
		/// </summary>
		public static int[] GetLeaderboardThumbnail (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardThumbnail, args);
				int size = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderboardThumbnailSize, args);
				if (size == 0) {
					GreeLog ("GetLeaderboardThumbnail called: size=0");
					return null;
				}
				int[] data = new int [size];
				for (int i = 0; i < size; i++) {
					data [i] = AndroidJNI.GetIntArrayElement (ptr, i);
				}
				return data;
			} else {
				GreeLog ("GetLeaderboardThumbnail called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the thumbnail width Java reports for idx. Unlike the People thumbnails, it is
		/// not derived from an enum on the C# side.
		/// </summary>
		public static int GetLeaderboardThumbnailWidth (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				int width = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderboardThumbnailWidth, args);
				GreeLog ("GetLeaderboardThumbnailWidth = " + width);
				return width;
			} else {
				GreeLog ("GetLeaderboardThumbnailWidth called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the thumbnail height Java reports for idx, or 0 off Android.
		/// </summary>
		public static int GetLeaderboardThumbnailHeight (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				int height = AndroidJNI.CallIntMethod (leaderboardApp, ptr_getLeaderboardThumbnailHeight, args);
				GreeLog ("GetLeaderboardThumbnailHeight = " + height);
				return height;
			} else {
				GreeLog ("GetLeaderboardThumbnailHeight called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Decodes the leaderboard's parameter JSON into a Hashtable, with the same cast rule as
		/// GetPeopleParams.
		/// </summary>
		public static Hashtable GetLeaderboardParams (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (leaderboardApp, ptr_getLeaderboardParamsString, args);
				GreeLog ("str_ParamsString = " + str_ptr);
				String leaderboardParams = AndroidJNI.GetStringUTFChars (str_ptr);
				Hashtable leaderboardData = (Hashtable)JsonDecode (leaderboardParams);
				return leaderboardData;
			} else {
				GreeLog ("GetLeaderboardParams called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Registers the callback, then sends idx, startIndex and count to the three-int
		/// requestAchievementList.
		/// </summary>
		public static bool RequestAchievementList (int idx, int startIndex, int count, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = startIndex;
				args [2] = new jvalue ();
				args [2].i = count;
				bool result = AndroidJNI.CallBooleanMethod (achievementApp, ptr_requestAchievementList, args);
				return result;
			} else {
				GreeLog ("RequestAchievementList called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Four-int overload that inserts selector as the second argument and calls the separately
		/// cached ptr_requestAchievementList2.
		/// </summary>
		public static bool RequestAchievementList (int idx, int selector, int startIndex, int count, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[4];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = selector;
				args [2] = new jvalue ();
				args [2].i = startIndex;
				args [3] = new jvalue ();
				args [3].i = count;
				bool result = AndroidJNI.CallBooleanMethod (achievementApp, ptr_requestAchievementList2, args);
				return result;
			} else {
				GreeLog ("RequestAchievementList called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Returns the achievement count, or 0 off Android.
		/// </summary>
		public static int GetAchievementCount ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int count = AndroidJNI.CallIntMethod (achievementApp, ptr_getAchievementCount, args);
				GreeLog ("getAchievementCount = " + count);
				return count;
			} else {
				GreeLog ("GetAchievementCount called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Calls clearAchievementList and returns nothing.
		/// </summary>
		public static void ClearAchievementList ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (achievementApp, ptr_clearAchievementList, args);
			} else {
				GreeLog ("ClearAchievementList called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Reads getAchievementId for the achievement at idx, or null off Android.
		/// </summary>
		public static string GetAchievementId (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (achievementApp, ptr_getAchievementId, args);
				GreeLog ("str_ptr = " + str_ptr);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetAchievementId = " + name);
				return name;
			} else {
				GreeLog ("GetAchievementId called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getAchievementName for the achievement at idx.
		/// </summary>
		public static string GetAchievementName (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (achievementApp, ptr_getAchievementName, args);
				GreeLog ("str_ptr = " + str_ptr);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetAchievementName = " + name);
				return name;
			} else {
				GreeLog ("GetAchievementName called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads getAchievementDescription for the achievement at idx.
		/// </summary>
		public static string GetAchievementDescription (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (achievementApp, ptr_getAchievementDescription, args);
				GreeLog ("str_ptr = " + str_ptr);
				String description = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetAchievementDescription = " + description);
				return description;
			} else {
				GreeLog ("GetAchievementDescription called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the achievement's score as the int Java reports, or 0 off Android.
		/// </summary>
		public static int GetAchievementScore (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				int type = AndroidJNI.CallIntMethod (achievementApp, ptr_getAchievementScore, args);
				GreeLog ("GetAchievementScore = " + type);
				return type;
			} else {
				GreeLog ("GetAchievementScore called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the Java boolean for whether the achievement at idx is unlocked, or false off
		/// Android.
		/// </summary>
		public static bool GetAchievementIsUnlocked (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool unLocked = AndroidJNI.CallBooleanMethod (achievementApp, ptr_getAchievementIsUnlocked, args);
				GreeLog ("GetAchievementIsUnlocked = " + unLocked);
				return unLocked;
			} else {
				GreeLog ("GetAchievementIsUnlocked called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Registers the callback and asks Java to unlock the achievement at idx. The Java boolean
		/// is logged and returned.
		/// </summary>
		public static bool RequestAchievementUnlock (int idx, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool result = AndroidJNI.CallBooleanMethod (achievementApp, ptr_requestAchievementUnlock, args);
				GreeLog ("RequestAchievementUnlock = " + result);
				return result;
			} else {
				GreeLog ("RequestAchievementUnlock called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Registers the callback, then sends idx and the isUnlock flag as the JNI int and boolean
		/// that requestAchievementLoadThumbnail expects.
		/// </summary>
		public static bool RequestAchievementLoadThumbnail (int idx, bool isUnlock, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].z = isUnlock;
				bool result = AndroidJNI.CallBooleanMethod (achievementApp, ptr_requestAchievementLoadThumbnail, args);
				return result;
			} else {
				GreeLog ("RequestAchievementLoadThumbnail called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Same copy steps as GetLeaderboardThumbnail, with isUnlock as a second argument. The data
		/// call and the size call get the same idx and flag through the shared args.
		/// </summary>
		public static int[] GetAchievementThumbnail (int idx, bool isUnlock)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].z = isUnlock;
				IntPtr ptr = AndroidJNI.CallObjectMethod (achievementApp, ptr_getAchievementThumbnail, args);
				int size = AndroidJNI.CallIntMethod (achievementApp, ptr_getAchievementThumbnailSize, args);
				if (size == 0) {
					GreeLog ("GetAchievementThumbnail called: size=0");
					return null;
				}
				int[] data = new int [size];
				for (int i = 0; i < size; i++) {
					data [i] = AndroidJNI.GetIntArrayElement (ptr, i);
				}
				return data;
			} else {
				GreeLog ("GetAchievementThumbnail called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the width Java reports for this idx and flag pair.
		/// </summary>
		public static int GetAchievementThumbnailWidth (int idx, bool isUnlock)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].z = isUnlock;
				int width = AndroidJNI.CallIntMethod (achievementApp, ptr_getAchievementThumbnailWidth, args);
				GreeLog ("GetAchievementThumbnailWidth = " + width);
				return width;
			} else {
				GreeLog ("GetAchievementThumbnailWidth called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the height Java reports for this idx and flag pair.
		/// </summary>
		public static int GetAchievementThumbnailHeight (int idx, bool isUnlock)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].z = isUnlock;
				int height = AndroidJNI.CallIntMethod (achievementApp, ptr_getAchievementThumbnailHeight, args);
				GreeLog ("GetAchievementThumbnailHeight = " + height);
				return height;
			} else {
				GreeLog ("GetAchievementThumbnailHeight called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Registers the callback and sends six arguments in signature order. Enum values are cast
		/// to int, so selector All and period Monthly are sent as 3 and 2, while startIndex and
		/// count pass through unchanged. The Java boolean is logged and returned.
		/// </summary>
		public static bool RequestScoreRanking (int idx, ScoreRankingSelectorType selector, string leaderboardId, ScoreRankingPeriod period, int startIndex, int count, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[6];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = (int)selector;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (leaderboardId);
				args [3] = new jvalue ();
				args [3].i = (int)period;
				args [4] = new jvalue ();
				args [4].i = startIndex;
				args [5] = new jvalue ();
				args [5].i = count;
				bool result = AndroidJNI.CallBooleanMethod (scoreApp, ptr_requestScoreRanking, args);
				GreeLog ("RequestScoreRanking = " + result);
				return result;
			} else {
				GreeLog ("RequestScoreRanking called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Sends idx, the selector as an int, and the leaderboard id as a Java String. It returns
		/// the Java boolean, or false off Android.
		/// </summary>
		public static bool RequestHighScore (int idx, ScoreRankingSelectorType selector, string leaderboardId, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = (int)selector;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (leaderboardId);
				bool result = AndroidJNI.CallBooleanMethod (scoreApp, ptr_requestHighScore, args);
				return result;
			} else {
				GreeLog ("RequestHighScore called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Submits by index through the "(I)Z" overload and returns its boolean.
		/// </summary>
		public static bool RequestSubmitScore (int idx, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				bool result = AndroidJNI.CallBooleanMethod (scoreApp, ptr_requestSubmitScore, args);
				return result;
			} else {
				GreeLog ("RequestSubmitScore called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Submits a score for a leaderboard id through the void "(Ljava/lang/String;J)V" overload.
		/// It registers the callback first.
		/// </summary>
		public static void RequestSubmitScore (string leaderboardId, long score, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback(ObjectName, callback);
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (leaderboardId);
				args [1] = new jvalue ();
				// Slot j is the 64-bit jlong, so a score such as 3000000000, larger than
				// int.MaxValue, reaches Java without loss.
				args [1].j = score;
				AndroidJNI.CallVoidMethod (scoreApp, ptr_requestSubmitScore2, args);
			} else {
				GreeLog ("RequestSubmitScore called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Returns the number of scores Java holds, or 0 off Android.
		/// </summary>
		public static int GetScoreCount ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int result = AndroidJNI.CallIntMethod (scoreApp, ptr_getScoreCount, args);
				GreeLog ("GetScoreCount = " + result);
				return result;
			} else {
				GreeLog ("RequestSubmitScore called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Sends idx and score as two 32-bit ints, while GetScore returns a long. Values above
		/// int.MaxValue cannot be set through this method.
		/// </summary>
		public static bool SetScore (int idx, int score)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[2];
				args [0] = new jvalue ();
				args [0].i = idx;
				args [1] = new jvalue ();
				args [1].i = score;
				bool result = AndroidJNI.CallBooleanMethod (scoreApp, ptr_setScore, args);
				GreeLog ("SetScore = " + result);
				return result;
			} else {
				GreeLog ("SetScore called: method will be ignored in simulator");
			}
			return false;
		}
		
		/// <summary>
		/// Reads the score at idx as a 64-bit long via CallLongMethod, or 0 off Android.
		/// </summary>
		public static long GetScore (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				long score = AndroidJNI.CallLongMethod (scoreApp, ptr_getScore, args);
				GreeLog ("GetScore = " + score);
				return score;
			} else {
				GreeLog ("GetScore called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Reads the rank at idx, also a Java long, or 0 off Android.
		/// </summary>
		public static long GetScoreRank (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				long count = AndroidJNI.CallLongMethod (scoreApp, ptr_getScoreRank, args);
				GreeLog ("GetScoreRank = " + count);
				return count;
			} else {
				GreeLog ("GetScoreRank called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the leaderboard id that the score at idx belongs to, or null off Android.
		/// </summary>
		public static string GetScoreLeaderboardId (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (scoreApp, ptr_getScoreLeaderboardId, args);
				GreeLog ("str_ptr = " + str_ptr);
				String description = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetLeaderboardDescription = " + description);
				return description;
			} else {
				GreeLog ("GetScoreLeaderboardId called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Decodes the score's parameter JSON into a Hashtable. A non-Hashtable result throws at
		/// the cast, and the result is null off Android.
		/// </summary>
		public static Hashtable GetScoreParams (int idx)
		{
			if (IsEnabled ()) {
					jvalue[] args = new jvalue[1];
					args [0] = new jvalue ();
					args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (scoreApp, ptr_getScoreParamsString, args);
					GreeLog ("str_ParamsString = " + str_ptr);
					String scoreParams = AndroidJNI.GetStringUTFChars (str_ptr);
					Hashtable scoreData = (Hashtable)JsonDecode (scoreParams);
					return scoreData;
			} else {
				GreeLog ("GetScoreParams called: method will be ignored in simulator");
			}
			return null;
		}
		
		// PaymentItemList
		
		public static void ResetPaymentItemList()
		{
			// Calls resetPaymentItemList on the activity with no result returned.
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_resetPaymentItemList, args);
			} else {
				GreeLog ("ResetPaymentItemList called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Sends the item fields as four Java Strings followed by two ints. Price 100 and quantity
		/// 2, for example, become the two trailing ints unchanged.
		/// </summary>
		public static void AddPaymentItem(string id, string name, string imageUrl, string description, int price, int quantity)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[6];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (id);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (name);
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (imageUrl);
				args [3] = new jvalue ();
				args [3].l = AndroidJNI.NewStringUTF (description);
				args [4] = new jvalue ();
				args [4].i = price;
				args [5] = new jvalue ();
				args [5].i = quantity;
				AndroidJNI.CallVoidMethod (unityApp, ptr_addPaymentItem, args);
			} else {
				GreeLog ("AddPaymentItem called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// ペイメントブラウザを開く（※事前にAddPaymentItemで決済対象を指定する必要あり）
		/// </summary>
		public static void OpenPaymentBrowserNative(string CallbackUrl, string finishPageUrl, string message, string paymentId)
		{
			// Sends CallbackUrl, finishPageUrl, message and paymentId as four Java Strings in that
			// order, matching the four-String signature cached in Init.
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[4];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (CallbackUrl);
				args [1] = new jvalue ();
				args [1].l = AndroidJNI.NewStringUTF (finishPageUrl);
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (message);
				args [3] = new jvalue ();
				args [3].l = AndroidJNI.NewStringUTF (paymentId);
				AndroidJNI.CallVoidMethod (unityApp, ptr_openPaymentBrowserNative, args);
			} else {
				GreeLog ("OpenPaymentBrowserNative called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Passes url as the only String to showPaymentItemsList on the activity.
		/// </summary>
		public static void ShowPaymentItemsList (string url)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (url);
				AndroidJNI.CallVoidMethod (unityApp, ptr_showPaymentItemsList, args);
			} else {
				GreeLog ("ShowPaymentItemsList called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Returns the payment item count the activity reports, or 0 off Android.
		/// </summary>
		public static int GetPaymentItemListCount(){
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int type = AndroidJNI.CallIntMethod (unityApp, ptr_getPaymentItemListCount, args);
				return type;
			} else {
				GreeLog ("GetPaymentItemListCount called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Reads the image URL of the payment item at idx.
		/// </summary>
		public static string GetPaymentItemImageUrl (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentItemImageUrl, args);
				String message = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentItemImageUrl = " + message);
				return message;
			} else {
				GreeLog ("GetPaymentItemImageUrl called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads the description of the payment item at idx.
		/// </summary>
		public static string GetPaymentItemDescription (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentItemDescription, args);
				String description = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentItemDescription = " + description);
				return description;
			} else {
				GreeLog ("GetPaymentItemDescription called: method will be ignored in simulator");
			}
			return null;
		}

		
		/// <summary>
		/// Reads the id of the payment item at idx.
		/// </summary>
		public static string GetPaymentItemID (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentItemID, args);
				String id = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentItemID = " + id);
				return id;
			} else {
				GreeLog ("GetPaymentItemID called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Reads the name of the payment item at idx.
		/// </summary>
		public static string GetPaymentItemName (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentItemName, args);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentItemName = " + name);
				return name;
			} else {
				GreeLog ("GetPaymentItemName called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the unit price of the item at idx as the int Java reports.
		/// </summary>
		public static int GetPaymentItemUnitPrice (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				
				int unitPrice = AndroidJNI.CallIntMethod (unityApp, ptr_getPaymentItemUnitPrice, args);
				return unitPrice;
			} else {
				GreeLog ("GetPaymentItemUnitPrice called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the quantity of the item at idx, or 0 off Android.
		/// </summary>
		public static int GetPaymentItemQuantity (int idx)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].i = idx;
				
				int quantity = AndroidJNI.CallIntMethod (unityApp, ptr_getPaymentItemQuantity, args);
				return quantity;
			} else {
				GreeLog ("GetPaymentItemUnitPrice called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// The payment result getters take no index and read a single value from the activity. This
		/// one returns the payment id String, or null off Android.
		/// </summary>
		public static string GetPaymentID() {
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentID, args);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentID = " + name);
				return name;
			} else {
				GreeLog ("GetPaymentID called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the payment status as a raw int code. Its meaning is defined on the Java side.
		/// </summary>
		public static int GetPaymentStatus() {
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				int status = AndroidJNI.CallIntMethod (unityApp, ptr_getPaymentStatus, args);
				return status;
			} else {
				GreeLog ("GetPaymentStatus called: method will be ignored in simulator");
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the payment message String from the activity.
		/// </summary>
		public static string GetPaymentMessage() {
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentMessage, args);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentMessage = " + name);
				return name;
			} else {
				GreeLog ("GetPaymentMessage called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the transaction URL String from the activity.
		/// </summary>
		public static string GetPaymentTransactionUrl() {
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentTransactionUrl, args);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentTransactionUrl = " + name);
				return name;
			} else {
				GreeLog ("GetPaymentTransactionUrl called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the ordered date as the String Java produced, without parsing it.
		/// </summary>
		public static string GetPaymentOrderedDate() {
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getPaymentOrderedDate, args);
				String name = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetPaymentOrderedDate = " + name);
				return name;
			} else {
				GreeLog ("GetPaymentOrderedDate called: method will be ignored in simulator");
			}
			return null;
		}

		/// <summary>
		/// Passes action as the only String to DashboardLaunch on the activity.
		/// </summary>
		public static void DashboardLaunch (string action)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (action);
				AndroidJNI.CallVoidMethod (unityApp, ptr_DashboardLaunch, args);
			} else {
				GreeLog ("DashboardActivityLaunch called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Registers the callback, then sends action, the verb as its int (METHOD_PUT becomes 3)
		/// and parameters. The Java method returns void.
		/// </summary>
		public static void MakeGreeRequest (string action, GreeRequestMethodType method, string parameters, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback (ObjectName ,callback);
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (action);
				args [1] = new jvalue ();
				args [1].i = (int)method;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (parameters);
				AndroidJNI.CallVoidMethod (unityApp, ptr_makeGreeRequest, args);
			} else {
				GreeLog ("MakeGreeRequest called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Blocks the calling thread until Java returns its response String, then decodes it as
		/// JSON. A null decode gives null, and any result that is not a Hashtable throws at the
		/// cast. No callback is involved.
		/// </summary>
		public static Hashtable MakeGreeRequestSync (string action, GreeRequestMethodType method, string parameters)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[3];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (action);
				args [1] = new jvalue ();
				args [1].i = (int)method;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (parameters);
				
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_makeGreeRequestSync, args);
				String params_ = AndroidJNI.GetStringUTFChars (str_ptr);
				
				GreeLog ("MakeGreeRequestSync = " + params_);
				
				Hashtable ret = (Hashtable)JsonDecode (params_);
				
				return ret;
			} else {
				GreeLog ("MakeGreeRequestSync called: method will be ignored in simulator");
			}
			return null;
		}

		/// <summary>
		/// Like MakeGreeRequest, with entity sent as a third String between the verb and the
		/// parameters.
		/// </summary>
		public static void MakeRequest (string action, GreeRequestMethodType method, string entity, string parameters, string ObjectName, string callback)
		{
			if (IsEnabled ()) {
				SetCommonRequestCallback (ObjectName ,callback);
				jvalue[] args = new jvalue[4];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (action);
				args [1] = new jvalue ();
				args [1].i = (int)method;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (entity);
				args [3] = new jvalue ();
				args [3].l = AndroidJNI.NewStringUTF (parameters);
				AndroidJNI.CallVoidMethod (unityApp, ptr_makeRequest, args);
			} else {
				GreeLog ("MakeRequest called: method will be ignored in simulator");
			}
		}

		/// <summary>
		/// Synchronous form of MakeRequest. It waits for the Java String and decodes it with the
		/// same cast rule as MakeGreeRequestSync.
		/// </summary>
		public static Hashtable MakeRequestSync (string action, GreeRequestMethodType method, string entity, string parameters)
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[4];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (action);
				args [1] = new jvalue ();
				args [1].i = (int)method;
				args [2] = new jvalue ();
				args [2].l = AndroidJNI.NewStringUTF (entity);
				args [3] = new jvalue ();
				args [3].l = AndroidJNI.NewStringUTF (parameters);
				
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_makeRequestSync, args);
				String params_ = AndroidJNI.GetStringUTFChars (str_ptr);
				
				GreeLog ("MakeRequestSync = " + params_);
				
				Hashtable ret = (Hashtable)JsonDecode (params_);
				
				return ret;
			} else {
				GreeLog ("MakeRequestSync called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Calls showHomeButton on the activity.
		/// </summary>
		public static void ShowHomeButton ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_showHomeButton, args);
			} else {
				GreeLog ("ShowHomeButton called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Calls showScreenShotButton on the activity.
		/// </summary>
		public static void ShowScreenShotButton ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_showScreenShotButton, args);
			} else {
				GreeLog ("ShowScreenShotButton called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Calls hideGreeStatusBar. It and ShowGreeStatusBar are separate Java methods.
		/// </summary>
		public static void HideGreeStatusBar ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_hideGreeStatusBar, args);
			} else {
				GreeLog ("HideGreeStatusBar called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Calls showGreeStatusBar on the activity.
		/// </summary>
		public static void ShowGreeStatusBar ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_showGreeStatusBar, args);
			} else {
				GreeLog ("ShowGreeStatusBar called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// 招待ダイアログを開く
		/// </summary>
		public static void OpenInviteDialog ()
		{
			// Calls inviteDialog on the activity, which takes no arguments and returns void.
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_inviteDialog, args);
			} else {
				GreeLog ("OpenPaymentBrowser called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// ユーザIDを取得する
		/// </summary>
		public static string GetUserId ()
		{
			// Starts from string.Empty, so off Android the caller gets an empty string rather than
			// the null that GetNickname or GetSDKVersion return.
			string str = String.Empty;
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getUserId, args);
				GreeLog ("str_GetUserId = " + str_ptr);
				str = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetUserId return value is = " + str);
			} else {
				GreeLog ("GetUserId called: method will be ignored in simulator");
			}
			
			return str;
		}
		
		/// <summary>
		/// アバターURLを取得 
		/// </summary>
		public static string GetAvatarUrl ()
		{
			// Uses the same empty-string default as GetUserId when running off Android.
			string str = String.Empty;
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getAvatarUrl, args);
				GreeLog ("str_GetAvatarUrl = " + str_ptr);
				str = AndroidJNI.GetStringUTFChars (str_ptr);
				GreeLog ("GetAvatarUrl return value is = " + str);
			} else {
				GreeLog ("GetAvatarUrl called: method will be ignored in simulator");
			}
			
			return str;
		}
		
		/// <summary>
		/// Returns the SDK version String, or null off Android.
		/// </summary>
		public static string GetSDKVersion ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr str_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getSDKVersion, args);
				GreeLog ("str_GetVersion = " + str_ptr);
				String str = AndroidJNI.GetStringUTFChars (str_ptr);
				return str;
			} else {
				GreeLog ("GetVersion called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the nickname String, or null off Android.
		/// </summary>
		public static string GetNickname ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr stringPtr = AndroidJNI.CallObjectMethod (unityApp, ptr_getNickname, args);
				GreeLog ("str_GetNickname = " + stringPtr);
				string val = AndroidJNI.GetStringUTFChars (stringPtr);
				GreeLog ("stringPtr = " + val);
				return val;
			} else {
				GreeLog ("GetNickname called: method will be ignored in simulator");
			}
			return null;
		}
		
		public static string GetApplicationId ()
		{
			// The empty-string default means off Android the caller gets "" rather than null.
			string id = string.Empty;
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr strPtr = AndroidJNI.CallObjectMethod (unityApp, ptr_getApplicationId, args);
				GreeLog ("str_GetApplicationId = " + strPtr);
				id = AndroidJNI.GetStringUTFChars (strPtr);
				GreeLog ("applicationId = " + id);
			} else {
				GreeLog ("GetApplicationId called: method will be ignored in simulator");
			}
			return id;
		}
		
		/// <summary>
		/// Returns the application URL, or null off Android.
		/// </summary>
		public static string GetApplicationURL ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr id_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getApplicationURL, args);
				GreeLog ("str_GetApplicationId = " + id_ptr);
				String url = AndroidJNI.GetStringUTFChars (id_ptr);
				GreeLog ("applicationURL = " + url);
				return url;
			} else {
				GreeLog ("GetApplicationURL called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the application link tag String, or null off Android.
		/// </summary>
		public static string GetApplicationLinkTag ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr id_ptr = AndroidJNI.CallObjectMethod (unityApp, ptr_getApplicationLinkTag, args);
				GreeLog ("str_GetApplicationLinkTag = " + id_ptr);
				String url = AndroidJNI.GetStringUTFChars (id_ptr);
				GreeLog ("applicationLinkTag = " + url);
				return url;
			} else {
				GreeLog ("GetApplicationLinkTag called: method will be ignored in simulator");
			}
			return null;
		}
		
		/// <summary>
		/// Returns the OAuth access token from the activity without logging the value, unlike most
		/// getters here.
		/// </summary>
		public static string GetOAuthAccessToken ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr intPtr = AndroidJNI.CallObjectMethod (unityApp, ptr_getOAuthAccessToken, args);
				String str = AndroidJNI.GetStringUTFChars (intPtr);
				return str;
			} else {
				GreeLog ("Platform.GetAccessToken called: method will be ignored in simulator");
			}
			
			return null;
		}

		/// <summary>
		/// Returns the OAuth access token secret, also without logging the value.
		/// </summary>
		public static string GetOAuthAccessTokenSecret ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				IntPtr intPtr = AndroidJNI.CallObjectMethod (unityApp, ptr_getOAuthAccessTokenSecret, args);
				String str = AndroidJNI.GetStringUTFChars (intPtr);
				return str;
			} else {
				GreeLog ("Platform.GetAccessToken called: method will be ignored in simulator");
			}
			
			return null;
		}
		
		/// <summary>
		/// Calls enableAds on the activity and logs after the call returns.
		/// </summary>
		public static void enableAds ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_enableAds, args);
				GreeLog ("enableAds ");
			} else {
				GreeLog ("Gree.enableAds called: method will be ignored in simulator");
			}
		}
		
		/// <summary>
		/// Calls disableAds on the activity and logs after the call returns.
		/// </summary>
		public static void disableAds ()
		{
			if (IsEnabled ()) {
				jvalue[] args = new jvalue[1];
				args [0] = new jvalue ();
				args [0].l = AndroidJNI.NewStringUTF (string.Empty);
				AndroidJNI.CallVoidMethod (unityApp, ptr_disableAds, args);
				GreeLog ("disableAds ");
			} else {
				GreeLog ("Gree.enableAds called: method will be ignored in simulator");
			}
		}
	}
}
