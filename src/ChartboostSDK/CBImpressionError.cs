using UnityEngine;

/// <summary>
/// An enum to clearly distinguish between the many reasons a call to ShowInterstitial could fail.
/// </summary>
namespace ChartboostSDK{
/// <summary>
/// Internal through NoAdFound take 0 to 6. No entry has 7. ImpressionAlreadyVisible is set to 8 and
/// later entries count on from there, so ErrorDisplayingView is 18. Inserting or reordering entries
/// changes every code after that point.
/// </summary>
public enum CBImpressionError
{
	
	//ShowInterstitial failed because of an internal error on Chartboost
	Internal,
	
	//ShowInterstitial failed because there was no internet availble on the device
	InternetUnavailable,
	
	//ShowInterstitial failed because there were too many connections to Chartboost already open. Please set a higher value in CBConstants.h
	TooManyConnections,
	
	//ShowInterstitial failed because of a close call with supportedInterfaceOrientation. Deprecated.
	WrongOrientation,
	
	//ShowInterstitial failed because interstitials are disabled at the configuration. Deprecated.
	FirstSessionInterstitialsDisabled,
	
	//ShowInterstitial failed because of network failure
	NetworkFailure,
	
	//ShowInterstitial failed because there are no ads to show
	NoAdFound,
	
	//ShowInterstitial failed because the callback with the same location is still visible
	ImpressionAlreadyVisible = 8,
	
	//ShowInterstitial failed because there is no host UIViewController setup in Chartboost
	NoHostActivity,
	
	//ShowInterstitial failed because the user cancelled the impression. Used for Video Impressions.
	UserCancellation,
	
	//ShowInterstitial failed because the location currently does not allow any impressions. Usually caused by triggering too many impressions in given periods of time.
	InvalidLocation,
	
	//ShowInterstitial failed because the video asset is not yet ready to be played
	VideoUnAvailable,
	
	//ShowInterstitial failed because the server did not send back a video ID for the impression 
	VideoIdMissing,
	
	//An error ocurred while playing the video. This is usually caused by an invalid redirect URL for the video file or the app being in background while trying to display the video.
	ErrorPlayingVideo,
	
	//ShowInterstitial failed because the backend returned an invalid response
	InvalidResponse,
	
	//ShowInterstitial failed because there were some errors while reading the assets needed to display the impression. Usually while reading them from disk.
	AssetsDownloadFailure,
	
	//An error ocurred while creating the browser when displaying a web page from an impression.
	ErrorCreatingView,
	
	//An error ocurred while displaing view of the impression. 
	ErrorDisplayingView
	
}
}
