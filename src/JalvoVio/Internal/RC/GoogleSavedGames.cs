/*
 * Saves and loads one Google Play Games snapshot as the game's cloud save. Unless Init detects a
 * new user, a coroutine makes Play Services available, tries a silent sign-in with a throttled
 * interactive fallback, waits until an account exists, then creates the snapshots client and
 * reports that the cloud interface is ready. SaveGame opens the snapshot, creating it if needed,
 * encodes the data in repeated base64, writes it and commits it with adjusted metadata.
 * LoadSavedGames lists the snapshots and then opens the same one without creating it. Results
 * reach the provider through SavingFinished and SavedGameLoaded.
 */
using UnityEngine;
using System;
using System.Collections;
using SA.Android.GMS.Common;
using SA.Android.GMS.Games;
using SA.Android.GMS.Auth;
using SA.Android.GMS.Drive;
using SA.Android.Content;
using SA.Android.App;
using SA.Foundation.Templates;
using SA.Foundation.Utility;

namespace JalvoVio.Internal.RC
{
    public class GoogleSavedGames : MonoBehaviour, ISavedGames
    {
        #region Constants

        /// <summary>
        /// Used by both Open calls; when versions conflict, the most recently modified one is kept.
        /// </summary>
        private const AN_SnapshotsClient.ResolutionPolicy RESOLUTION_POLICY = AN_SnapshotsClient.ResolutionPolicy.MOST_RECENTLY_MODIFIED;
        /// <summary>
        /// Save encodes this many times and load decodes this many times; the two counts must match
        /// or the loaded text stays encoded.
        /// </summary>
        private const int NUMBER_OF_ENCODING_ITERATIONS = 2;
        /// <summary>
        /// A single save slot; save and load both address this name.
        /// </summary>
        private const string DEFAULT_SNAPSHOT_NAME = "SaveGame";
        /// <summary>
        /// Minimum gap between interactive sign-in prompts; silent sign-in attempts are not
        /// throttled.
        /// </summary>
        private const float SIGN_IN_INTERVAL_IN_SECONDS = 60f;

        #endregion

        #region FieldsAndProperties

        private ICloudAdapterCallbacksProvider cloudAdapterCallbacksProvider;
        private ConflictResolver conflictResolver;

        /// <summary>
        /// Remains null until LoginToGooglePlay reaches its end.
        /// </summary>
        private AN_SnapshotsClient client;
        private AN_GoogleSignInOptions.Builder defaultSignInBuilder;
        /// <summary>
        /// Null while the availability check is still pending, then true or false; both coroutines
        /// poll it every frame.
        /// </summary>
        private bool? areGooglePlayServicesAvailable;
        /// <summary>
        /// Cached account; once it is non-null it is never queried again.
        /// </summary>
        private AN_GoogleSignInAccount userAccount;
        /// <summary>
        /// Set to UtcNow just before each interactive sign-in and compared against by
        /// EnoughTimeElapsedFromLastSignInAttempt.
        /// </summary>
        private DateTime lastSignInAttemptDate = CommonGetters.OldDate;
        /// <summary>
        /// Decided once in Init; it also gates the sign-in retry in OnApplicationPause.
        /// </summary>
        private bool isSignAllowedInThisSession;

        #endregion

        #region Methods

        public void Init(ICloudAdapterCallbacksProvider cloudAdapterCallbacksProvider)
        {
            this.cloudAdapterCallbacksProvider = cloudAdapterCallbacksProvider;
            "".Log();
            // For a new user the login coroutine never starts, so this class never creates the
            // client or calls CloudInterfaceInitialized in that session.
            isSignAllowedInThisSession = !CommonMethods.IsNewUser();
            if (isSignAllowedInThisSession)
            {
                StartCoroutine(LoginToGooglePlay());
            }
            else
            {
                "New user detected! Avoiding Google Play login!".Log();
            }
        }

        public void LoadSavedGames()
        {
            TryLoadSavedSnapshots();
        }

