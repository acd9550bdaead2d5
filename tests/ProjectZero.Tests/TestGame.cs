using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.ExceptionServices;
using Microsoft.Xna.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectZero.Tests
{
    /// <summary>
    /// Runs the real Game1 and plays a test's script in it, driven through the virtual pads. The
    /// script runs after each frame's update; each "yield return n" waits n frames, so a pad set
    /// in one step is read by the game in the next frame.
    /// </summary>
    public class TestGame : Game1
    {
        static readonly VirtualPad[] pads = new VirtualPad[2];
        // Finished games are kept from the garbage collector: finalizing one would shut down the
        // SDL and OpenAL that every later game shares.
        static readonly List<TestGame> finished = new List<TestGame>();
        static readonly string[] controls = { "A", "B", "Start", "LeftX", "LeftY", "RightX", "RightY", "RightTrigger" };
        readonly Func<TestGame, IEnumerable<int>> script;
        IEnumerator<int> steps;
        int wait;
        Exception failure;

        // Finished games keep their windows, so the newest one may lack the focus without which
        // SDL drops pad input; the hint lets SDL take it anyway.
        [DllImport("libc")] static extern int setenv(string name, string value, int overwrite);
        // MonoGame takes the thread that first uses it for the game's own, so every game runs on
        // one thread of its own, whichever thread the test runner gives each test.
        static readonly BlockingCollection<Action> games = new BlockingCollection<Action>();

        static TestGame()
        {
            setenv("SDL_JOYSTICK_ALLOW_BACKGROUND_EVENTS", "1", 1);
            new Thread(() => { foreach (Action run in games.GetConsumingEnumerable()) run(); }) { IsBackground = true }.Start();
        }

        TestGame(Func<TestGame, IEnumerable<int>> script)
        {
            this.script = script;
            IsFixedTimeStep = false;
        }

        public static void Play(Func<TestGame, IEnumerable<int>> script)
        {
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                games.Add(() =>
                {
                    try
                    {
                        var game = new TestGame(script);
                        finished.Add(game);
                        game.Run();
                        failure = game.failure;
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (wait-- > 0) return;
            try
            {
                if (steps == null)
                {
                    for (int n = 0; n < pads.Length; n++)
                    {
                        if (pads[n] == null) pads[n] = VirtualPad.Attach();
                        foreach (string control in controls) pads[n].Set(control, 0);
                    }
                    steps = script(this).GetEnumerator();
                    wait = 2;
                }
                else if (steps.MoveNext()) wait = steps.Current - 1;
                else Exit();
            }
            catch (Exception e)
            {
                failure = e;
                Exit();
            }
        }

        public VirtualPad Pad(int number) => pads[number - 1];

        /// <summary>Holds a control on a pad for one frame, then lets it go.</summary>
        public IEnumerable<int> Press(int pad, string control)
        {
            Pad(pad).Set(control, 1);
            yield return 1;
            Pad(pad).Set(control, 0);
            yield return 1;
        }

        /// <summary>Joins the given number of pads on the title screen, begins and skips the story.</summary>
        public IEnumerable<int> Begin(int players)
        {
            for (int pad = 1; pad <= players; pad++)
                foreach (int frames in Press(pad, "Start")) yield return frames;
            foreach (int frames in Press(1, "A")) yield return frames;
            foreach (int frames in Press(1, "Start")) yield return frames;
            Assert.Equal("GamePlay", this["GameState"]);
        }

        /// <summary>Game1's private field of that name.</summary>
        public object this[string field]
        {
            get => Field(field).GetValue(this);
            set => Field(field).SetValue(this, value);
        }

        public Player Player1 => (Player)this["player1"];
        public Player Player2 => (Player)this["player2"];
        public Wave Wave => (Wave)this["wave"];
        public List<T> List<T>(string field) => (List<T>)this[field];

        static FieldInfo Field(string name) =>
            typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) ?? throw new ArgumentException(name);
    }
}
