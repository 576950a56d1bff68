// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): hands the push token from the setting EPM_PUSH_TOKEN; no message arrives.
using System;

namespace Firebase.Messaging
{
    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; }
        public TokenReceivedEventArgs(string token) { Token = token; }
    }

    public class MessageReceivedEventArgs : EventArgs { }

    public static class FirebaseMessaging
    {
        // The token is handed as soon as a handler listens, as the device has one already.
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add { value?.Invoke(null, new TokenReceivedEventArgs(Environment.GetEnvironmentVariable("EPM_PUSH_TOKEN") ?? "local_push_token")); }
            remove { }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
    }
}