        public void SaveGame(string data, ConflictResolver conflictResolver)
        {
            // Stored before the save starts so that it is in place while the asynchronous save
            // runs.
            this.conflictResolver = conflictResolver;
            TrySaveSnapshot(data);
        }

        /// <summary>
        /// While no account is cached, each call asks the plugin again; this is how the login loop
        /// notices when a sign-in started elsewhere completes.
        /// </summary>
        public bool IsUserLoggedIn()
        {
            if (userAccount == null)
            {
                userAccount = AN_GoogleSignIn.GetLastSignedInAccount();
            }

            return userAccount != null;
        }

        /// <summary>
        /// Coroutine that runs the whole startup: availability, then sign-in, then client creation.
        /// </summary>
        private IEnumerator LoginToGooglePlay()
        {
            yield return MakeGooglePlayServicesAvailable();
            // Polls once per frame; if availability resolves to false or nobody ever signs in, the
            // loop never exits and initialization is never reported.
            while (!areGooglePlayServicesAvailable.HasValue || !areGooglePlayServicesAvailable.Value || !IsUserLoggedIn())
            {
                yield return null;
            }
            "Google Play Login: success!".Log();
            // The client is created only after sign-in, and both save and load use it.
            client = AN_Games.GetSnapshotsClient();
            cloudAdapterCallbacksProvider.CloudInterfaceInitialized(true);
        }

        /// <summary>
        /// A status of 0 marks the services available at once; any other status asks the plugin to
        /// make them available and waits for its callback to set the flag.
        /// </summary>
        private IEnumerator MakeGooglePlayServicesAvailable()
        {
            if (!(AN_GoogleApiAvailability.IsGooglePlayServicesAvailable() == 0))
            {
                AN_GoogleApiAvailability.MakeGooglePlayServicesAvailable(delegate (SA_Result result) {
                    areGooglePlayServicesAvailable = result.IsSucceeded;
                });
            }
            else
            {
                areGooglePlayServicesAvailable = true;
            }

            // Waits for the asynchronous callback to set the flag.
            while (!areGooglePlayServicesAvailable.HasValue)
            {
                yield return null;
            }

            // Runs once availability is known, whether at once or after the asynchronous path.
            if (areGooglePlayServicesAvailable.HasValue && areGooglePlayServicesAvailable.Value)
            {
                TrySilentSignInOnInteractive();
            }
        }

        /// <summary>
        /// Does nothing when an account is already cached; otherwise tries a silent sign-in and
        /// falls back to an interactive one if that fails.
        /// </summary>
        private void TrySilentSignInOnInteractive()
        {
            if (!IsUserLoggedIn())
            {
                AN_GoogleSignInOptions options = GetDefaultSignInBuilder().Build();
                AN_GoogleSignInClient client = AN_GoogleSignIn.GetClient(options);
                client.SilentSignIn(delegate (AN_GoogleSignInResult result) {
                    $"Google Play Services sign in status code: {result.StatusCode}".Log();
                    if (result.IsSucceeded)
                    {
                        "Google Play Services sign in: success!".Log();
                    }
                    else
                    {
                        $"Google Play Services sign in: failed! Error message: {(result.HasError ? result.Error.FullMessage : "Empty message!")}".Log();
                        // The fallback goes through the time throttle, so repeated silent failures
                        // do not open a prompt each time.
                        TryInteractiveSignIn(client);
                    }
                });
            }
        }

        /// <summary>
        /// Built once and reused; it asks for games sign-in plus the Drive app-folder scope, the
        /// account ID, the email and the profile.
        /// </summary>
        private AN_GoogleSignInOptions.Builder GetDefaultSignInBuilder()
        {
            if (defaultSignInBuilder == null)
            {
                defaultSignInBuilder = new AN_GoogleSignInOptions.Builder(AN_GoogleSignInOptions.DEFAULT_GAMES_SIGN_IN);
                defaultSignInBuilder.RequestScope(AN_Drive.SCOPE_APPFOLDER);
                defaultSignInBuilder.RequestId();
                defaultSignInBuilder.RequestEmail();
                defaultSignInBuilder.RequestProfile();
            }

            return defaultSignInBuilder;
        }

