// Stand-in for the sign-in service (Google Play Games and Unity's Social): nobody signs in here, so
// every Authenticate answers "not signed in".
using System;

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static void Activate() { }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) { callback(false); }
    }
}
