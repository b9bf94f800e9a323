/*
 * Keeps one persistent object that signs the player into Google Play Games, then into Firebase
 * with the Play Games server auth code, and forwards achievements and scores to the Social API.
 * Start removes duplicates, marks the survivor DontDestroyOnLoad, configures and activates Play
 * Games, and schedules sign-in one second later. The Firebase step runs only inside a successful
 * Authenticate callback, so it never starts without a Play Games session.
 */
using System;
using Firebase.Auth;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlayAccountManager : MonoBehaviour
{

    private static Action<bool> pg;
    private static Action<bool> pf;

    // Start is called before the first frame update
    public void Start()
    {
        // A copy made when a scene loads again finds the persisting one and removes itself before
        // configuring anything.
        if (AnotherInstanceIsAlreadyRunning())
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .RequestServerAuthCode(false)
        .Build();
        // Configuration must be set before Activate, which makes Play Games the active Social
        // platform that Social.localUser uses below.
        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        Debug.LogFormat("SignInOnClick: PlayGames Configuration initialized");
        Invoke("SignInWithPlayGames", 1);

    }

    public void SignInWithPlayGames()
    {
       FirebaseAuth auth = FirebaseAuth.DefaultInstance;
        Social.localUser.Authenticate((bool success) =>
        {
            if (!success)
            {
                Debug.LogError("failed to sign into PlayGamesServices! ");
                return;
            }
            // An empty code is only logged; the code goes on to sign in anyway.
            string authCode = PlayGamesPlatform.Instance.GetServerAuthCode();
            if (string.IsNullOrEmpty(authCode))
            {
                Debug.LogError("signed into playGamesServices but failed to get the server auth code");
            }
            Debug.LogFormat("Auth Code received");
            Credential credential = PlayGamesAuthProvider.GetCredential(authCode);
            // The outcome is only logged; nothing in this class keeps the signed-in user.
            auth.SignInWithCredentialAsync(credential).ContinueWith(task =>
            {
                if (task.IsCanceled)
                {
                    Debug.Log("Sign in was canceled.");
                    return;
                }
                if (task.IsFaulted)
                {
                    Debug.LogError("encountered an error: " + task.Exception);
                    return;
                }

                Firebase.Auth.FirebaseUser newUser = task.Result;
                Debug.LogFormat("User Signed in successfully: {0} ({1})", newUser.DisplayName, newUser.UserId);

            });
        });
       

    }

    private bool AnotherInstanceIsAlreadyRunning()
    {
        bool found = false;
        // Returns true when any other instance exists; this one is excluded by reference.
        GooglePlayAccountManager[] objs = FindObjectsOfType<GooglePlayAccountManager>();
        foreach (var item in objs)
        {
            if (item != this)
            {
                found = true;
                break;
            }
        }
        return found;
    }

    public void UnlockAchivement(string achivementID)
    {
        // Progress 100 marks the achievement fully unlocked; the callback ignores the result.
        Social.ReportProgress(achivementID, 100.0f , (bool success) => {});
    }

    public void ReportScore(Int64 score)
    {
        Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
        {
            if (!success)
                Debug.LogError("Error posting to leaderboard_playtime");
        });
    }
}