        private void TryInteractiveSignIn(AN_GoogleSignInClient client)
        {
            // Example: an attempt at 0 s blocks a retry at 30 s, while one at 61 s goes through.
            if (EnoughTimeElapsedFromLastSignInAttempt())
            {
                // Stamped before the call, so a failed or cancelled sign-in also starts the
                // 60-second wait.
                lastSignInAttemptDate = DateTime.UtcNow;
                client.SignIn(delegate (AN_GoogleSignInResult result) {
                    $"Google Play Services interactive sign in status code: {result.StatusCode}".Log();
                    if (result.IsSucceeded)
                    {
                        "Google Play Services interactive sign in: success!".Log();
                    }
                    else
                    {
                        $"Google Play Services interactive sign in: failed! Error message: {(result.HasError ? result.Error.FullMessage : "Empty message!")}".Log();
                    }
                });
            }
        }

        private bool EnoughTimeElapsedFromLastSignInAttempt()
        {
            // The comparison is strict, so exactly 60 seconds since the last attempt is not
            // enough.
            return (DateTime.UtcNow - lastSignInAttemptDate).TotalSeconds > SIGN_IN_INTERVAL_IN_SECONDS;
        }

        private void TrySaveSnapshot(string dataString)
        {
            // When no account exists the method returns without calling SavingFinished at all.
            if (IsUserLoggedIn())
            {
                try
                {
                    // create: true lets the first save make the snapshot.
                    client.Open(DEFAULT_SNAPSHOT_NAME, create: true, RESOLUTION_POLICY,
                        delegate (AN_LinkedObjectResult<AN_Snapshot> result) {
                            if (result.IsSucceeded)
                            {
                                "Snapshot exists! Reading data started!".Log();
                                AN_Snapshot snapshot = result.Data;
                                // The previous content is read only for logging; the metadata
                                // values are reused for the update below.
                                byte[] snapshotContentData = snapshot.ReadFully();
                                long prevProgress = snapshot.GetMetadata().ProgressValue;
                                long prevPlayedTime = snapshot.GetMetadata().PlayedTime;
                                string base64Text = Convert.ToBase64String(snapshotContentData);
                                $"Snapshot data: base64Text: {base64Text}".Log();
                                $"Snapshot data: progress: {snapshot.GetMetadata().ProgressValue}".Log();
                                $"Snapshot data: playedTime: {snapshot.GetMetadata().PlayedTime}".Log();

                                "Encoding data started!".Log();
                                string encodedData = RankingCloudHelpers.MultipleBase64Encode(dataString, NUMBER_OF_ENCODING_ITERATIONS);
                                $"Source data: {dataString}".Log();
                                $"Encoded data: {encodedData}".Log();
                                // Decoding one base64 level here, and re-encoding with
                                // Convert.ToBase64String when loading, keeps the round trip
                                // symmetric with the double decode in LoadSnapshot.
                                snapshotContentData = SA_Extensions_String.BytesFromBase64String(encodedData);
                                // When cloud saving is disabled, no write happens and the
                                // save is reported as not done.
                                if (DebugConsoleLogic.IsCloudSaveEnabled)
                                {
                                    "Writing data: started!".Log();
                                    // WriteBytes replaces the snapshot's content with the new
                                    // bytes.
                                    snapshot.WriteBytes(snapshotContentData);

                                    AN_SnapshotMetadataChange.Builder builder = new AN_SnapshotMetadataChange.Builder();
                                    builder.SetDescription("hello");
                                    // Each save adds 10 to progress and 1000 ms to played time,
                                    // for example 50 and 3000 become 60 and 4000.
                                    builder.SetProgressValue(prevProgress + 10);
                                    builder.SetPlayedTimeMillis(prevPlayedTime + 1000);
                                    AN_SnapshotMetadataChange metadataChange = builder.Build();

                                    // The outcome of the commit is what decides the value reported
                                    // through SavingFinished.
                                    client.CommitAndClose(snapshot, metadataChange, delegate (AN_SnapshotMetadataResult commitResult) {
                                        if (commitResult.IsSucceeded)
                                        {
                                            cloudAdapterCallbacksProvider.SavingFinished(true);
                                            "Writing data: success!".Log();
                                        }
                                        else
                                        {
                                            cloudAdapterCallbacksProvider.SavingFinished(false);
                                            $"Writing data: commit and close snapshots failed! Error message: {(commitResult.HasError ? commitResult.Error.FullMessage : "Empty message!")}".Log();
                                        }
                                    });
                                }
                                else
                                {
                                    cloudAdapterCallbacksProvider.SavingFinished(false);
                                }
                            }
                            else
                            {
                                cloudAdapterCallbacksProvider.SavingFinished(false);
                                $"Open snapshots failed! Error message: {(result.HasError ? result.Error.FullMessage : "Empty message!")}".Log();
                            }
                        });
                }
                catch (Exception ex)
                {
                    // Any exception that reaches this handler is reported as a failed save.
                    cloudAdapterCallbacksProvider.SavingFinished(false);
                    $"Save game failed! Error message: {ex.Message}".Log();
                }
            }
        }

