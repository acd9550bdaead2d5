/*
 * Each test hands TestGame.Play a script that runs inside the real game, one step after each
 * frame's update. A script drives the virtual pads through Press and Begin, or writes Game1's
 * private fields through the indexer and List, then waits with yield return and asserts on those
 * fields and on MediaPlayer. A yield return of n lets n frame updates run before the script
 * resumes, so an input or field set in one step has been seen by the game when the next step
 * checks it. Scripts that need the round under way start with Begin, which joins the pads, begins
 * the round and skips the intro, asserting that play has been reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace ProjectZero.Tests
{
    /// <summary>One test a job, each through the real game as a player drives it.</summary>
    public class JobTests
    {
        [Fact]
        public void StartsOnTheTitleScreenWithTheThemeSong() => TestGame.Play(StartsOnTheTitleScreen);

        /// <summary>
        /// The asserts run in the script's first step, before any pad input, so they check only the
        /// state the game reaches by itself in its opening frames; yield break then ends the script
        /// and TestGame exits the game.
        /// </summary>
        static IEnumerable<int> StartsOnTheTitleScreen(TestGame game)
        {
            Assert.Equal("StartScreen", game["GameState"]);
            Assert.Equal(0, game["playersSelected"]);
            Assert.Same(game["themeSong"], MediaPlayer.Queue.ActiveSong);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            yield break;
        }

        [Fact]
        public void StartOnAPadJoinsItAndASecondPadJoinsPlayerTwo() => TestGame.Play(Join);

        static IEnumerable<int> Join(TestGame game)
        {
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            Assert.Equal(1, game["playersSelected"]);
            Assert.Equal(PlayerIndex.One, game["ControllingPlayer1"]);
            // A second Start on pad 1 must leave the count at 1, so a pad that has joined does not
            // join again; only Start on pad 2 makes a second player.
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            Assert.Equal(1, game["playersSelected"]);
            foreach (int frames in game.Press(2, "Start")) yield return frames;
            Assert.Equal(2, game["playersSelected"]);
            Assert.Equal(PlayerIndex.Two, game["ControllingPlayer2"]);
        }

        [Fact]
        public void ABeginsTheRoundAndReleasedStartSkipsTheIntro() => TestGame.Play(BeginAndSkip);

        static IEnumerable<int> BeginAndSkip(TestGame game)
        {
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            // The juggernaut and the score of 50 are planted before A is pressed, so the asserts
            // that follow show that beginning the round clears what an earlier game left: the
            // juggernaut list is emptied, the score is back to 0, and player two, who never
            // joined, is not alive.
            game.newJuggernaut(200);
            game.Player1.score = 50;
            foreach (int frames in game.Press(1, "A")) yield return frames;
            Assert.Equal("Instructions", game["GameState"]);
            Assert.Empty(game.List<Juggernaut>("myJuggernautList"));
            Assert.Equal(0, game.Player1.score);
            Assert.False(game.Player2.isAlive);
            // Start is held for one frame and then released in a separate step. The game must
            // still be in Instructions while Start is down, and reach GamePlay only on the frame
            // after the release.
            game.Pad(1).Set("Start", 1);
            yield return 1;
            Assert.Equal("Instructions", game["GameState"]);
            game.Pad(1).Set("Start", 0);
            yield return 1;
            Assert.Equal("GamePlay", game["GameState"]);
            Assert.Same(game["flyAway"], MediaPlayer.Queue.ActiveSong);
        }

        [Fact]
        public void LeftStickMovesInsideTheEdgesRightStickTurnsRightTriggerFires() => TestGame.Play(FlyAimFire);

        static IEnumerable<int> FlyAimFire(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            float startX = game.Player1.position.X;
            game.Pad(1).Set("LeftX", 1);
            yield return 1;
            // After one frame at full right, the ship has moved by exactly its speed, within 0.01.
            Assert.Equal(startX + game.Player1.speed, game.Player1.position.X, 0.01f);
            // Eighty more frames at full right carry the ship to its limit. It must stop at 1280 -
            // 50 rather than move past it.
            yield return 80;
            Assert.Equal(1280 - 50, game.Player1.position.X);
            game.Pad(1).Set("LeftX", 0);
            game.Pad(1).Set("RightX", 1);
            yield return 100;
            // After 100 frames with the right stick held full right, the ship's rotation must wrap
            // to an angle within 0.05 of 0.
            Assert.Equal(0f, MathHelper.WrapAngle(game.Player1.rotation), 0.05f);
            game.Pad(1).Set("RightTrigger", 1);
            yield return 30;
            // Thirty frames with the trigger held must fire at least 4 shots, and each shot
            // counted must be a bullet in myBulletList with source Player1.
            Assert.True(game.Player1.shotsFired >= 4);
            Assert.Equal(game.Player1.shotsFired, game.List<Bullet>("myBulletList").FindAll(b => b.source == "Player1").Count);
        }

        /// <summary>The list of each enemy kind, by its wave table code.</summary>
        internal static readonly string[] EnemyLists = { null, "myBladeList", "myThorList", "mySilentHunterList", "myMineList", "myRockList", "myWarLeafList", "myJuggernautList" };

        [Fact]
        public void WavesSpawnTheirEnemiesWhichTakeHitsAndRamThePlayer() => TestGame.Play(EnemyWaves);

        static IEnumerable<int> EnemyWaves(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            Wave wave = game.Wave;
            for (int code = 1; code <= 7; code++)
            {
                // For each enemy code, the script finds the code's first slot in waves1. It puts
                // currentWave one slot before it and the timer one below threshold, so a single
                // frame starts the wave with that code. The count must then grow by that slot's
                // unitSize1, except for code 7, which adds one juggernaut. Each code has to appear
                // in waves1, since IndexOf's -1 would make the unitSize1 lookup throw.
                int index = Array.IndexOf(wave.waves1, code);
                int before = ((IList)game[EnemyLists[code]]).Count;
                wave.currentWave = index - 1;
                wave.timer = wave.threshold - 1;
                yield return 1;
                int expected = code == 7 ? 1 : wave.unitSize1[index];
                Assert.Equal(before + expected, ((IList)game[EnemyLists[code]]).Count);
            }
            // The unit size of the juggernaut's wave is not a count; it must reach the juggernaut
            // as its difficulty.
            Assert.Equal(wave.unitSize1[Array.IndexOf(wave.waves1, 7)], game.List<Juggernaut>("myJuggernautList")[0].difficulty);
            Thor thor = game.List<Thor>("myThorList")[0];
            thor.position = new Vector2(200, 200);
            // A Player1 bullet placed on the Thor must take 2 from its health of 50 and add 2 to
            // player one's score in the next frame.
            game.List<Bullet>("myBulletList").Add(new Bullet { source = "Player1", position = thor.position });
            yield return 1;
            Assert.Equal(50 - 2, thor.health);
            Assert.Equal(2, game.Player1.score);
            Blade blade = game.List<Blade>("myBladeList")[0];
            // A blade moved onto the ship must cost the player its collisionDamage from a health
            // of 100, and the blade must leave its list.
            blade.position = game.Player1.position;
            yield return 1;
            Assert.Equal(100 - blade.collisionDamage, game.Player1.health);
            Assert.DoesNotContain(blade, game.List<Blade>("myBladeList"));
        }

        [Fact]
        public void TouchingAPowerUpAppliesItsTypeCountsItAndShowsIt() => TestGame.Play(PowerUps);

        static IEnumerable<int> PowerUps(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            Player player = game.Player1;
            // Health starts at 60 so that, after all five pickups, the health assert can check the
            // total the pickups add: the ship must end at 85.
            player.health = 60;
            for (int type = 1; type <= 5; type++)
            {
                game.List<PowerUp>("myPowerUpList").Add(new PowerUp { type = type, position = player.position });
                // Each power-up placed on the ship must be collected in one frame. It leaves
                // myPowerUpList, powerUps counts it, the message at slot type - 1 shows its type,
                // and one PickUp is added per collection.
                yield return 1;
                Assert.Empty(game.List<PowerUp>("myPowerUpList"));
                Assert.Equal(type, player.powerUps);
                Assert.Equal(type, game.List<Message>("myMessageList")[type - 1].current);
                Assert.Equal(type, game.List<PickUp>("myPickUpList").Count);
            }
            Assert.Equal(85, player.health);
            // Of the weapon flags, only doubleDamage is still set after types 1 to 5 are collected
            // in order.
            Assert.True(player.doubleDamage);
            Assert.False(player.rapidFire || player.spreadFire);
            Assert.Equal(0, game["hyperSpaceTimer"]);
        }

        [Fact]
        public void AfterAWarpCoreBWarpsToHalfSpeedAndAOrTheAllowanceLeaves() => TestGame.Play(Hyperspace);

        static IEnumerable<int> Hyperspace(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            foreach (int frames in game.Press(1, "B")) yield return frames;
            // Before a type 5 power-up is collected, B must not start hyperspace.
            Assert.False((bool)game["hyperSpace"]);
            game.List<PowerUp>("myPowerUpList").Add(new PowerUp { type = 5, position = game.Player1.position });
            yield return 1;
            foreach (int frames in game.Press(1, "B")) yield return frames;
            Assert.True((bool)game["hyperSpace"]);
            Assert.Same(game["flyAwayPitched"], MediaPlayer.Queue.ActiveSong);
            // The enemy bullet has speed 4 with rotation 0, and the mine starts at Y 100. One
            // frame in hyperspace must move the bullet 2 along X (100 to 102) and the mine 1 down
            // in Y (100 to 101).
            var shot = new Bullet { position = new Vector2(100, 100), rotation = 0, speed = 4, frame = 30 };
            var mine = new Mine { position = new Vector2(1000, 100) };
            game.List<Bullet>("myEnemyBulletList").Add(shot);
            game.List<Mine>("myMineList").Add(mine);
            yield return 1;
            Assert.Equal(102, shot.position.X, 0.01f);
            Assert.Equal(101, mine.position.Y);
            // A leaves hyperspace and brings back flyAway. B then warps again without a new
            // pickup, so one warp does not use up what the power-up allowed.
            foreach (int frames in game.Press(1, "A")) yield return frames;
            Assert.False((bool)game["hyperSpace"]);
            Assert.Same(game["flyAway"], MediaPlayer.Queue.ActiveSong);
            foreach (int frames in game.Press(1, "B")) yield return frames;
            Assert.True((bool)game["hyperSpace"]);
            // Setting hyperSpaceTimer to its threshold must end hyperspace on the next frame.
            game["hyperSpaceTimer"] = game["hyperSpaceThreshold"];
            yield return 1;
            Assert.False((bool)game["hyperSpace"]);
        }

        [Fact]
        public void StartPausesTheClockAndEnemiesAndStartResumes() => TestGame.Play(Pause);

        static IEnumerable<int> Pause(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            var mine = new Mine { position = new Vector2(1000, 100) };
            game.List<Mine>("myMineList").Add(mine);
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            Assert.True((bool)game["GamePaused"]);
            // The clock's split seconds and the mine's Y are stored while paused. After 10 frames
            // neither may change. After Start resumes play, the clock must change and the mine
            // must move to a greater Y.
            object split = game["splitSecondsRemaining"];
            float mineY = mine.position.Y;
            yield return 10;
            Assert.Equal(split, game["splitSecondsRemaining"]);
            Assert.Equal(mineY, mine.position.Y);
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            Assert.False((bool)game["GamePaused"]);
            Assert.NotEqual(split, game["splitSecondsRemaining"]);
            Assert.True(mine.position.Y > mineY);
        }

        [Fact]
        public void WithEveryShipDestroyedStatisticsFollowAfter500FramesAndStartReturnsToTitle() => TestGame.Play(GameOver);

        static IEnumerable<int> GameOver(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // Health set to 0 kills the ship in one frame. The state must then stay GamePlay
            // through 500 more frames and turn to EndGame only on the frame after them.
            game.Player1.health = 0;
            yield return 1;
            Assert.False(game.Player1.isAlive);
            yield return 500;
            Assert.Equal("GamePlay", game["GameState"]);
            yield return 1;
            Assert.Equal("EndGame", game["GameState"]);
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            Assert.Equal("StartScreen", game["GameState"]);
            Assert.Same(game["themeSong"], MediaPlayer.Queue.ActiveSong);
        }

        [Fact]
        public void WhenTheClockRunsOutTheEndStoryPlaysAndReturnsToTitle() => TestGame.Play(Win);

        static IEnumerable<int> Win(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // With the clock at 0 minutes, 1 second and 0 split seconds, one frame must end the
            // round in WinGame and reset playersSelected to 0.
            game["minutesRemaining"] = 0;
            game["secondsRemaining"] = 1;
            game["splitSecondsRemaining"] = 0;
            yield return 1;
            Assert.Equal("WinGame", game["GameState"]);
            Assert.Equal(0, game["playersSelected"]);
            // Over 501 frames the end story stays in WinGame while endStoryText falls. Setting it
            // to -299.8 must bring the game back to the title on the very next frame.
            float text = (float)game["endStoryText"];
            yield return 501;
            Assert.Equal("WinGame", game["GameState"]);
            Assert.True((float)game["endStoryText"] < text);
            game["endStoryText"] = -299.8f;
            yield return 1;
            Assert.Equal("StartScreen", game["GameState"]);
        }

        [Fact]
        public void PlayerTwoFliesAndFiresOnItsOwnPadAndEnemiesChaseTheShipThatLives() => TestGame.Play(TwoPlayers);

        static IEnumerable<int> TwoPlayers(TestGame game)
        {
            foreach (int frames in game.Begin(2)) yield return frames;
            Assert.True(game.Player2.isAlive);
            Vector2 start1 = game.Player1.position, start2 = game.Player2.position;
            // Only pad 2 is moved and fired. Player two must move left and fire, while player one
            // must neither move nor fire.
            game.Pad(2).Set("LeftX", -1);
            game.Pad(2).Set("RightTrigger", 1);
            yield return 10;
            Assert.True(game.Player2.position.X < start2.X);
            Assert.Equal(start1, game.Player1.position);
            Assert.True(game.Player2.shotsFired > 0);
            Assert.Equal(0, game.Player1.shotsFired);
            Assert.Equal(game.Player2.shotsFired, game.List<Bullet>("myBulletList").FindAll(b => b.source == "Player2").Count);
            // The Thor starts aimed at player one. Once player one is killed, the Thor must switch
            // its target to player two within two frames.
            var thor = new Thor { position = new Vector2(640, -200), target = 1 };
            game.List<Thor>("myThorList").Add(thor);
            game.Player1.health = 0;
            yield return 2;
            Assert.False(game.Player1.isAlive);
            Assert.Equal(2, thor.target);
        }

        [Fact]
        public void AHitRumblesTheShootersPadUntilItsCountRunsOut() => TestGame.Play(Rumble);

        static IEnumerable<int> Rumble(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            var thor = new Thor { position = new Vector2(200, 200) };
            game.List<Thor>("myThorList").Add(thor);
            game.List<Bullet>("myBulletList").Add(new Bullet { source = "Player1", position = thor.position });
            yield return 1;
            // A Player1 hit on a Thor must set player one's rumble to 50 with a count of 4. Four
            // frames later, that count must have run down to 0 or below.
            var vibration = (Vibration)game["vibration"];
            Assert.Equal(50, vibration.player1L);
            Assert.Equal(4, vibration.player1D);
            yield return 4;
            Assert.True(vibration.player1D <= 0);
        }

        [Fact]
        public void FramesAreDrawnThroughTheBloomEffect() => TestGame.Play(Bloom);

        static IEnumerable<int> Bloom(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // After 5 frames of play, the bloom effect must hold these parameter values, and some
            // pixel in bloomTarg must have red above 0, so something has been drawn into the bloom
            // target.
            yield return 5;
            var bloomatic = (Effect)game["bloomatic"];
            Assert.Equal(0.01f, bloomatic.Parameters["mag"].GetValueSingle());
            Assert.Equal(0.6f, bloomatic.Parameters["alpha"].GetValueSingle(), 0.001f);
            Assert.False(bloomatic.Parameters["hirange"].GetValueBoolean());
            var glow = new Color[256 * 256];
            ((RenderTarget2D)game["bloomTarg"]).GetData(glow);
            Assert.Contains(glow, c => c.R > 0);
        }
    }
}
