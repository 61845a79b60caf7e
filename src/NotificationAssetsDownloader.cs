/*
 * Fetches a notification JSON and two images from a remote folder and caches them: the JSON text
 * goes into DeviceData and the images into files under the persistent data path. The requested
 * folder is stored in DeviceData.NotifFolderToDownload and cleared only when the JSON succeeds, so
 * Start resumes an unfinished download on the next launch. DownloadAssetsIfNeeded clears the old
 * cache and sends three separate requests. Each callback unsubscribes itself and stores only its
 * own result, so the JSON and the images succeed or fail independently. DisableAllNotifications
 * clears the same cached state.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class NotificationAssetsDownloader : MonoBehaviour {

	const string JSON_URN = "notification.json";
	/// <summary>
	/// Both image names serve as the remote file names and as the local file names, so the cache
	/// holds one notification's images at a time.
	/// </summary>
	const string BIGPICTURE_FILENAME = "big_picture.png";
	const string BACKGROUND_FILENAME = "background_picture.png";

	#region properties

	[SerializeField] string gameS3Prefix;

	public string JsonString { get { return DeviceData.NotificationJsonString; } }

	/// <summary>
	/// Each asset has its own HttpRequest component, so callbacks, error codes and response bytes
	/// never overlap between downloads.
	/// </summary>
	HttpRequest jsonRequest;
	HttpRequest bigPictureRequest;
	HttpRequest backgroundRequest;

	/// <summary>
	/// Folder of the download in progress; OnJsonDownloaded reads it to record the folder as the
	/// last one downloaded.
	/// </summary>
	string folderName;
	#endregion

	#region core

	void Awake() {
		jsonRequest = gameObject.AddComponent<HttpRequest>();
		bigPictureRequest = gameObject.AddComponent<HttpRequest>();
		backgroundRequest = gameObject.AddComponent<HttpRequest>();
	}

	// The call should be in Start and not in Awake because DeviceData may not be loaded in Awake.
	void Start(){
		if (!string.IsNullOrEmpty(DeviceData.NotifFolderToDownload)) {
			DownloadAssetsIfNeeded(DeviceData.NotifFolderToDownload);
		}
	}
		
	#endregion

	#region  asset downloading

	public void DisableAllNotifications() {

    	string bigPictureLocalPath = Path.Combine(Application.persistentDataPath, BIGPICTURE_FILENAME);
		string backgroundPictureLocalPath = Path.Combine(Application.persistentDataPath, BACKGROUND_FILENAME);

		// With both strings empty, Start no longer resumes a download and NotificationData finds
		// no records. File.Delete does nothing when a file is absent, so repeated calls are
		// harmless.
		DeviceData.NotificationJsonString = string.Empty;
		DeviceData.NotifFolderToDownload = string.Empty;
		File.Delete(bigPictureLocalPath);
		File.Delete(backgroundPictureLocalPath);
	}

	public void DownloadAssetsIfNeeded(string folder) {
		
		// The URL is built as base, then prefix, then folder. For example, base/prefix/promo gives
		// base/prefix/promo/notification.json for the JSON.
		string gameS3URL = CommonMethods.CombineUrl(RV.RV.NotificationAssetsURL, gameS3Prefix);
		gameS3URL = CommonMethods.CombineUrl(gameS3URL, folder);

		folderName = folder;
    	// Recorded before any request, so if the app quits mid-download, Start picks the folder up
    	// again.
    	DeviceData.NotifFolderToDownload = folder;

		string jsonURL = CommonMethods.CombineUrl(gameS3URL, JSON_URN);
		string bigPictureURL = CommonMethods.CombineUrl(gameS3URL, BIGPICTURE_FILENAME);
		string backgroundPictureURL = CommonMethods.CombineUrl(gameS3URL, BACKGROUND_FILENAME);
		
		var json = DeviceData.NotificationJsonString;

    	string bigPictureLocalPath = Path.Combine(Application.persistentDataPath, BIGPICTURE_FILENAME);
		string backgroundPictureLocalPath = Path.Combine(Application.persistentDataPath, BACKGROUND_FILENAME);

		// lastly downloaded notification != current notification from server
		if (!DeviceData.NotifLastDownloadedFolder.Equals(folderName) 
			// or there is no lastly downloaded notification
			|| string.IsNullOrEmpty(json)
			// or it have json, but the pictures are lost (because the game was moved to another folder.
			|| !File.Exists(bigPictureLocalPath))
		{
			Debug.Log( "NotificationAssets: Downloading json from " + jsonURL ) ;

			// The previous notification's text and images are removed first, so a partly failed
			// attempt leaves gaps rather than files from an older folder.
			DeviceData.NotificationJsonString = string.Empty;
			File.Delete(bigPictureLocalPath);
			File.Delete(backgroundPictureLocalPath);

			// Each handler is added right before its send and removes itself when the request
			// finishes, so a later call does not pile up handlers from finished requests.
			jsonRequest.OnRequestFinished += OnJsonDownloaded;
			jsonRequest.SendRequest( jsonURL, 30 ) ;
			bigPictureRequest.OnRequestFinished += OnBigPictureDownloaded;
			bigPictureRequest.SendRequest(bigPictureURL, 30);
			backgroundRequest.OnRequestFinished += OnBackgroundDownloaded;
			backgroundRequest.SendRequest(backgroundPictureURL, 30);
		}
  	}

	void OnJsonDownloaded() {
		jsonRequest.OnRequestFinished -= OnJsonDownloaded;
		var errorMessage = jsonRequest.p_errorMessage;
		var succeeded = jsonRequest.p_error == HttpRequest.RequestError.NONE;

		if (succeeded) {
			// Marking the folder done and clearing the pending folder stops Start from resuming
			// it; the image results take no part in this bookkeeping.
			DeviceData.NotifLastDownloadedFolder = folderName;
			DeviceData.NotifFolderToDownload = string.Empty;
			string jsonString = Encoding.UTF8.GetString (jsonRequest.p_fileData);
			DeviceData.NotificationJsonString = jsonString;
			Debug.Log("NotificationAssets: json downloaded");
		} else {
			// On failure the pending folder stays set, so the JSON is requested again on the next
			// launch.
			Debug.LogWarning("NotificationAssets: Cannot download json " + errorMessage); 
		}
	}

	void OnBigPictureDownloaded() {
		bigPictureRequest.OnRequestFinished -= OnBigPictureDownloaded;
		ParseResponseAndSaveFile(bigPictureRequest, Path.Combine(Application.persistentDataPath, BIGPICTURE_FILENAME));
	}

	void OnBackgroundDownloaded() {
		backgroundRequest.OnRequestFinished -= OnBackgroundDownloaded;
		ParseResponseAndSaveFile(backgroundRequest, Path.Combine(Application.persistentDataPath, BACKGROUND_FILENAME));
	}

    /// <summary>
    /// On success it writes the response bytes to diskPath, replacing any existing file. On failure
    /// nothing is written, and the file deleted before the request stays absent.
    /// </summary>
    private void ParseResponseAndSaveFile(HttpRequest requestObject, string diskPath)
    {
        var errorMessage = requestObject.p_errorMessage;
	    var succeeded = requestObject.p_error == HttpRequest.RequestError.NONE;
	    if (succeeded)
	    {
		    File.WriteAllBytes(diskPath, requestObject.p_fileData);
		    Debug.Log("NotificationAssets: downloaded and saved to : " + diskPath);
	    }
	    else
	    {
		    Debug.LogWarning("NotificationAssets: Cannot download notification image" + errorMessage) ;
	    }
    }

    #endregion
}