        /// <summary>
        /// When no account exists no SavedGameLoaded callback is raised.
        /// </summary>
        private void TryLoadSavedSnapshots()
        {
            if (IsUserLoggedIn())
            {
                // After a successful listing, the fixed-name snapshot is opened regardless of how
                // many snapshots were found.
                client.Load(delegate (AN_SnapshotsMetadataResult result) {
                    if (result.IsSucceeded)
                    {
                        "Snapshots loading: success!".Log();
                        LoadSnapshot();
                    }
                    else
                    {
                        $"Snapshots loading: failed! Error message: {(result.HasError ? result.Error.FullMessage : "Empty message!")}".Log();
                        cloudAdapterCallbacksProvider.SavedGameLoaded(false, "");
                    }
                    $"Snapshots loading: Count: {result.Snapshots.Count}".Log();
                });
            }
        }

        private void LoadSnapshot()
        {
            // create: false means loading never makes a snapshot; a missing one takes the failure
            // path and reports an empty string.
            client.Open(
                DEFAULT_SNAPSHOT_NAME,
                create: false,
                RESOLUTION_POLICY,
                delegate (AN_LinkedObjectResult<AN_Snapshot> result) {
                    if (result.IsSucceeded)
                    {
                        "Opening loaded snapshot: success!".Log();
                        AN_Snapshot snapshot = result.Data;
                        byte[] data = snapshot.ReadFully();
                        long progress = snapshot.GetMetadata().ProgressValue;
                        string base64Text = Convert.ToBase64String(data);
                        // Decodes the same number of times that the save encoded.
                        string decodedData = RankingCloudHelpers.MultipleBase64Decode(base64Text, NUMBER_OF_ENCODING_ITERATIONS);
                        $"Decoding loaded snapshot: sourceData: {base64Text}".Log();
                        $"Decoding loaded snapshot: decodedData: {decodedData}".Log();

                        cloudAdapterCallbacksProvider.SavedGameLoaded(true, decodedData);
                    }
                    else
                    {
                        $"Opening loaded snapshot: failed! Error message: {(result.HasError ? result.Error.FullMessage : "Empty message!")}".Log();
                        cloudAdapterCallbacksProvider.SavedGameLoaded(false, "");
                    }
                });
        }

        /// <summary>
        /// Unity calls this with false when the app resumes; outside debug builds, and only when
        /// sign-in was allowed at Init, it retries sign-in.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            if (!pause && isSignAllowedInThisSession && !Debug.isDebugBuild)
            {
                TrySilentSignInOnInteractive();
            }
        }

        #endregion
    }
}
