/*
 * The tests here check, one by one, the smaller rules that the jobs rest on, with the same script
 * mechanism that TestGame gives JobTests. Most scripts begin a round, then write Game1's fields or
 * lists directly instead of playing up to a state. They let one or two frames run and compare the
 * results with exact values. Enemies sums the lists named in JobTests.EnemyLists, so a wave's
 * spawn can be counted whatever kinds of enemy it holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace ProjectZero.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void EachSpawnerMakesExactlyItsCountAndTheJuggernautOne() => TestGame.Play(SpawnCounts);

        static IEnumerable<int> SpawnCounts(TestGame game)
        {
            // The spawners are called straight on the title screen, with no frame between the
            // calls and the asserts, so each count comes from its call alone. Blades through rocks
            // must make exactly the number asked for, while newJuggernaut adds a single juggernaut
            // whatever its argument.
            game.newBlade(1);
            game.newThor(2);
            game.newSilentHunter(3);
            game.newWarLeaf(4);
            game.newMine(5);
            game.newRock(6);
            game.newJuggernaut(350);
            Assert.Single(game.List<Blade>("myBladeList"));
            Assert.Equal(2, game.List<Thor>("myThorList").Count);
            Assert.Equal(3, game.List<SilentHunter>("mySilentHunterList").Count);
            Assert.Equal(4, game.List<WarLeaf>("myWarLeafList").Count);
            Assert.Equal(5, game.List<Mine>("myMineList").Count);
            Assert.Equal(6, game.List<Rock>("myRockList").Count);
            Assert.Single(game.List<Juggernaut>("myJuggernautList"));
            yield break;
        }

        static int Enemies(TestGame game)
        {
            int count = 0;
            // Code 0 is skipped because its slot in EnemyLists is null.
            for (int code = 1; code < JobTests.EnemyLists.Length; code++) count += ((IList)game[JobTests.EnemyLists[code]]).Count;
            return count;
        }

        [Fact]
        public void LevelsEightAndNineSpawnTheirWaves() => TestGame.Play(LateLevels);

        static IEnumerable<int> LateLevels(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            Wave wave = game.Wave;
            foreach (int level in new[] { 8, 9 })
            {
                int[] units = level == 8 ? wave.unitSize8 : wave.unitSize9;
                int before = Enemies(game);
                // For each late level, the script sets currentWave to 0 and the timer one below
                // threshold, so one frame starts the level's next wave. The total enemy count must
                // then grow by that level's unitSize entry at index 1.
                wave.currentLevel = level;
                wave.currentWave = 0;
                wave.timer = wave.threshold - 1;
                yield return 1;
                Assert.Equal(before + units[1], Enemies(game));
            }
        }

        [Fact]
        public void EnemyBulletsRunOutOfRange() => TestGame.Play(EnemyBulletRange);

        static IEnumerable<int> EnemyBulletRange(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // The bullet has speed 0 and a range of 2. It must still be in the list after one
            // frame and gone after the second.
            var shot = new Bullet { position = new Vector2(100, 100), speed = 0, thorBulletRange = 2, frame = 30 };
            game.List<Bullet>("myEnemyBulletList").Add(shot);
            yield return 1;
            Assert.Contains(shot, game.List<Bullet>("myEnemyBulletList"));
            yield return 1;
            Assert.DoesNotContain(shot, game.List<Bullet>("myEnemyBulletList"));
        }

        [Fact]
        public void DoubleDamageDoublesOnlyThatPlayersHits() => TestGame.Play(DoubleDamage);

        static IEnumerable<int> DoubleDamage(TestGame game)
        {
            foreach (int frames in game.Begin(2)) yield return frames;
            game.Player2.doubleDamage = true;
            // A frame is let run after doubleDamage is set, before the shots are placed. Player
            // two's hit must then take 4 from its Thor, while player one's takes the plain 2.
            yield return 1;
            var thor1 = new Thor { position = new Vector2(200, 150) };
            var thor2 = new Thor { position = new Vector2(1000, 150) };
            game.List<Thor>("myThorList").AddRange(new[] { thor1, thor2 });
            game.List<Bullet>("myBulletList").Add(new Bullet { source = "Player1", position = thor1.position });
            game.List<Bullet>("myBulletList").Add(new Bullet { source = "Player2", position = thor2.position });
            yield return 1;
            Assert.Equal(50 - 2, thor1.health);
            Assert.Equal(50 - 4, thor2.health);
        }

        [Fact]
        public void WeaponPowerUpsReplaceEachOtherClearTogetherAndHealthTopsAt100() => TestGame.Play(WeaponPowerUps);

        static IEnumerable<int> WeaponPowerUps(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            Player player = game.Player1;
            game.List<PowerUp>("myPowerUpList").Add(new PowerUp { type = 2, position = player.position });
            // Type 2 gives rapid fire at a fire rate of 3. Type 4 must then turn rapid fire off,
            // set the fire rate to 6 and set the damage multiplier to 2.
            yield return 2;
            Assert.True(player.rapidFire);
            Assert.Equal(3, player.fireRate);
            game.List<PowerUp>("myPowerUpList").Add(new PowerUp { type = 4, position = player.position });
            yield return 2;
            Assert.False(player.rapidFire);
            Assert.Equal(6, player.fireRate);
            Assert.Equal(2, player.doubleDamageMultiplier);
            // With powerUpTimer one below its threshold, two frames must clear every weapon flag
            // and bring the multiplier back to 1.
            player.powerUpTimer = player.powerUpThreshold - 1;
            yield return 2;
            Assert.False(player.rapidFire || player.spreadFire || player.doubleDamage);
            Assert.Equal(1, player.doubleDamageMultiplier);
            // Starting from 80, a type 1 pickup must leave health at exactly 100.
            player.health = 80;
            game.List<PowerUp>("myPowerUpList").Add(new PowerUp { type = 1, position = player.position });
            yield return 1;
            Assert.Equal(100, player.health);
        }

        [Fact]
        public void AHitRockShedsThreeFragmentsThatCostHalfTheirDamage() => TestGame.Play(RockFragments);

        static IEnumerable<int> RockFragments(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            var rock = new Rock { position = new Vector2(300, 200), speed = 0 };
            game.List<Rock>("myRockList").Add(rock);
            // The bullet sits 20 to the left of the rock's centre and must still hit it. The hit
            // takes 2 from the rock's health of 20 and puts three fragments into myNewRockList.
            game.List<Bullet>("myBulletList").Add(new Bullet { source = "Player1", position = new Vector2(280, 200) });
            yield return 1;
            List<Rock> fragments = game.List<Rock>("myNewRockList");
            Assert.Equal(3, fragments.Count);
            Assert.Equal(20 - 2, rock.health);
            Rock fragment = fragments[0];
            // A fragment moved onto the ship must cost half its collisionDamage, and the fragment
            // must leave myNewRockList.
            fragment.position = game.Player1.position;
            fragment.speed = 0;
            yield return 1;
            Assert.Equal(100 - fragment.collisionDamage / 2, game.Player1.health);
            Assert.DoesNotContain(fragment, fragments);
        }

        [Fact]
        public void TheJuggernautsRamCostsItsDamageAndItSurvives() => TestGame.Play(JuggernautRam);

        static IEnumerable<int> JuggernautRam(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // The juggernaut is placed on the ship. Within two frames the ship must die with
            // health at 100 less the juggernaut's collisionDamage, while the juggernaut stays in
            // its list.
            game.newJuggernaut(1000000);
            Juggernaut juggernaut = game.List<Juggernaut>("myJuggernautList")[0];
            juggernaut.position = game.Player1.position;
            yield return 2;
            Assert.False(game.Player1.isAlive);
            Assert.Equal(100 - juggernaut.collisionDamage, game.Player1.health);
            Assert.Contains(juggernaut, game.List<Juggernaut>("myJuggernautList"));
        }

        [Fact]
        public void TheClockRollsOverFromAMinuteTo59Seconds() => TestGame.Play(ClockRollover);

        static IEnumerable<int> ClockRollover(TestGame game)
        {
            foreach (int frames in game.Begin(1)) yield return frames;
            // From 1 minute, 0 seconds and 0 split seconds, one frame must roll the clock to 0, 59
            // and 59 and keep the game in play; with 0 minutes and 1 second, the same step ends
            // the round, as the Win job shows.
            game["minutesRemaining"] = 1;
            game["secondsRemaining"] = 0;
            game["splitSecondsRemaining"] = 0;
            yield return 1;
            Assert.Equal(0, game["minutesRemaining"]);
            Assert.Equal(59, game["secondsRemaining"]);
            Assert.Equal(59, game["splitSecondsRemaining"]);
            Assert.Equal("GamePlay", game["GameState"]);
        }

        [Fact]
        public void LeftAloneTheIntroReachesPlayByItself() => TestGame.Play(IntroRunsOut);

        static IEnumerable<int> IntroRunsOut(TestGame game)
        {
            foreach (int frames in game.Press(1, "Start")) yield return frames;
            foreach (int frames in game.Press(1, "A")) yield return frames;
            Assert.Equal("Instructions", game["GameState"]);
            // Start is never pressed after A here. Setting storyText to -1299.8 must bring the
            // intro to its end by itself on the next frame, reaching GamePlay with storyStarted
            // set.
            game["storyText"] = -1299.8f;
            yield return 1;
            Assert.Equal("GamePlay", game["GameState"]);
            Assert.True((bool)game["storyStarted"]);
        }
    }
}
