using System;
using System.Threading;
using PlayerIOClient;
using PlayerIOServiceStandIn;
using Xunit;

namespace PlayerIO.Tests
{
    // A game service stand-in started for each test with the client pointed at it, and the client's calls run to their answer.
    public abstract class ServiceTest : IDisposable
    {
        protected const string GameId = "YOUR_PLAYERIO_GAME_ID";
        protected readonly GameService service = GameService.Start();

        protected ServiceTest()
        {
            service.Redirect();
            PlayerIOClient.PlayerIO.UseSecureApiRequests = false;
        }

        public void Dispose() { service.Stop(); }

        // runs engine frames until the condition holds; the library calls back on the main thread from its coroutine and its queue
        protected static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                UnityEngine.Engine.Frame();
                Thread.Sleep(5);
            }
            Assert.True(condition(), "timed out");
        }

        protected static T Run<T>(Action<Callback<T>, Callback<PlayerIOError>> call)
        {
            bool done = false; T result = default(T); PlayerIOError error = null;
            call(v => { result = v; done = true; }, e => { error = e; done = true; });
            Until(() => done);
            if (error != null) throw error;
            return result;
        }

        protected static void Run(Action<Callback, Callback<PlayerIOError>> call)
        {
            Run<bool>((ok, err) => call(() => ok(true), err));
        }

        protected Client Connect(string userId)
        {
            return Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Connect(GameId, "public", userId, null, null, null, ok, err));
        }
    }
}
