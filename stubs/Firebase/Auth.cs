// Stand-in for Firebase Authentication (Firebase.Auth): a credential that carries a Play Games
// server auth code signs a user in; one without a code gives a faulted task.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
    public class Credential
    {
        internal string code;
    }

    public static class PlayGamesAuthProvider
    {
        public static Credential GetCredential(string serverAuthCode) => new Credential { code = serverAuthCode };
    }

    public class FirebaseUser
    {
        public string DisplayName { get; internal set; }
        public string UserId { get; internal set; }
    }

    public class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential) => string.IsNullOrEmpty(credential.code)
            ? Task.FromException<FirebaseUser>(new InvalidOperationException("the credential carries no auth code"))
            : Task.FromResult(new FirebaseUser { DisplayName = Social.localUser.userName, UserId = credential.code.GetHashCode().ToString("x8") });
    }
}
