// Stand-in for the game-services sign-in (the platform's games client: player account and
// achievements): plain, nothing leaves the machine. It signs in a local player whose name and token
// it makes, signs out, and logs each achievement report.
using System;
using UnityEngine;

namespace GameServices
{
    public class GamesClient
    {
        public string UserName { get; private set; }
        public string Token { get; private set; }

        /// <summary>Signs the local player in; the answer arrives on the next frame, as the service's would.</summary>
        public void SignIn(Action<bool> done)
        {
            EngineLoop.Post(() =>
            {
                Token = Guid.NewGuid().ToString("N");
                UserName = "Player" + Token.Substring(0, 4);
                done(true);
            });
        }

        public void SignOut() => UserName = Token = null;

        public void UnlockAchievement(string id) =>
            Debug.Log(Token == null ? $"Achievement {id} not reported: no player signed in" : $"Achievement {id} unlocked for {UserName}");
    }
}
