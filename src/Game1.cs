/*
 * Runs a one- or two-player top-down space shooter on the XNA Game loop. LoadContent fills
 * texture, sound and animation-frame fields. Update drives a string-keyed state machine: title
 * screen, scrolling story, timed play, victory scroll and statistics screen. Draw renders the same
 * state into an off-screen target and blends a bloom copy onto the screen. During play, every kind
 * of object lives in its own List with a matching delete list, and per-kind update methods move
 * items, test box overlaps and queue removals for after their loops. Shared fields such as
 * hyperSpaceModifier, the two Player objects and the vibration counters are written in Update and
 * read by every per-kind method, so Update must set them before calling those methods.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ProjectZero
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor so that Initialize can apply its back-buffer settings before
        /// any content or render target is made.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// One batch serves the scene pass and all three bloom passes in Draw, so each Begin must
        /// be closed by End before the next Begin.
        /// </summary>
        SpriteBatch spriteBatch;

        //textures
        Texture2D TEXtitle, TEXstatistics, TEXcurtain, TEXstarField, TEXstarFieldInvert, TEXnebulae, TEXplanet, TEXborder;
        /// <summary>
        /// Player ship sprites: ship 1 is always drawn for player1 and ship 2 for player2, tinted
        /// red in hyperspace.
        /// </summary>
        Texture2D TEXplayerShip1, TEXplayerShip2;
        Texture2D TEXblade, TEXsilentHunter, TEXthor, TEXjuggernaut, TEXwarLeaf;
        Texture2D TEXparticle, TEXlaser, TEXlaser2, TEXlaser3, TEXmine, TEXmineArmed;
        /// <summary>
        /// Frame arrays are indexed by animation frame number, and only part of each array is
        /// loaded. Here LoadContent fills slots 30..74, so an enemy bullet's frame must stay in
        /// that range or its slot is null.
        /// </summary>
        Texture2D[] TEXrocket = new Texture2D[76];
        /// <summary>
        /// Slots 1..6 hold rock types 1..6 and slot 0 stays empty, which matches the Next(1, 7)
        /// draws in newRock and in the fragment code.
        /// </summary>
        Texture2D[] TEXrock = new Texture2D[7];
        /// <summary>
        /// Slots 1..5 hold the pop-up texts for power-up types 1..5; Message.current indexes this
        /// array, and updatePowerUps sets it equal to the collected type.
        /// </summary>
        Texture2D[] TEXmessage = new Texture2D[10];
        /// <summary>
        /// Type-1 explosion frames, loaded into slots 2..74. Type-1 explosions start at frame 2,
        /// and updateExplosion drops them after 74.
        /// </summary>
        Texture2D[] TEXexplosion = new Texture2D[76];
        /// <summary>
        /// Type-2 (ricochet) frames, loaded into slots 3..109. Type-2 explosions start at frame 3,
        /// and updateExplosion drops them after 109.
        /// </summary>
        Texture2D[] TEXricochet = new Texture2D[111];
        /// <summary>
        /// Power-up spin frames 1..64; updatePowerUps loops frame back to 1 after 64.
        /// </summary>
        Texture2D[] TEXpowerUp = new Texture2D[66];
        /// <summary>
        /// Collection flash frames 2..61; updatePickUps removes a pick-up once its frame passes 61.
        /// </summary>
        Texture2D[] TEXpickUp = new Texture2D[63];
        //fonts
        SpriteFont spriteFont1, spriteFont2, timer;
        //Random
        Random randomizer = new Random();
        //music
        Song flyAway, flyAwayPitched, themeSong;
        /// <summary>
        /// Effects play at normal pitch outside hyperspace. During hyperspace the call sites use
        /// Play(volume, -1f, 0f), which drops pitch by one octave with centred pan.
        /// </summary>
        SoundEffect FXmachineGun, FXpowerUp, FXmissileLaunch, FXreload, FXcannon, FXvoxPower;
        SoundEffect FXexplode, FXneutronCannon, FXbeep;
        /// <summary>
        /// A separate instance of the narration, kept so that the Instructions state can stop it
        /// when the story is skipped or runs out.
        /// </summary>
        SoundEffectInstance storyInstance;
        SoundEffect FXstorySpeech;
        //Background

        int nebulaesPresent = 0;
        /// <summary>
        /// Heading in radians shared by every nebula for both drift and sprite rotation. 12 rad is
        /// about 5.72 rad after one full turn, so cos is about 0.84 and sin about -0.54. Clouds
        /// spawn left of the screen and drift right and slightly upward.
        /// </summary>
        float nebulaeDirection = 12;
        /// <summary>
        /// Three copies of the star field stacked 2000 px apart. updateBackground scrolls all three
        /// down and snaps them back when the middle copy reaches 2000.
        /// </summary>
        int starFieldPos1 = -2000, starFieldPos2 = 0, starFieldPos3 = 2000;
        //required classes
        Vibration vibration;
        //game objects
        Player player1, player2;
        /// <summary>
        /// Scratch references: spawners and update methods build each new object in these fields
        /// before adding it to a list, so a field holds only the last object created. Inside
        /// foreach bodies, loop variables with the same names hide these fields, and updateRocks
        /// reaches the field through this.rock.
        /// </summary>
        Juggernaut juggernaut;
        Rock rock;
        Wave wave;
        Mine mine;
        PowerUp powerUp;
        PickUp pickUp;
        Message message;
        Particle particles;
        Explosion explosion;

        Blade blade;
        SilentHunter silentHunter;
        Thor thor;
        WarLeaf warLeaf;

        /// <summary>
        /// Scratch field for every bullet made, whether the player's or an enemy's; each one is
        /// added to a list right after it is built.
        /// </summary>
        Bullet bullet;

        Planet planet;
        Nebulae nebulae;
        //lists
        List<Juggernaut> myJuggernautList = new List<Juggernaut>();
        /// <summary>
        /// Each object list has a delete list because a List&lt;T&gt; cannot be changed while a
        /// foreach walks it. Update methods queue items here and remove them after the loop, then
        /// clear the queue. An item queued twice is harmless, since the second Remove finds
        /// nothing.
        /// </summary>
        List<Juggernaut> myJuggernautDeleteList = new List<Juggernaut>();
        List<Rock> myRockList = new List<Rock>();
        List<Rock> myRockDeleteList = new List<Rock>();
        /// <summary>
        /// Fragments split off shot rocks live in this second list, and the later loop in
        /// updateRocks moves and tests them separately from the falling rocks.
        /// </summary>
        List<Rock> myNewRockList = new List<Rock>();
        List<Rock> myNewRockDeleteList = new List<Rock>();
        List<Mine> myMineList = new List<Mine>();
        List<Mine> myMineDeleteList = new List<Mine>();
        List<PowerUp> myPowerUpList = new List<PowerUp>();
        List<PowerUp> myPowerUpDeleteList = new List<PowerUp>();
        List<PickUp> myPickUpList = new List<PickUp>();
        List<PickUp> myPickUpDeleteList = new List<PickUp>();
        List<Message> myMessageList = new List<Message>();
        List<Message> myMessageDeleteList = new List<Message>();
        List<Particle> myParticlesList = new List<Particle>();
        List<Particle> myParticlesDeleteList = new List<Particle>();
        List<Explosion> myExplosionList = new List<Explosion>();

        List<Explosion> myExplosionDeleteList = new List<Explosion>();

        List<Blade> myBladeList = new List<Blade>();
        List<Blade> myBladeDeleteList = new List<Blade>();

        List<SilentHunter> mySilentHunterList = new List<SilentHunter>();
        List<SilentHunter> mySilentHunterDeleteList = new List<SilentHunter>();

        List<Thor> myThorList = new List<Thor>();
        List<Thor> myThorDeleteList = new List<Thor>();

        List<WarLeaf> myWarLeafList = new List<WarLeaf>();
        List<WarLeaf> myWarLeafDeleteList = new List<WarLeaf>();

        /// <summary>
        /// Player shots. updateBullets moves them and removes those queued by the enemy update
        /// methods, which run earlier in the same frame.
        /// </summary>
        List<Bullet> myBulletList = new List<Bullet>();
        List<Bullet> myBulletDeleteList = new List<Bullet>();

        /// <summary>
        /// Shots fired by Thor, WarLeaf and Juggernaut enemies; updateEnemyBullets moves them,
        /// animates them and checks them against both players.
        /// </summary>
        List<Bullet> myEnemyBulletList = new List<Bullet>();
        List<Bullet> myEnemyBulletDeleteList = new List<Bullet>();

        /// <summary>
        /// Planets and nebulae form the backdrop in every state; initGame does not clear these
        /// lists, so the scenery carries into a new round.
        /// </summary>
        List<Planet> myPlanetList = new List<Planet>();
        List<Planet> myPlanetDeleteList = new List<Planet>();

        List<Nebulae> myNebulaeList = new List<Nebulae>();
        List<Nebulae> myNebulaeDeleteList = new List<Nebulae>();

        // Asyncronous Gamepad Assignment
        PlayerIndex ControllingPlayer1;
        /// <summary>
        /// Pad indices chosen on the start screen; both default to PlayerIndex.One until a Start
        /// press assigns them. In a one-player game ControllingPlayer2 ends up equal to
        /// ControllingPlayer1, because the second-join loop reads player 1's still-held Start in
        /// the same frame.
        /// </summary>
        PlayerIndex ControllingPlayer2;

        /// <summary>
        /// Previous frame's pad states, used to find Start press and release edges. Only the
        /// EndGame, GamePlay and Instructions blocks write them, so on entry to one of those states
        /// they can hold an older frame.
        /// </summary>
        GamePadState lastPadState1, lastPadState2;

        /// <summary>
        /// Must match the back buffer set in Initialize; spawn ranges, clamps, wrap margins and HUD
        /// positions are all computed from these two values.
        /// </summary>
        int screenWidth = 1280;
        int screenHeight = 720;

        int level = 1;
        int players = 2;
        /// <summary>
        /// Full-screen flash overlay. State changes, deaths and hyperspace switches set its alpha
        /// to 255, and Update fades it; only the GamePlay draw path paints it.
        /// </summary>
        Color curtainColor = new Color(255, 255, 255, 255);

        Boolean hyperSpace = false;
        /// <summary>
        /// Divisor for enemy and enemy-bullet motion: 2 in hyperspace and 1 otherwise. The unpaused
        /// GamePlay block sets it each frame before the update methods run, and only those methods
        /// read it, so its initial 0 is never used as a divisor.
        /// </summary>
        int hyperSpaceModifier;

        /// <summary>
        /// Frames of hyperspace used so far. It starts above the 2000 threshold, which locks
        /// warping out until a type-5 power-up resets it to 0. After that, each hyperspace frame
        /// adds 1, and warping ends by itself at 2000.
        /// </summary>
        int hyperSpaceTimer = 2001;
        int hyperSpaceThreshold = 2000;

        /// <summary>
        /// gameOver switches to the statistics screen once endGameTimer passes this value. It is
        /// 500 after both players die and 5000 when the clock runs out.
        /// </summary>
        int endGameThreshold = 500;
        int endGameTimer = 0;

        /// <summary>
        /// Update raises each byte channel by 1 per frame on the menu screens. At 255 a channel
        /// wraps to 0, so the prompt text ramps from black to white over 256 frames and repeats.
        /// </summary>
        Color startColor = Color.White;

        /// <summary>
        /// When set, Draw renders the scene into rTarg and composites a bloom pass over it; when
        /// cleared, the scene is drawn straight to the back buffer.
        /// </summary>
        bool bloom = true;
        Effect bloomatic;
        /// <summary>
        /// rTarg receives the whole scene; bloomTarg receives a 256×256 copy made through the
        /// bloomatic effect, which Draw stretches back over the screen.
        /// </summary>
        RenderTarget2D rTarg, bloomTarg;
        /// <summary>
        /// Feeds the effect's alpha as cos(alphaFrame) * 0.3 + 0.3, which can range from 0 to 0.6.
        /// </summary>
        double alphaFrame = 0;
        bool Additive = false;
        /// <summary>
        /// Passed to the effect's hirange parameter on every bloomed frame.
        /// </summary>
        bool HiRange = false;

        /// <summary>
        /// Current screen: StartScreen, Instructions, GamePlay, WinGame or EndGame. Update and Draw
        /// compare against these exact strings, so a misspelt state would match no block and
        /// nothing would update or draw.
        /// </summary>
        String GameState = "StartScreen";

        /// <summary>
        /// Freezes the GamePlay simulation. While it is set, only the Start edge check and the
        /// saving of pad states run.
        /// </summary>
        Boolean GamePaused = false;

        /// <summary>
        /// Number of pads that have pressed Start on the title screen (0, 1 or 2). It also decides
        /// which pads can skip or leave later screens and which statistics columns EndGame shows.
        /// </summary>
        int playersSelected = 0;

        /// <summary>
        /// Round clock. splitSecondsRemaining counts Update calls from 59 down to 0 per displayed
        /// second, so the 30:00 clock lasts about 30 × 60 × 60 = 108,000 frames.
        /// </summary>
        int minutesRemaining = 30;
        int secondsRemaining = 0;
        int splitSecondsRemaining = 0;

        /// <summary>
        /// Y positions of the victory and intro scrolls. Each rises 0.4 px per frame while its
        /// state runs and is put back to 800 afterwards.
        /// </summary>
        float endStoryText = 800, storyText = 800;
        /// <summary>
        /// Set when the narration starts, so that it plays only once per intro even though the
        /// trigger condition stays true.
        /// </summary>
        bool storyStarted = false;

        /// <summary>
        /// The graphics manager must be created here so that Game can build the device. Asset names
        /// passed to Content.Load are then resolved under the Content folder.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        /// <summary>
        /// Requests the 1280×720 full-screen mode and applies it before base.Initialize.
        /// base.Initialize goes on to call LoadContent, so the render targets made there see the
        /// final presentation parameters.
        /// </summary>
        protected override void Initialize()
        {
            //change screen resolution here
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            //change true/false for full screen
            graphics.IsFullScreen = true;
            graphics.ApplyChanges();
            base.Initialize();
        }
        /// <summary>
        /// Loads every asset into fields, builds the render targets and the bloom effect, starts
        /// the title music and creates both players. Frame arrays are filled only over the index
        /// ranges that the animation code later uses.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            //load fonts
            spriteFont1 = Content.Load<SpriteFont>(@"Text\SpriteFont1");
            spriteFont2 = Content.Load<SpriteFont>(@"Text\SpriteFont2");
            timer = Content.Load<SpriteFont>(@"Text\Timer");
            //load textures
            TEXtitle = Content.Load<Texture2D>(@"Textures\ProjectZero");
            TEXstatistics = Content.Load<Texture2D>(@"Text\statistics");
            TEXstarField = Content.Load<Texture2D>(@"Textures\Scenario\StarField");
            TEXstarFieldInvert = Content.Load<Texture2D>(@"Textures\Scenario\StarFieldInvert");
            TEXnebulae = Content.Load<Texture2D>(@"Textures\Scenario\Clouds");
            TEXplanet = Content.Load<Texture2D>(@"Textures\Scenario\Planet");
            TEXcurtain = Content.Load<Texture2D>(@"Textures\Scenario\Curtain");
            TEXborder = Content.Load<Texture2D>(@"Textures\Border");
            TEXplayerShip1 = Content.Load<Texture2D>(@"Textures\Player\Ship1");
            TEXplayerShip2 = Content.Load<Texture2D>(@"Textures\Player\Ship2");
            TEXblade = Content.Load<Texture2D>(@"Textures\Enemies\Blade");
            TEXsilentHunter = Content.Load<Texture2D>(@"Textures\Enemies\SilentHunter");
            TEXjuggernaut = Content.Load<Texture2D>(@"Textures\Enemies\Juggernaut");
            TEXthor = Content.Load<Texture2D>(@"Textures\Enemies\Thor");
            TEXwarLeaf = Content.Load<Texture2D>(@"Textures\Enemies\WarLeaf");
            TEXparticle = Content.Load<Texture2D>(@"Textures\Particle");
            TEXmine = Content.Load<Texture2D>(@"Textures\Enemies\Mine");
            TEXmineArmed = Content.Load<Texture2D>(@"Textures\Enemies\MineArmed");
            TEXrock[1] = Content.Load<Texture2D>(@"Textures\Rocks\Rock1");
            TEXrock[2] = Content.Load<Texture2D>(@"Textures\Rocks\Rock2");
            TEXrock[3] = Content.Load<Texture2D>(@"Textures\Rocks\Rock3");
            TEXrock[4] = Content.Load<Texture2D>(@"Textures\Rocks\Rock4");
            TEXrock[5] = Content.Load<Texture2D>(@"Textures\Rocks\Rock5");
            TEXrock[6] = Content.Load<Texture2D>(@"Textures\Rocks\Rock6");
            TEXmessage[1] = Content.Load<Texture2D>(@"Text\Health");
            TEXmessage[2] = Content.Load<Texture2D>(@"Text\RapidFire");
            TEXmessage[3] = Content.Load<Texture2D>(@"Text\SpreadFire");
            TEXmessage[4] = Content.Load<Texture2D>(@"Text\2xDamage");
            TEXmessage[5] = Content.Load<Texture2D>(@"Text\WarpCore");
            // Asset names are built by appending the frame number: t = 2 gives Explosion002 and t
            // = 45 gives Explosion0045. Slots 0 and 1 stay null, which is why type-1 explosions
            // start at frame 2.
            for (int t = 2; t < 75; t++)
            {
                TEXexplosion[t] = Content.Load<Texture2D>(@"Textures\Explosion\Explosion00" + t + "");
            }
            // Ricochet frames 3..109; for example, t = 3 loads Explosion5003. Type-2 explosions
            // therefore start at frame 3.
            for (int t = 3; t < 110; t++)
            {
                TEXricochet[t] = Content.Load<Texture2D>(@"Textures\Ricochet\Explosion500" + t + "");
            }
            // Power-up frames 1..64, the exact range updatePowerUps cycles through.
            for (int t = 1; t < 65; t++)
            {
                TEXpowerUp[t] = Content.Load<Texture2D>(@"Textures\PowerUps\PowerUp00" + t + "");
            }
            // Pick-up frames 2..61; updatePickUps drops a pick-up after frame 61.
            for (int t = 2; t < 62; t++)
            {
                TEXpickUp[t] = Content.Load<Texture2D>(@"Textures\PickUps\PickUp00" + t + "");
            }
            TEXlaser = Content.Load<Texture2D>(@"Textures\Player\DualLaser");
            TEXlaser2 = Content.Load<Texture2D>(@"Textures\Player\DualLaserPlayer2");
            TEXlaser3 = Content.Load<Texture2D>(@"Textures\Player\DualLaser2x");
            // Rocket frames 30..74. Enemy bullets start at frame 30, and updateEnemyBullets wraps
            // Thor-source shots from 75 back to 30.
            for (int t = 30; t < 75; t++)
            {
                TEXrocket[t] = Content.Load<Texture2D>(@"Textures\Enemies\Rocket\Rocket00" + t + "");
            }
            //music
            FXmachineGun = Content.Load<SoundEffect>(@"Sound\MachineGun1");
            FXpowerUp = Content.Load<SoundEffect>(@"Sound\PowerUp");
            FXmissileLaunch = Content.Load<SoundEffect>(@"Sound\MissileAway");
            FXreload = Content.Load<SoundEffect>(@"Sound\Gun Reload 2");
            FXbeep = Content.Load<SoundEffect>(@"Sound\BEEP");
            FXcannon = Content.Load<SoundEffect>(@"Sound\Cannon");
            FXexplode = Content.Load<SoundEffect>(@"Sound\Explosion");
            FXvoxPower = Content.Load<SoundEffect>(@"Sound\VoxPowerUp");
            FXneutronCannon = Content.Load<SoundEffect>(@"Sound\NeutronCannon");
            FXstorySpeech = Content.Load<SoundEffect>(@"Sound\IntroStory");
            // Unlike SoundEffect.Play, an instance can be stopped later, which the intro needs
            // when it ends or is skipped.
            storyInstance = FXstorySpeech.CreateInstance();
            flyAway = Content.Load<Song>(@"Music\FlyAway");
            flyAwayPitched = Content.Load<Song>(@"Music\FlyAwayPitched");
            themeSong = Content.Load<Song>(@"Music\ThemeSong");
            //initial game setup
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(themeSong);
            // The scene target is screen-wide and 1024 tall. Bloom reads only its top 768 rows.
            // Each target owns a depth buffer of its own size.
            rTarg = new RenderTarget2D(GraphicsDevice, this.screenWidth, 1024, false, SurfaceFormat.Color, GraphicsDevice.PresentationParameters.DepthStencilFormat, GraphicsDevice.PresentationParameters.MultiSampleCount, RenderTargetUsage.DiscardContents);
            // The small target is the bloom buffer: the scene's top 1280×768 is shrunk into its
            // 256×256, and Draw stretches it back over the screen.
            bloomTarg = new RenderTarget2D(GraphicsDevice, 256, 256, false, SurfaceFormat.Color, GraphicsDevice.PresentationParameters.DepthStencilFormat, GraphicsDevice.PresentationParameters.MultiSampleCount, RenderTargetUsage.DiscardContents);
            bloomatic = Content.Load<Effect>(@"bloomatic");
            //new class instances
            wave = new Wave();
            player1 = new Player();
            // Player 1 starts 100 px left of centre at (540, 360) and player 2 100 px right at
            // (740, 360); initGame restores these spots each round.
            player1.position = new Vector2((screenWidth / 2) - 100, screenHeight / 2);
            player1.rotation = 5f;

            player2 = new Player();
            player2.position = new Vector2((screenWidth / 2) + 100, screenHeight / 2);
            player2.rotation = 5f;
            // Player 2 stays out until two pads have joined. The title-screen handler sets isAlive
            // again before each round starts.
            player2.isAlive = false;

            vibration = new Vibration();
            // Seeds six drifting planets for the title backdrop.
            startPlanets();
        }
        protected override void UnloadContent()
        {
        }
        /// <summary>
        /// Runs once per frame. The curtain fade always runs first, and then each state is tested
        /// with a separate if rather than else-if. A state set in an earlier block is therefore
        /// handled by a later block in the same call: StartScreen to Instructions runs the story
        /// block at once, while Instructions to GamePlay waits for the next frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Fades the flash 5 alpha per frame, and the next line snaps anything at 5 or below to
            // 0. From 255 the overlay is clear after 50 frames.
            if (curtainColor.A > 0) curtainColor.A -= 5;
            if (curtainColor.A <= 5) curtainColor.A = 0;
            // Title screen: the backdrop keeps drifting while pads join and one of them starts the
            // round.
            if (GameState == "StartScreen")
            {
                updateNebulae();
                updateStartPlanets();
                startColor.R += 1;
                startColor.G += 1;
                startColor.B += 1;
                // First join: any of the four pads pressing Start becomes player 1. If several
                // hold Start in the same frame, the last one in loop order wins.
                if (playersSelected == 0)
                {
                    for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
                    {
                        if (GamePad.GetState(playerIndex).Buttons.Start == ButtonState.Pressed)
                        {
                            ControllingPlayer1 = playerIndex;
                            playersSelected = 1;
                            FXbeep.Play();
                        }
                    }
                }
                // Second join. This block also runs in the frame player 1 joined, while that pad's
                // Start is still down, which is why a match with ControllingPlayer1 leaves
                // playersSelected at 1.
                if (playersSelected == 1)
                {
                    for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
                    {
                        if (GamePad.GetState(playerIndex).Buttons.Start == ButtonState.Pressed)
                        {
                            ControllingPlayer2 = playerIndex;
                            if (ControllingPlayer2 == ControllingPlayer1) playersSelected = 1;
                            else
                            {
                                playersSelected = 2;
                                FXbeep.Play();
                            }
                        }
                    }
                }
                // Player 1's A starts the round. player2.isAlive is set before initGame because
                // initGame revives only player 1.
                if (GamePad.GetState(ControllingPlayer1).Buttons.A == ButtonState.Pressed && playersSelected > 0)
                {
                    if (playersSelected == 1) player2.isAlive = false;
                    if (playersSelected == 2) player2.isAlive = true;
                    curtainColor.A = 255;
                    initGame();
                    GameState = "Instructions";
                    FXpowerUp.Play();
                }

                // With two pads joined, player 2's A can start the round as well.
                if (GamePad.GetState(ControllingPlayer2).Buttons.A == ButtonState.Pressed && playersSelected == 2)
                {
                    if (playersSelected == 2) player2.isAlive = true;
                    curtainColor.A = 255;
                    initGame();
                    GameState = "Instructions";
                    FXpowerUp.Play();

                }
            }
            // Statistics screen: a released Start on a joined pad returns to the title.
            // playersSelected is left as it was, so the title shows those pads as ready and an A
            // press starts again without rejoining.
            if (GameState == "EndGame")
            {
                updateStartPlanets();
                updateNebulae();
                startColor.R += 1;
                startColor.G += 1;
                startColor.B += 1;
                GamePadState padState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState padState2 = GamePad.GetState(ControllingPlayer2);
                // Acts on the release of Start: the button is up now and was down in the previous
                // frame.
                if (playersSelected > 0 && padState1.IsButtonUp(Buttons.Start) && lastPadState1.IsButtonDown(Buttons.Start))
                {
                    MediaPlayer.Play(themeSong);
                    GameState = "StartScreen";
                    curtainColor.A = 255;
                    FXpowerUp.Play();
                }
                else if (playersSelected > 1 && padState2.IsButtonUp(Buttons.Start) && lastPadState2.IsButtonDown(Buttons.Start))
                {
                    MediaPlayer.Play(themeSong);
                    GameState = "StartScreen";
                    curtainColor.A = 255;
                    FXpowerUp.Play();
                }
                // Saved every frame here so that the next frame can detect the release edge.
                lastPadState1 = padState1;
                lastPadState2 = padState2;
            }
            //game timer adjustments
            if (minutesRemaining > 0 && secondsRemaining > 0) endGameThreshold = 500;
            // Victory scroll: gameOver runs every frame for its fireworks while planets, nebulae
            // and explosions keep moving. The scroll takes (800 + 300) / 0.4 = 2750 frames, fewer
            // than the 5000 threshold set at time-out. With endGameTimer starting low, the scroll
            // returns to the title before gameOver can switch to EndGame.
            if (GameState == "WinGame")
            {
                gameOver();
                updatePlanets();
                newPlanets();
                updateNebulae();
                updateExplosion();
                endStoryText -= 0.4f;
                // Resets both end timers and the scroll, and appends fresh planets for the title
                // screen.
                if (endStoryText <= -300)
                {
                    endStoryText = 800;
                    endGameTimer = 0;
                    endGameThreshold = 5000;
                    GameState = "StartScreen";
                    startPlanets();
                    curtainColor.A = 255;
                }
            }
            // Main round. It reads both pads once and handles pause. While unpaused it advances
            // the clock, power-up spawns, waves, both ships, hyperspace, power-up timers and every
            // per-kind update, in that order.
            if (GameState == "GamePlay")
            {
                GamePadState padState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState padState2 = GamePad.GetState(ControllingPlayer2);
                // The Start check runs in paused and unpaused frames alike, so the same press can
                // pause and resume. A press means down now and up last frame. In a one-player game
                // both pad states read the same pad, and the or-condition still toggles only once.
                if (GamePaused || !GamePaused)
                {
                    if ((padState1.IsButtonDown(Buttons.Start) && lastPadState1.IsButtonUp(Buttons.Start)) ||
                    (padState2.IsButtonDown(Buttons.Start) && lastPadState2.IsButtonUp(Buttons.Start)))
                    {
                        if (GamePaused)
                        {
                            GamePaused = false;
                            FXbeep.Play();
                        }
                        else
                        {
                            GamePaused = true;
                            // Rumble is stopped here because updateVibration, which would
                            // otherwise switch the motors off, does not run while paused.
                            if (player1.isAlive) GamePad.SetVibration(ControllingPlayer1, 0f, 0f);
                            if (player2.isAlive) GamePad.SetVibration(ControllingPlayer2, 0f, 0f);
                            FXbeep.Play();
                        }
                    }
                }
                if (!GamePaused)
                {
                    // Clock tick: one split-second per frame, borrowing from seconds and then
                    // minutes. From 30:00 with split at 0, the first frame gives split -1 → 59,
                    // seconds -1 → 59 and minutes 29, so the display reads 29:59 straight away.
                    splitSecondsRemaining--;
                    if (splitSecondsRemaining < 0)
                    {
                        secondsRemaining--;
                        splitSecondsRemaining = 59;
                    }
                    if (secondsRemaining < 0)
                    {
                        minutesRemaining--;
                        secondsRemaining = 59;
                    }
                    // Time out means the round is won. Clearing playersSelected makes pads join
                    // again on the title screen afterwards, and the 5000 threshold keeps gameOver
                    // from cutting the victory scroll short. The rest of this frame's GamePlay
                    // update still runs.
                    if (minutesRemaining <= 0 && secondsRemaining <= 0)
                    {
                        FXpowerUp.Play();
                        playersSelected = 0;
                        endGameThreshold = 5000;
                        GameState = "WinGame";
                        curtainColor.A = 255;
                    }
                    // A 1 in 1200 chance per frame, since the draw must hit exactly 10. Type 1..5
                    // selects both the effect applied in updatePowerUps and the tint below. The
                    // item appears 200 px above the top edge at an X from 20 to screenWidth - 21.
                    int newPowerUpNumber = randomizer.Next(0, 1200);
                    if (newPowerUpNumber == 10)
                    {
                        powerUp = new PowerUp();
                        powerUp.type = randomizer.Next(1, 6);
                        if (powerUp.type == 3) powerUp.color = new Color(0, 255, 0, 255);
                        if (powerUp.type == 2) powerUp.color = new Color(255, 255, 0, 255);
                        if (powerUp.type == 4) powerUp.color = new Color(255, 0, 0, 255);
                        if (powerUp.type == 1) powerUp.color = Color.White;
                        if (powerUp.type == 5) powerUp.color = Color.Pink;
                        powerUp.position.X = randomizer.Next(20, screenWidth - 20);
                        powerUp.position.Y = -200;
                        myPowerUpList.Add(powerUp);
                    }
                    //new OBJECTS
                    wave.timer++;
                    // Each time wave.timer reaches wave.threshold the next table entry spawns.
                    // currentWave is raised before it is read, so after initGame's 0 the first
                    // spawn uses entry 1. Entry 0 is read only after index 49 wraps to the next
                    // level.
                    if (wave.timer >= wave.threshold)
                    {
                        wave.timer = 0;
                        wave.currentWave++;
                        // After entry 49 the index returns to 0 and the level advances. Past level
                        // 9, gameOver is called on that one frame, and since no table matches
                        // levels above 9, no further waves spawn.
                        if (wave.currentWave > 49)
                        {
                            wave.currentWave = 0;
                            wave.currentLevel++;
                            if (wave.currentLevel > 9) gameOver();
                        }
                        // The entry's kind code picks the spawner: 1 blade, 2 thor, 3 silent
                        // hunter, 4 mine, 5 rock, 6 war leaf, 7 juggernaut. The unitSize entry at
                        // the same index is its count, or its difficulty for a juggernaut. Codes
                        // outside 1..7 spawn nothing, and levels 2..9 repeat this dispatch with
                        // their own tables.
                        if (wave.currentLevel == 1)
                        {
                            if (wave.waves1[wave.currentWave] == 1) newBlade(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 2) newThor(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 3) newSilentHunter(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 4) newMine(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 5) newRock(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 6) newWarLeaf(wave.unitSize1[wave.currentWave]);
                            if (wave.waves1[wave.currentWave] == 7) newJuggernaut(wave.unitSize1[wave.currentWave]);
                        }
                        if (wave.currentLevel == 2)
                        {
                            if (wave.waves2[wave.currentWave] == 1) newBlade(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 2) newThor(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 3) newSilentHunter(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 4) newMine(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 5) newRock(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 6) newWarLeaf(wave.unitSize2[wave.currentWave]);
                            if (wave.waves2[wave.currentWave] == 7) newJuggernaut(wave.unitSize2[wave.currentWave]);
                        }
                        if (wave.currentLevel == 3)
                        {
                            if (wave.waves3[wave.currentWave] == 1) newBlade(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 2) newThor(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 3) newSilentHunter(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 4) newMine(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 5) newRock(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 6) newWarLeaf(wave.unitSize3[wave.currentWave]);
                            if (wave.waves3[wave.currentWave] == 7) newJuggernaut(wave.unitSize3[wave.currentWave]);
                        }

                        if (wave.currentLevel == 4)
                        {
                            if (wave.waves4[wave.currentWave] == 1) newBlade(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 2) newThor(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 3) newSilentHunter(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 4) newMine(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 5) newRock(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 6) newWarLeaf(wave.unitSize4[wave.currentWave]);
                            if (wave.waves4[wave.currentWave] == 7) newJuggernaut(wave.unitSize4[wave.currentWave]);
                        }

                        if (wave.currentLevel == 5)
                        {
                            if (wave.waves5[wave.currentWave] == 1) newBlade(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 2) newThor(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 3) newSilentHunter(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 4) newMine(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 5) newRock(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 6) newWarLeaf(wave.unitSize5[wave.currentWave]);
                            if (wave.waves5[wave.currentWave] == 7) newJuggernaut(wave.unitSize5[wave.currentWave]);
                        }
                        if (wave.currentLevel == 6)
                        {
                            if (wave.waves6[wave.currentWave] == 1) newBlade(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 2) newThor(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 3) newSilentHunter(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 4) newMine(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 5) newRock(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 6) newWarLeaf(wave.unitSize6[wave.currentWave]);
                            if (wave.waves6[wave.currentWave] == 7) newJuggernaut(wave.unitSize6[wave.currentWave]);
                        }
                        if (wave.currentLevel == 7)
                        {
                            if (wave.waves7[wave.currentWave] == 1) newBlade(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 2) newThor(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 3) newSilentHunter(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 4) newMine(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 5) newRock(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 6) newWarLeaf(wave.unitSize7[wave.currentWave]);
                            if (wave.waves7[wave.currentWave] == 7) newJuggernaut(wave.unitSize7[wave.currentWave]);
                        }
                        if (wave.currentLevel == 8)
                        {
                            if (wave.waves8[wave.currentWave] == 1) newBlade(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 2) newThor(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 3) newSilentHunter(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 4) newMine(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 5) newRock(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 6) newWarLeaf(wave.unitSize8[wave.currentWave]);
                            if (wave.waves8[wave.currentWave] == 7) newJuggernaut(wave.unitSize8[wave.currentWave]);
                        }
                        if (wave.currentLevel == 9)
                        {
                            if (wave.waves9[wave.currentWave] == 1) newBlade(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 2) newThor(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 3) newSilentHunter(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 4) newMine(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 5) newRock(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 6) newWarLeaf(wave.unitSize9[wave.currentWave]);
                            if (wave.waves9[wave.currentWave] == 7) newJuggernaut(wave.unitSize9[wave.currentWave]);
                        }
                    }
                    // With nobody alive, gameOver counts toward the statistics screen each frame
                    // and switches 500 frames later. Enemies keep moving and firing in the
                    // meantime.
                    if (!player1.isAlive && !player2.isAlive)
                    {
                        endGameThreshold = 500;
                        gameOver();
                    }
                    if (player1.isAlive)
                    {
                        // The left stick moves the ship by speed per frame. Y is subtracted
                        // because the stick reports up as positive while screen Y grows downward.
                        player1.position.X += padState1.ThumbSticks.Left.X * player1.speed;
                        player1.position.Y -= padState1.ThumbSticks.Left.Y * player1.speed;
                        // Right-stick deflections within 0.2 on both axes are ignored. The target
                        // angle also negates Y for screen space. The ship turns 5% of the shortest
                        // signed difference each frame, so it eases in: from 0 rad toward a target
                        // of π/2, the first step is about 0.079 rad.
                        if (padState1.ThumbSticks.Right.X > 0.2f || padState1.ThumbSticks.Right.X < -0.2f
                                    || padState1.ThumbSticks.Right.Y > 0.2f || padState1.ThumbSticks.Right.Y < -0.2f)
                        {
                            float targetAngle1 = (float)Math.Atan2(-GamePad.GetState(ControllingPlayer1).ThumbSticks.Right.Y, GamePad.GetState(ControllingPlayer1).ThumbSticks.Right.X);
                            float angleDifference1 = MathHelper.WrapAngle(targetAngle1 - player1.rotation) * 0.05f;
                            player1.rotation += angleDifference1;
                        }
                        // bulletTimer counts frames since the last volley, and a held right
                        // trigger fires once it exceeds fireRate. With fireRate 6 the timer runs 0
                        // to 7 before the next shot, one volley every 7 frames; rapid fire's 3
                        // gives one every 4.
                        player1.bulletTimer++;
                        if (player1.bulletTimer > player1.fireRate)
                        {
                            if (padState1.IsButtonDown(Buttons.RightTrigger))
                            {
                                player1.bulletTimer = 0;
                                // shotsFired counts volleys, so a three-bullet spread shot counts
                                // once on the statistics screen.
                                player1.shotsFired++;
                                if (!player1.spreadFire)
                                {
                                    bullet = new Bullet();
                                    bullet.source = "Player1";
                                    // Vector2 is a struct, so each bullet copies the ship's
                                    // current position and heading, and later ship movement does
                                    // not steer it.
                                    bullet.position = player1.position;
                                    bullet.rotation = player1.rotation;
                                    myBulletList.Add(bullet);
                                    if (!hyperSpace) FXmachineGun.Play();
                                    if (hyperSpace) FXmachineGun.Play(1f, -1f, 0f);
                                    // Single shots buzz the left motor at 20% for 5 frames; spread
                                    // shots use the right motor at 40%.
                                    vibration.player1L = 20;
                                    vibration.player1D = 5;
                                }

                                if (player1.spreadFire)
                                {
                                    // Spread fire adds three bullets: one straight ahead and one
                                    // 0.5 rad to each side.
                                    bullet = new Bullet();
                                    bullet.source = "Player1";
                                    bullet.position = player1.position;
                                    bullet.rotation = player1.rotation;
                                    myBulletList.Add(bullet);
                                    bullet = new Bullet();
                                    bullet.source = "Player1";
                                    bullet.position = player1.position;
                                    bullet.rotation = player1.rotation - 0.5f;
                                    myBulletList.Add(bullet);
                                    bullet = new Bullet();
                                    bullet.source = "Player1";
                                    bullet.position = player1.position;
                                    bullet.rotation = player1.rotation + 0.5f;
                                    myBulletList.Add(bullet);
                                    if (!hyperSpace) FXmachineGun.Play();
                                    if (hyperSpace) FXmachineGun.Play(1f, -1f, 0f);
                                    vibration.player1R = 40;
                                    vibration.player1D = 5;
                                }
                            }
                        }
                        // Health reduced by the update methods later in the frame is only seen
                        // here on the next frame. A dead ship is no longer drawn and is skipped by
                        // every hit test and pickup check, and it leaves a large orange type-1
                        // explosion.
                        if (player1.health <= 0 && player1.isAlive)
                        {
                            player1.isAlive = false;
                            curtainColor.A = 255;
                            explosion = new Explosion();
                            explosion.type = 1;
                            explosion.frame = 2;
                            explosion.scale = 2f;
                            explosion.color = Color.Orange;
                            explosion.position = player1.position;
                            myExplosionList.Add(explosion);
                        }
                        // The clamp keeps the ship's centre 50 px inside the screen, X within
                        // 50..1230 and Y within 50..670.
                        if (player1.position.X < 50) player1.position.X = 50;
                        if (player1.position.X > screenWidth - 50) player1.position.X = (screenWidth - 50);
                        if (player1.position.Y < 50) player1.position.Y = 50;
                        if (player1.position.Y > screenHeight - 50) player1.position.Y = (screenHeight - 50);
                    }
                    //player 2 controller
                    if (player2.isAlive)
                    {
                        // Player 2 mirrors player 1 using its own pad state, rumble slots and
                        // counters. Its death explosion is red, and its shots draw with the second
                        // laser texture.
                        player2.position.X += padState2.ThumbSticks.Left.X * player2.speed;
                        player2.position.Y -= padState2.ThumbSticks.Left.Y * player2.speed;
                        if (padState2.ThumbSticks.Right.X > 0.2f || padState2.ThumbSticks.Right.X < -0.2f
                                    || padState2.ThumbSticks.Right.Y > 0.2f || padState2.ThumbSticks.Right.Y < -0.2f)
                        {
                            float targetAngle2 = (float)Math.Atan2(-GamePad.GetState(ControllingPlayer2).ThumbSticks.Right.Y, GamePad.GetState(ControllingPlayer2).ThumbSticks.Right.X);
                            float angleDifference2 = MathHelper.WrapAngle(targetAngle2 - player2.rotation) * 0.05f;
                            player2.rotation += angleDifference2;
                        }
                        player2.bulletTimer++;
                        if (player2.bulletTimer > player2.fireRate)
                        {
                            if (padState2.IsButtonDown(Buttons.RightTrigger))
                            {
                                player2.shotsFired++;
                                player2.bulletTimer = 0;
                                if (!player2.spreadFire)
                                {
                                    bullet = new Bullet();
                                    bullet.source = "Player2";
                                    bullet.position = player2.position;
                                    bullet.rotation = player2.rotation;
                                    myBulletList.Add(bullet);
                                    if (!hyperSpace) FXmachineGun.Play();
                                    if (hyperSpace) FXmachineGun.Play(1f, -1f, 0f);
                                    vibration.player2L = 20;
                                    vibration.player2D = 5;
                                }
                                if (player2.spreadFire)
                                {
                                    bullet = new Bullet();
                                    bullet.source = "Player2";
                                    bullet.position = player2.position;
                                    bullet.rotation = player2.rotation;
                                    myBulletList.Add(bullet);
                                    bullet = new Bullet();
                                    bullet.source = "Player2";
                                    bullet.position = player2.position;
                                    bullet.rotation = player2.rotation - 0.5f;
                                    myBulletList.Add(bullet);
                                    bullet = new Bullet();
                                    bullet.source = "Player2";
                                    bullet.position = player2.position;
                                    bullet.rotation = player2.rotation + 0.5f;
                                    myBulletList.Add(bullet);
                                    if (!hyperSpace) FXmachineGun.Play();
                                    if (hyperSpace) FXmachineGun.Play(1f, -1f, 0f);
                                    vibration.player2R = 40;
                                    vibration.player2D = 5;
                                }
                            }
                        }
                        if (player2.health <= 0 && player2.isAlive)
                        {
                            player2.isAlive = false;
                            curtainColor.A = 255;
                            explosion = new Explosion();
                            explosion.type = 1;
                            explosion.frame = 2;
                            explosion.scale = 2f;
                            explosion.color = Color.Red;
                            explosion.position = player2.position;
                            myExplosionList.Add(explosion);
                        }
                        if (player2.position.X < 50) player2.position.X = 50;
                        if (player2.position.X > screenWidth - 50) player2.position.X = (screenWidth - 50);
                        if (player2.position.Y < 50) player2.position.Y = 50;
                        if (player2.position.Y > screenHeight - 50) player2.position.Y = (screenHeight - 50);
                    }
                    //hyper space
                    if (padState1.IsButtonDown(Buttons.A) && hyperSpace)
                    {
                        // A on either pad drops out of hyperspace, flashes the screen and restores
                        // the normal track. The checks test held buttons, not edges.
                        curtainColor.A = 255;
                        hyperSpace = false;
                        MediaPlayer.Play(flyAway);
                    }
                    // B on either pad enters hyperspace only while hyperSpaceTimer is below 2000,
                    // which needs a warp-core power-up first. Leaving early does not reset the
                    // timer, so the unused frames remain: warp for 500, press A, and B still gives
                    // up to 1500 more.
                    if (padState1.IsButtonDown(Buttons.B) && !hyperSpace && hyperSpaceTimer < hyperSpaceThreshold)
                    {
                        curtainColor.A = 255;
                        hyperSpace = true;
                        MediaPlayer.Play(flyAwayPitched);
                    }

                    if (padState2.IsButtonDown(Buttons.A) && hyperSpace)
                    {
                        curtainColor.A = 255;
                        hyperSpace = false;
                        MediaPlayer.Play(flyAway);
                    }
                    if (padState2.IsButtonDown(Buttons.B) && !hyperSpace && hyperSpaceTimer < hyperSpaceThreshold)
                    {
                        curtainColor.A = 255;
                        hyperSpace = true;
                        MediaPlayer.Play(flyAwayPitched);
                    }
                    // When the budget is spent, hyperspace ends by itself once the timer reaches
                    // the threshold.
                    if (hyperSpace && hyperSpaceTimer >= hyperSpaceThreshold)
                    {
                        curtainColor.A = 255;
                        hyperSpace = false;
                        MediaPlayer.Play(flyAway);
                    }
                    // These lines must stay before the update calls below, because enemy motion
                    // divides by hyperSpaceModifier. In updateMines, 2 / hyperSpaceModifier is
                    // integer division: 2 px per frame normally and 1 in hyperspace.
                    if (hyperSpace) hyperSpaceTimer++;
                    if (hyperSpace) hyperSpaceModifier = 2;
                    if (!hyperSpace) hyperSpaceModifier = 1;
                    //Powerups
                    if (player1.rapidFire) player1.fireRate = 3;
                    else player1.fireRate = 6;
                    // fireRate and doubleDamageMultiplier are derived from the flags after this
                    // frame's firing and after the flags may have changed. A power-up collected in
                    // updatePowerUps therefore takes effect on the next frame.
                    if (player2.rapidFire) player2.fireRate = 3;
                    else player2.fireRate = 6;

                    if (player1.doubleDamage) player1.doubleDamageMultiplier = 2;
                    else player1.doubleDamageMultiplier = 1;
                    if (player2.doubleDamage) player2.doubleDamageMultiplier = 2;
                    else player2.doubleDamageMultiplier = 1;


                    // The three weapon power-ups share one timer. While any is active, the timer
                    // counts to powerUpThreshold and then clears all three. Collecting another
                    // resets the timer and replaces the active mode.
                    if (player1.rapidFire || player1.doubleDamage || player1.spreadFire)
                    {
                        player1.powerUpTimer++;
                        if (player1.powerUpTimer >= player1.powerUpThreshold)
                        {
                            player1.powerUpTimer = 0;
                            player1.rapidFire = false;
                            player1.doubleDamage = false;
                            player1.spreadFire = false;

                        }
                    }
                    if (player2.rapidFire || player2.doubleDamage || player2.spreadFire)
                    {
                        player2.powerUpTimer++;
                        if (player2.powerUpTimer >= player2.powerUpThreshold)
                        {
                            player2.powerUpTimer = 0;
                            player2.rapidFire = false;
                            player2.doubleDamage = false;
                            player2.spreadFire = false;

                        }
                    }
                    //updates and drawing
                    updateBackground();
                    newPlanets();
                    updatePlanets();
                    updateNebulae();

                    // The enemy updates queue player bullets for removal, and updateBullets runs
                    // after the five enemy kinds, so those bullets go this frame. Bullets queued
                    // later by updateMines and updateRocks stay listed until the next frame's
                    // updateBullets, after the enemy checks have run again.
                    updateBlade();
                    updateThor();
                    updateSilentHunter();
                    updateWarLeaf();
                    updateJuggernaut();
                    // Vibration runs after the enemy updates but before mines and rocks. Rumble
                    // requested by mine and rock hits therefore starts on the next frame.
                    updateVibration();
                    updateBullets();
                    updateEnemyBullets();
                    updateParticles();
                    updatePowerUps();
                    updatePickUps();
                    updateExplosion();
                    updateMines();
                    updateRocks();
                    updateMessages();

                    // base.Update is reached only in unpaused GamePlay frames.
                    base.Update(gameTime);
                }
                // Saved even while paused, so that the next Start press edge can be detected.
                lastPadState1 = padState1;
                lastPadState2 = padState2;
            }
            // Story scroll: the text climbs 0.4 px per frame from Y 800. Narration begins at 700,
            // after 250 frames, with the music lowered to 0.7. Below -1300, (800 + 1300) / 0.4 =
            // 5250 frames in, play starts by itself.
            if (GameState == "Instructions")
            {
                updateNebulae();
                updateStartPlanets();
                storyText -= 0.4f;
                if (storyText <= 700 && !storyStarted)
                {
                    MediaPlayer.Volume = 0.7f;
                    storyInstance.Play();
                    storyStarted = true;
                }
                if (storyText < -1300)
                {
                    storyInstance.Stop();
                    MediaPlayer.Volume = 1f;
                    MediaPlayer.Play(flyAway);
                    GameState = "GamePlay";
                    curtainColor.A = 255;
                    FXpowerUp.Play();
                }
                GamePadState padState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState padState2 = GamePad.GetState(ControllingPlayer2);
                // A released Start on a joined pad skips the rest of the story: it stops the
                // narration, restores full music volume and enters play.
                if (playersSelected > 0 && padState1.IsButtonUp(Buttons.Start) && lastPadState1.IsButtonDown(Buttons.Start))
                {
                    storyInstance.Stop();
                    MediaPlayer.Volume = 1f;
                    MediaPlayer.Play(flyAway);
                    GameState = "GamePlay";
                    curtainColor.A = 255;
                    FXpowerUp.Play();
                }
                else if (playersSelected > 1 && padState2.IsButtonUp(Buttons.Start) && lastPadState2.IsButtonDown(Buttons.Start))
                {
                    storyInstance.Stop();
                    MediaPlayer.Volume = 1f;
                    MediaPlayer.Play(flyAway);
                    GameState = "GamePlay";
                    curtainColor.A = 255;
                    FXpowerUp.Play();
                }
                lastPadState1 = padState1;
                lastPadState2 = padState2;
            }
        }
        /// <summary>
        /// Draws the current state with one SpriteBatch pass in the default deferred order, so
        /// later calls paint over earlier ones. With bloom on, that pass goes into rTarg, and three
        /// more passes build the bloom copy and combine both on the back buffer.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            if (bloom)
            {
                GraphicsDevice.SetRenderTarget(rTarg);
            }
            spriteBatch.Begin();
            if (GameState == "StartScreen")
            {
                // The 1500×1500 rectangle stretches one star field over the whole screen for the
                // menu states.
                spriteBatch.Draw(TEXstarField, new Rectangle(0, 0, 1500, 1500), Color.White);
                foreach (Planet planet in myPlanetList)
                {
                    spriteBatch.Draw(TEXplanet, planet.position, null, planet.color, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                }
                foreach (Nebulae nebulae in myNebulaeList)
                {
                    spriteBatch.Draw(TEXnebulae, nebulae.position, null, nebulae.color, nebulaeDirection, nebulae.origin, nebulae.scale, SpriteEffects.None, 0f);
                }
                // The title is centred: X = 640 - 350 = 290, and it is 700 px wide.
                spriteBatch.Draw(TEXtitle, new Rectangle((screenWidth / 2) - 350, 80, 700, 200), Color.White);
                // The prompts reflect how many pads have joined, and all of them pulse through
                // startColor.
                if (playersSelected == 0)
                {
                    spriteBatch.DrawString(timer, "PLAYER 1 - PRESS START", new Vector2(screenWidth / 2 - 500, screenHeight - 190), startColor);
                    spriteBatch.DrawString(timer, "PLAYER 2 - PRESS START", new Vector2(screenWidth / 2 - 500, screenHeight - 150), startColor);
                }
                if (playersSelected == 1)
                {
                    spriteBatch.DrawString(timer, "PLAYER 1 - READY", new Vector2(screenWidth / 2 - 500, screenHeight - 190), startColor);
                    spriteBatch.DrawString(timer, "PLAYER 2 - PRESS START", new Vector2(screenWidth / 2 - 500, screenHeight - 150), startColor);
                    spriteBatch.DrawString(timer, "PRESS 'A' TO BEGIN", new Vector2(screenWidth / 2 - 500, screenHeight - 110), startColor);
                }
                if (playersSelected == 2)
                {
                    spriteBatch.DrawString(timer, "PLAYER 1 - READY", new Vector2(screenWidth / 2 - 500, screenHeight - 190), startColor);
                    spriteBatch.DrawString(timer, "PLAYER 2 - READY", new Vector2(screenWidth / 2 - 500, screenHeight - 150), startColor);
                    spriteBatch.DrawString(timer, "PRESS 'A' TO BEGIN", new Vector2(screenWidth / 2 - 500, screenHeight - 110), startColor);
                }

            }
            if (GameState == "Instructions")
            {
                // Instructions also rearms the end-game delay here in Draw, once per drawn frame:
                // endGameTimer goes to 0 and the threshold to 500.
                endGameTimer = 0; endGameThreshold = 500;
                spriteBatch.Draw(TEXstarField, new Rectangle(0, 0, 1500, 1500), Color.White);
                foreach (Planet planet in myPlanetList)
                {
                    spriteBatch.Draw(TEXplanet, planet.position, null, planet.color, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                }
                foreach (Nebulae nebulae in myNebulaeList)
                {
                    spriteBatch.Draw(TEXnebulae, nebulae.position, null, nebulae.color, nebulaeDirection, nebulae.origin, nebulae.scale, SpriteEffects.None, 0f);
                }
                // Lines hang at fixed offsets below storyText, 50 px apart with 100 px gaps
                // between paragraphs. The last line is 1350 px below, so at Update's -1300 cut-off
                // it sits at Y 50.
                spriteBatch.DrawString(spriteFont2, "IT IS THE YEAR 2052...", new Vector2(200, storyText), Color.White);
                spriteBatch.DrawString(spriteFont2, "DWINDLING RESOURCES ON EARTH HAVE FORCED THE HUMAN", new Vector2(200, storyText + 100), Color.White);
                spriteBatch.DrawString(spriteFont2, "POPULATION TO SET ITS SIGHTS TOWARD SPACE.", new Vector2(200, storyText + 150), Color.White);
                spriteBatch.DrawString(spriteFont2, "WITH SPACE TRAVEL, HOWEVER, CAME THE REALIZATION", new Vector2(200, storyText + 200), Color.White);
                spriteBatch.DrawString(spriteFont2, "THAT THE HUMAN RACE WAS NOT ALONE...", new Vector2(200, storyText + 250), Color.White);
                spriteBatch.DrawString(spriteFont2, "MOST ALIEN RACES EXTENDED THEIR HANDS IN FRIENDSHIP,", new Vector2(200, storyText + 350), Color.White);
                spriteBatch.DrawString(spriteFont2, "EXCHANGING HUMAN TECHNOLOGY AND INFORMATION FOR", new Vector2(200, storyText + 400), Color.White);
                spriteBatch.DrawString(spriteFont2, "THAT OF THEIR OWN.", new Vector2(200, storyText + 450), Color.White);
                spriteBatch.DrawString(spriteFont2, "BUT NOT ALL RACES WERE SO FRIENDLY. ONE DAY, A RACE", new Vector2(200, storyText + 500), Color.White);
                spriteBatch.DrawString(spriteFont2, "CALLING THEMSELVES 'THE CONSTRUCT' SEEMINGLY APPEARED OUT OF", new Vector2(200, storyText + 550), Color.White);
                spriteBatch.DrawString(spriteFont2, "NOWHERE - DESTROYING HUMAN VESSELS AND KILLING ENTIRE COLONIES.", new Vector2(200, storyText + 600), Color.White);
                spriteBatch.DrawString(spriteFont2, "EVEN WITH THE MIGHT OF THE HUMAN RACE AND ITS", new Vector2(200, storyText + 650), Color.White);
                spriteBatch.DrawString(spriteFont2, "ALIEN ALLIES - THE ALLIANCE WAS NO MATCH FOR THE", new Vector2(200, storyText + 700), Color.White);
                spriteBatch.DrawString(spriteFont2, "VASTLY SUPERIOR CONSTRUCT POWER.", new Vector2(200, storyText + 750), Color.White);
                spriteBatch.DrawString(spriteFont2, "FORTUNATELY... THE HUMANS HAD DECADES AGO BEGUN", new Vector2(200, storyText + 850), Color.White);
                spriteBatch.DrawString(spriteFont2, "WORK ON AN ALIEN HYBRID STARSHIP - STUDYING AND", new Vector2(200, storyText + 900), Color.White);
                spriteBatch.DrawString(spriteFont2, "COMBINING THE BEST PARTS OF EACH RACES TECHNOLOGY. ", new Vector2(200, storyText + 950), Color.White);
                spriteBatch.DrawString(spriteFont2, "THE RESULT WAS CODENAMED...", new Vector2(200, storyText + 1000), Color.White);
                spriteBatch.DrawString(spriteFont2, "...PROJECT ZERO.", new Vector2(200, storyText + 1100), Color.White);
                spriteBatch.DrawString(spriteFont2, "WITH ONLY TWO OF THESE VESSELS EVER MADE, YOU", new Vector2(200, storyText + 1200), Color.White);
                spriteBatch.DrawString(spriteFont2, "ARE THE LAST HOPE FOR THE HUMAN RACE. AS CAPTAIN,", new Vector2(200, storyText + 1250), Color.White);
                spriteBatch.DrawString(spriteFont2, "IT IS UP TO YOU TO PILOT THIS SHIP AGAINST THE CONSTRUCT", new Vector2(200, storyText + 1300), Color.White);
                spriteBatch.DrawString(spriteFont2, "IN A BID TO SAVE THE ENTIRE HUMAN RACE FROM CERTAIN DOOM...", new Vector2(200, storyText + 1350), Color.White);

            }
            if (GameState == "WinGame")
            {
                spriteBatch.Draw(TEXstarField, new Rectangle(0, 0, 1500, 1500), Color.White);
                foreach (Planet planet in myPlanetList)
                {
                    spriteBatch.Draw(TEXplanet, planet.position, null, planet.color, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                }
                // The victory screen shows the fireworks spawned by gameOver. Type 1 uses the
                // explosion frames and type 2 the ricochet frames.
                foreach (Explosion explosion in myExplosionList)
                {
                    if (explosion.type == 1)
                        spriteBatch.Draw(TEXexplosion[explosion.frame], explosion.position, null, explosion.color, explosion.rotation, explosion.origin, explosion.scale, SpriteEffects.None, 0f);
                    if (explosion.type == 2)
                        spriteBatch.Draw(TEXricochet[explosion.frame], explosion.position, null, explosion.color, explosion.rotation, explosion.origin, explosion.scale, SpriteEffects.None, 0f);
                }
                foreach (Nebulae nebulae in myNebulaeList)
                {
                    spriteBatch.Draw(TEXnebulae, nebulae.position, null, nebulae.color, nebulaeDirection, nebulae.origin, nebulae.scale, SpriteEffects.None, 0f);
                }
                // The scroll ends when endStoryText reaches -300, at which point the last line
                // (+600) is at Y 300.
                spriteBatch.DrawString(spriteFont2, "CONGRATULATIONS!! YOU HAVE SURVIVED THE ONSLAUGHT OF THE CONSTRUCT.", new Vector2(200, endStoryText), Color.White);
                spriteBatch.DrawString(spriteFont2, "THE HUMAN RACE IS FREE FROM THEIR TYRANNY, AND YOU HAVE BEEN DEEMED", new Vector2(200, endStoryText + 100), Color.White);
                spriteBatch.DrawString(spriteFont2, "A HERO. ", new Vector2(200, endStoryText + 150), Color.White);
                spriteBatch.DrawString(spriteFont2, "THANK YOU FOR PLAYING 'PROJECT ZERO'. IF YOU ENJOYED THIS GAME,", new Vector2(200, endStoryText + 250), Color.White);
                spriteBatch.DrawString(spriteFont2, "CHECK OUT OTHER GAMES BY US - INCLUDING 'FLOW', 'ZOMBIELAND', ", new Vector2(200, endStoryText + 300), Color.White);
                spriteBatch.DrawString(spriteFont2, "AND 'BATTLE-TANKS'. ALSO KEEP AN EYE OUT FOR PROJECT ZERO II - ", new Vector2(200, endStoryText + 350), Color.White);
                spriteBatch.DrawString(spriteFont2, "WHICH WILL BE AVAILABLE MID-JULY 2010. WITH ALL NEW SHIPS TO", new Vector2(200, endStoryText + 400), Color.White);
                spriteBatch.DrawString(spriteFont2, "CONTROL, POWER-UPS TO COLLECT, AND ENEMIES TO DESTROY..", new Vector2(200, endStoryText + 450), Color.White);
                spriteBatch.DrawString(spriteFont2, "IN THE MEANTIME, YOU'LL JUST HAVE TO ENTERTAIN YOURSELF", new Vector2(200, endStoryText + 550), Color.White);
                spriteBatch.DrawString(spriteFont2, "WITH ANOTHER MASSAGE APPLICATION :).. ", new Vector2(200, endStoryText + 600), Color.White);



            }
            if (GameState == "EndGame")
            {
                spriteBatch.Draw(TEXstarField, new Rectangle(0, 0, 1500, 1500), Color.White);
                foreach (Planet planet in myPlanetList)
                {
                    spriteBatch.Draw(TEXplanet, planet.position, null, planet.color, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                }
                foreach (Nebulae nebulae in myNebulaeList)
                {
                    spriteBatch.Draw(TEXnebulae, nebulae.position, null, nebulae.color, nebulaeDirection, nebulae.origin, nebulae.scale, SpriteEffects.None, 0f);
                }
                spriteBatch.Draw(TEXtitle, new Rectangle((screenWidth / 2) - 350, 80, 700, 200), Color.White);
                // Statistics columns: player 1's values at X 550 and player 2's at X 750, each
                // shown only when at least that many pads joined.
                spriteBatch.Draw(TEXstatistics, new Vector2(200, 150), Color.White);
                if (playersSelected > 0) spriteBatch.DrawString(spriteFont1, "Player 1", new Vector2(500, 300), Color.Yellow);
                if (playersSelected > 1) spriteBatch.DrawString(spriteFont1, "Player 2", new Vector2(700, 300), Color.Yellow);
                spriteBatch.DrawString(spriteFont2, "Shots Fired:", new Vector2(330, 400), Color.Yellow);
                spriteBatch.DrawString(spriteFont2, "Total PowerUps:", new Vector2(282, 450), Color.Yellow);
                spriteBatch.DrawString(spriteFont2, "Total Score:", new Vector2(330, 500), Color.Yellow);
                if (playersSelected > 0)
                {
                    spriteBatch.DrawString(spriteFont2, player1.shotsFired + "", new Vector2(550, 400), Color.White);
                    spriteBatch.DrawString(spriteFont2, player1.powerUps + "", new Vector2(550, 450), Color.White);
                    spriteBatch.DrawString(spriteFont2, player1.score + "", new Vector2(550, 500), Color.White);
                }
                if (playersSelected > 1)
                {
                    spriteBatch.DrawString(spriteFont2, player2.shotsFired + "", new Vector2(750, 400), Color.White);
                    spriteBatch.DrawString(spriteFont2, player2.powerUps + "", new Vector2(750, 450), Color.White);
                    spriteBatch.DrawString(spriteFont2, player2.score + "", new Vector2(750, 500), Color.White);
                }

                spriteBatch.DrawString(timer, "Press 'START' to Continue", new Vector2(450, 650), startColor);

            }
            if (GameState == "GamePlay")
            {
                // Hyperspace swaps in the inverted star field tinted dark red, and most sprites
                // below switch to red or black tints.
                if (hyperSpace)
                {
                    spriteBatch.Draw(TEXstarFieldInvert, new Vector2(-500, starFieldPos1), Color.DarkRed);
                    spriteBatch.Draw(TEXstarFieldInvert, new Vector2(-500, starFieldPos2), Color.DarkRed);
                    spriteBatch.Draw(TEXstarFieldInvert, new Vector2(-500, starFieldPos3), Color.DarkRed);
                }
                else
                {
                    spriteBatch.Draw(TEXstarField, new Vector2(-500, starFieldPos1), Color.White);
                    spriteBatch.Draw(TEXstarField, new Vector2(-500, starFieldPos2), Color.White);
                    spriteBatch.Draw(TEXstarField, new Vector2(-500, starFieldPos3), Color.White);
                }
                foreach (Planet planet in myPlanetList)
                {
                    if (hyperSpace)
                        spriteBatch.Draw(TEXplanet, planet.position, null, Color.Red, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(TEXplanet, planet.position, null, planet.color, planet.rotation, planet.origin, planet.scale, SpriteEffects.None, 0f);
                }
                // Player bullets pick a texture by source, and double damage shows the 2x laser
                // for that player's shots. In hyperspace every bullet is drawn with the first
                // laser in black, whatever its source.
                foreach (Bullet bullet in myBulletList)
                {
                    if (!hyperSpace)
                    {
                        // A player's double-damage flag switches that player's bullets to the 2x
                        // laser.
                        if (player1.doubleDamage && bullet.source == "Player1")
                            spriteBatch.Draw(TEXlaser3, bullet.position, null, bullet.color, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                        else if (bullet.source == "Player1") spriteBatch.Draw(TEXlaser, bullet.position, null, bullet.color, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                        if (player2.doubleDamage && bullet.source == "Player2")
                            spriteBatch.Draw(TEXlaser3, bullet.position, null, bullet.color, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                        else if (bullet.source == "Player2") spriteBatch.Draw(TEXlaser2, bullet.position, null, bullet.color, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                    }
                    if (hyperSpace)
                    {
                        spriteBatch.Draw(TEXlaser, bullet.position, null, Color.Black, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                        spriteBatch.Draw(TEXlaser, bullet.position, null, Color.Black, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                    }
                }
                // Enemy bullets draw their current rocket frame, so the frame must stay within the
                // loaded slots 30..74.
                foreach (Bullet bullet in myEnemyBulletList)
                {
                    spriteBatch.Draw(TEXrocket[bullet.frame], bullet.position, null, bullet.color, bullet.rotation, bullet.origin, bullet.scale, SpriteEffects.None, 0f);
                }
                foreach (Particle particles in myParticlesList)
                {
                    if (!hyperSpace) spriteBatch.Draw(TEXparticle, particles.position, null, particles.color, particles.rotation, particles.origin, particles.scale, SpriteEffects.None, 0f);
                    if (hyperSpace) spriteBatch.Draw(TEXparticle, particles.position, null, Color.Black, particles.rotation, particles.origin, particles.scale, SpriteEffects.None, 0f);
                }
                foreach (PowerUp powerUp in myPowerUpList)
                {
                    spriteBatch.Draw(TEXpowerUp[powerUp.frame], powerUp.position, null, powerUp.color, powerUp.rotation, powerUp.origin, powerUp.scale, SpriteEffects.None, 0f);
                }
                foreach (PickUp pickUp in myPickUpList)
                {
                    spriteBatch.Draw(TEXpickUp[pickUp.frame], pickUp.position, null, pickUp.color, pickUp.rotation, pickUp.origin, pickUp.scale, SpriteEffects.None, 0f);
                }
                // Mines draw twice: first the body, then the armed overlay tinted by mine.armed,
                // whose red channel updateMines cycles.
                foreach (Mine mine in myMineList)
                {
                    if (hyperSpace)
                    {
                        spriteBatch.Draw(TEXmine, mine.position, null, Color.Red, mine.rotation, mine.origin, mine.scale, SpriteEffects.None, 0f);
                        spriteBatch.Draw(TEXmineArmed, mine.position, null, mine.armed, mine.rotation, mine.origin, mine.scale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        spriteBatch.Draw(TEXmine, mine.position, null, mine.color, mine.rotation, mine.origin, mine.scale, SpriteEffects.None, 0f);
                        spriteBatch.Draw(TEXmineArmed, mine.position, null, mine.armed, mine.rotation, mine.origin, mine.scale, SpriteEffects.None, 0f);
                    }
                }

                // Only living enemies are drawn. Outside hyperspace each uses its own colour; in
                // hyperspace every one is tinted red.
                if (!hyperSpace)
                {
                    foreach (Blade blade in myBladeList)
                    {
                        if (blade.isAlive) spriteBatch.Draw(TEXblade, blade.position, null, blade.color, blade.rotation, blade.origin, blade.scale, SpriteEffects.None, 0f);
                    }
                    foreach (Thor thor in myThorList)
                    {
                        if (thor.isAlive) spriteBatch.Draw(TEXthor, thor.position, null, thor.color, thor.rotation, thor.origin, thor.scale, SpriteEffects.None, 0f);
                    }
                    foreach (SilentHunter silentHunter in mySilentHunterList)
                    {
                        if (silentHunter.isAlive) spriteBatch.Draw(TEXsilentHunter, silentHunter.position, null, silentHunter.color, silentHunter.rotation, silentHunter.origin, silentHunter.scale, SpriteEffects.None, 0f);
                    }
                    foreach (WarLeaf warLeaf in myWarLeafList)
                    {
                        if (warLeaf.isAlive) spriteBatch.Draw(TEXwarLeaf, warLeaf.position, null, warLeaf.color, warLeaf.rotation, warLeaf.origin, warLeaf.scale, SpriteEffects.None, 0f);
                    }
                    foreach (Juggernaut juggernaut in myJuggernautList)
                    {
                        if (juggernaut.isAlive) spriteBatch.Draw(TEXjuggernaut, juggernaut.position, null, juggernaut.color, juggernaut.rotation, juggernaut.origin, juggernaut.scale, SpriteEffects.None, 0f);
                    }
                }
                else
                {
                    foreach (Blade blade in myBladeList)
                    {
                        if (blade.isAlive) spriteBatch.Draw(TEXblade, blade.position, null, Color.Red, blade.rotation, blade.origin, blade.scale, SpriteEffects.None, 0f);
                    }
                    foreach (Thor thor in myThorList)
                    {
                        if (thor.isAlive) spriteBatch.Draw(TEXthor, thor.position, null, Color.Red, thor.rotation, thor.origin, thor.scale, SpriteEffects.None, 0f);
                    }
                    foreach (SilentHunter silentHunter in mySilentHunterList)
                    {
                        if (silentHunter.isAlive) spriteBatch.Draw(TEXsilentHunter, silentHunter.position, null, Color.Red, silentHunter.rotation, silentHunter.origin, silentHunter.scale, SpriteEffects.None, 0f);
                    }
                    foreach (WarLeaf warLeaf in myWarLeafList)
                    {
                        if (warLeaf.isAlive) spriteBatch.Draw(TEXwarLeaf, warLeaf.position, null, Color.Red, warLeaf.rotation, warLeaf.origin, warLeaf.scale, SpriteEffects.None, 0f);
                    }
                    foreach (Juggernaut juggernaut in myJuggernautList)
                    {
                        if (juggernaut.isAlive) spriteBatch.Draw(TEXjuggernaut, juggernaut.position, null, Color.Red, juggernaut.rotation, juggernaut.origin, juggernaut.scale, SpriteEffects.None, 0f);
                    }
                }
                // Rocks and fragments are hidden in hyperspace. This matches updateRocks, which
                // also skips their contact and bullet checks then.
                foreach (Rock rock in myRockList)
                {
                    if (!hyperSpace) spriteBatch.Draw(TEXrock[rock.type], rock.position, null, rock.color, rock.rotation, rock.origin, rock.scale, SpriteEffects.None, 0f);
                }
                foreach (Rock rock in myNewRockList)
                {
                    if (!hyperSpace) spriteBatch.Draw(TEXrock[rock.type], rock.position, null, rock.color, rock.rotation, rock.origin, rock.scale, SpriteEffects.None, 0f);

                }
                // Living ships use their own colour, or red in hyperspace.
                if (!hyperSpace)
                {
                    if (player1.isAlive) spriteBatch.Draw(TEXplayerShip1, player1.position, null, player1.color, player1.rotation, player1.origin, player1.scale, SpriteEffects.None, 0f);
                    if (player2.isAlive) spriteBatch.Draw(TEXplayerShip2, player2.position, null, player2.color, player2.rotation, player2.origin, player2.scale, SpriteEffects.None, 0f);
                }
                else
                {
                    if (player1.isAlive) spriteBatch.Draw(TEXplayerShip1, player1.position, null, Color.Red, player1.rotation, player1.origin, player1.scale, SpriteEffects.None, 0f);
                    if (player2.isAlive) spriteBatch.Draw(TEXplayerShip2, player2.position, null, Color.Red, player2.rotation, player2.origin, player2.scale, SpriteEffects.None, 0f);
                }
                // Explosions draw above ships, so hit sparks show over the sprite they hit.
                foreach (Explosion explosion in myExplosionList)
                {
                    if (explosion.type == 1)
                        spriteBatch.Draw(TEXexplosion[explosion.frame], explosion.position, null, explosion.color, explosion.rotation, explosion.origin, explosion.scale, SpriteEffects.None, 0f);
                    if (explosion.type == 2)
                        spriteBatch.Draw(TEXricochet[explosion.frame], explosion.position, null, explosion.color, explosion.rotation, explosion.origin, explosion.scale, SpriteEffects.None, 0f);
                }
                // Nebulae draw over the play field, rotated by the shared heading, and are hidden
                // in hyperspace.
                foreach (Nebulae nebulae in myNebulaeList)
                {
                    if (!hyperSpace) spriteBatch.Draw(TEXnebulae, nebulae.position, null, nebulae.color, nebulaeDirection, nebulae.origin, nebulae.scale, SpriteEffects.None, 0f);
                }
                foreach (Message message in myMessageList)
                {
                    spriteBatch.Draw(TEXmessage[message.current], message.position, null, message.color, message.rotation, message.origin, message.scale, SpriteEffects.None, 0f);
                }

                // HUD: player 1's health and score at X 150, and player 2's at X 850, only while
                // player 2 is alive.
                spriteBatch.DrawString(spriteFont2, "HEALTH: " + player1.health, new Vector2(150, 15), Color.White);
                spriteBatch.DrawString(spriteFont2, "SCORE: " + player1.score, new Vector2(150, 40), Color.White);
                if (player2.isAlive)
                {
                    spriteBatch.DrawString(spriteFont2, "HEALTH: " + player2.health, new Vector2(850, 15), Color.White);
                    spriteBatch.DrawString(spriteFont2, "SCORE: " + player2.score, new Vector2(850, 40), Color.White);
                }
                // The warp hint shows while unused hyperspace frames remain and the ship is not
                // already warping.
                if (hyperSpaceTimer < hyperSpaceThreshold && !hyperSpace) spriteBatch.DrawString(spriteFont2, "Press B To Warp To HyperSpace", new Vector2(((screenWidth / 2) - 200), (screenHeight - 75)), Color.White);

                // The curtain and border are drawn after the play field, so the flash and frame
                // cover it; the clock goes on top of both.
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), curtainColor);
                spriteBatch.Draw(TEXborder, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                // Seconds under 10 get a leading zero, so 5 minutes 7 seconds shows as 5:07.
                if (secondsRemaining >= 10) spriteBatch.DrawString(timer, minutesRemaining + ":" + secondsRemaining, new Vector2((screenWidth / 2) - 40, 30), Color.White);
                if (secondsRemaining < 10) spriteBatch.DrawString(timer, minutesRemaining + ":0" + secondsRemaining, new Vector2((screenWidth / 2) - 40, 30), Color.White);
                if (GamePaused)
                {
                    // Pause darkens everything drawn so far with black at alpha 190 and adds the
                    // label.
                    spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), new Color(0, 0, 0, 190));
                    spriteBatch.DrawString(spriteFont2, "GAME PAUSED", new Vector2(screenWidth / 2 - 80, screenHeight / 2), Color.White);
                }
            }
            spriteBatch.End();
            if (bloom)
            {
                // The top 1280×768 of rTarg is shrunk into the 256×256 bloomTarg through the
                // bloomatic effect. Opaque blending makes the shader output replace the black
                // clear.
                GraphicsDevice.SetRenderTarget(bloomTarg);
                GraphicsDevice.Clear(Color.Black);
                bloomatic.Parameters["mag"].SetValue(0.01f);
                // With alphaFrame at 0, this gives cos(0) * 0.3 + 0.3 = 0.6.
                bloomatic.Parameters["alpha"].SetValue((float)(Math.Cos(alphaFrame) * 0.3f + 0.3f));
                bloomatic.Parameters["hirange"].SetValue(HiRange);
                // The sprite batch applies the effect's pass to everything it draws.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, bloomatic);

                spriteBatch.Draw(rTarg, new Rectangle(0, 0, 256, 256), new Rectangle(0, 0, screenWidth, 768), Color.White);

                spriteBatch.End();

                // Back on the back buffer, the scene in rTarg is copied at full size.
                GraphicsDevice.SetRenderTarget(null);
                spriteBatch.Begin();
                spriteBatch.Draw(rTarg, new Rectangle(0, 0, screenWidth, 768), new Rectangle(0, 0, screenWidth, 768), Color.White);
                spriteBatch.End();

                // The small bloom target is stretched to 1280×768 and blended additively on top of
                // the scene.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
                spriteBatch.Draw(bloomTarg, new Rectangle(0, 0, screenWidth, 768), Color.White);
                spriteBatch.End();
            }
            base.Draw(gameTime);
        }
        /// <summary>
        /// Appends six planets (p = 1..6) at random on-screen spots without clearing the list, so
        /// each call adds to any planets still present. Scale is 0.300..0.899, speed 0.01..0.09 px
        /// per frame, direction 0..6, and the colour is one of five picked by r = 2..6.
        /// </summary>
        public void startPlanets()
        {
            for (int p = 1; p < 7; p++)
            {
                planet = new Planet();
                planet.position.X = randomizer.Next(0, screenWidth);
                planet.position.Y = randomizer.Next(0, screenHeight);
                planet.scale = randomizer.Next(300, 900) / 1000f;
                planet.speed = randomizer.Next(1, 10) / 100f;
                planet.direction = randomizer.Next(0, 7);
                int r = randomizer.Next(2, 7);
                if (r == 2) planet.color = Color.Orange;
                if (r == 3) planet.color = Color.Red;
                if (r == 4) planet.color = Color.Yellow;
                if (r == 5) planet.color = Color.Green;
                if (r == 6) planet.color = Color.Blue;
                myPlanetList.Add(planet);
            }
        }
        /// <summary>
        /// Menu-screen drift: each planet steps speed px per frame along its direction code and
        /// wraps across a 400 px margin. A planet leaving the right edge past X 1680 reappears at X
        /// -400.
        /// </summary>
        public void updateStartPlanets()
        {
            foreach (Planet planet in myPlanetList)
            {
                //0 = right; 1 = left; 2 = down; 3 = up; 4 = diag right down; 5 = diag left up; 6 = diag left down; 7 = diag up right
                if (planet.direction == 0)
                {
                    planet.position.X += planet.speed;
                }
                if (planet.direction == 1)
                {
                    planet.position.X -= planet.speed;
                }
                if (planet.direction == 2)
                {
                    planet.position.Y += planet.speed;
                }
                if (planet.direction == 3)
                {
                    planet.position.Y -= planet.speed;
                }
                if (planet.direction == 4)
                {
                    planet.position.X += planet.speed;
                    planet.position.Y += planet.speed;
                }
                if (planet.direction == 5)
                {
                    planet.position.X -= planet.speed;
                    planet.position.Y -= planet.speed;
                }
                if (planet.direction == 6)
                {
                    planet.position.Y += planet.speed;
                    planet.position.X -= planet.speed;
                }
                if (planet.direction == 7)
                {
                    planet.position.Y -= planet.speed;
                    planet.position.X += planet.speed;
                }
                if (planet.position.X > screenWidth + 400) planet.position.X = -400;
                if (planet.position.X < -400) planet.position.X = screenWidth + 400;
                if (planet.position.Y > screenHeight + 400) planet.position.Y = -400;
                if (planet.position.Y < -400) planet.position.Y = screenHeight + 400;
            }
        }
        /// <summary>
        /// Each blade targets player 1 or 2 at random, and player 2 is chosen only while alive. The
        /// blade starts just beyond a random screen edge.
        /// </summary>
        public void newBlade(int bladeCount) //newBlade
        {
            // The loop runs from 1 to the count, so a count of n spawns n blades.
            for (int b = 1; b <= bladeCount; b++)
            {
                blade = new Blade();
                int bladeTarget = randomizer.Next(1, 3);
                if (bladeTarget == 1) blade.target = 1;
                if (bladeTarget == 2 && player2.isAlive) blade.target = 2;
                else bladeTarget = 1;
                // Side 0 is below the screen, 1 above, 2 left and 3 right, each 50..149 px beyond
                // that edge at a random position along it.
                int spawnSide = randomizer.Next(0, 4);
                if (spawnSide == 0)
                {
                    blade.position.X = randomizer.Next(0, screenWidth);
                    blade.position.Y = randomizer.Next(screenHeight + 50, screenHeight + 150);
                }
                if (spawnSide == 1)
                {
                    blade.position.X = randomizer.Next(0, screenWidth);
                    blade.position.Y = randomizer.Next(-150, -50);
                }
                if (spawnSide == 2)
                {
                    blade.position.X = randomizer.Next(-150, -50);
                    blade.position.Y = randomizer.Next(0, screenHeight);
                }
                if (spawnSide == 3)
                {
                    blade.position.X = randomizer.Next(screenWidth + 50, screenWidth + 150);
                    blade.position.Y = randomizer.Next(0, screenHeight);
                }
                myBladeList.Add(blade);
            }
        }
        /// <summary>
        /// Each frame, every blade moves along its current heading, re-aims and reacts to
        /// neighbours in a pairwise pass, and checks contact with both players and every player
        /// bullet. A blade whose health reaches 0 is removed.
        /// </summary>
        public void updateBlade() //blades
        {
            foreach (Blade blade in myBladeList)
            {
                // A target that has died falls back to the other player.
                if (blade.target == 1 && !player1.isAlive) blade.target = 2;
                if (blade.target == 2 && !player2.isAlive) blade.target = 1;
                // Motion is divided by hyperSpaceModifier, halving blade speed in hyperspace. The
                // heading used here is last frame's, since the aim below is set afterwards.
                blade.position.X = blade.position.X + ((float)(Math.Cos(blade.rotation) * blade.speed) / hyperSpaceModifier);
                blade.position.Y = blade.position.Y + ((float)(Math.Sin(blade.rotation) * blade.speed) / hyperSpaceModifier);
                // Inner pass over all blades, this one included. Another blade within 550 px turns
                // both by 0.1 rad in opposite senses and sets this blade's speed to 4. On meeting
                // itself, the blade re-aims at its target with speed 2. The last write wins, so
                // nudges from blades listed before it are replaced by the re-aim and only later
                // ones survive.
                foreach (Blade bladeCollision in myBladeList)
                {
                    if (blade != bladeCollision)
                    {
                        if (Vector2.Distance(blade.position, bladeCollision.position) < 550f)
                        {
                            blade.rotation += 0.1f;
                            bladeCollision.rotation -= 0.1f;
                            blade.speed = 4;
                        }
                    }
                    else
                    {
                        Vector2 distance = player1.position - blade.position;
                        if (player2.isAlive && blade.target == 2) distance = player2.position - blade.position;
                        // With both players dead the heading is kept, so blades fly on in a
                        // straight line.
                        if (player1.isAlive || player2.isAlive) blade.rotation = (float)Math.Atan2(distance.Y, distance.X);
                        blade.speed = 2;

                    }
                }
                // Contact uses a ±25 px box around the player. Ramming costs the player
                // collisionDamage and sets the blade's health to 0, so the check below destroys it
                // in the same call.
                if (blade.position.X > player1.position.X - 25 && blade.position.X < player1.position.X + 25)
                {
                    if (blade.position.Y > player1.position.Y - 25 && blade.position.Y < player1.position.Y + 25)
                    {
                        if (player1.isAlive)
                        {
                            player1.health -= blade.collisionDamage;
                            blade.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player1.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                if (blade.position.X > player2.position.X - 25 && blade.position.X < player2.position.X + 25)
                {
                    if (blade.position.Y > player2.position.Y - 25 && blade.position.Y < player2.position.Y + 25)
                    {
                        if (player2.isAlive)
                        {
                            player2.health -= blade.collisionDamage;
                            blade.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player2.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                // Bullet hits use a ±35 px box and score 1 per hit for the shooter. Damage is
                // bullet.damage times that player's multiplier. Because removal is deferred, a
                // bullet overlapping several enemies this frame hits them all.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > blade.position.X - 35 && bullet.position.X < blade.position.X + 35)
                    {
                        if (bullet.position.Y > blade.position.Y - 35 && bullet.position.Y < blade.position.Y + 35)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.4f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 10);
                            int explodeY = randomizer.Next(0, 10);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            // The spark lands 0..9 px from the bullet on each axis, with a random
                            // sign per axis.
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            if (bullet.source == "Player1")
                            {
                                vibration.player1L = 50;
                                vibration.player1D = 5;
                                player1.score += 1;
                                blade.health -= (bullet.damage * player1.doubleDamageMultiplier);
                            }
                            if (bullet.source == "Player2")
                            {
                                vibration.player2L = 50;
                                vibration.player2D = 5;
                                player2.score += 1;
                                blade.health -= (bullet.damage * player2.doubleDamageMultiplier);
                            }
                            myBulletDeleteList.Add(bullet);
                        }
                    }
                }
                //destruction
                if (blade.health <= 0 && blade.isAlive)
                {
                    // The isAlive test makes the kill effects happen once: rumble, sound and
                    // explosion. Player 2's pad rumbles only while player 2 is alive.
                    blade.isAlive = false;
                    vibration.player1L = 100;
                    vibration.player1R = 100;
                    vibration.player1D = 50;
                    if (player2.isAlive)
                    {
                        vibration.player2L = 100;
                        vibration.player2R = 100;
                        vibration.player2D = 50;
                    }
                    if (!hyperSpace) FXexplode.Play();
                    if (hyperSpace) FXexplode.Play(1f, -1f, 0f);

                    explosion = new Explosion();
                    explosion.position = blade.position;
                    myBladeDeleteList.Add(blade);
                    myExplosionList.Add(explosion);
                }
            }
            // Queued blades are removed only after the walk over myBladeList has ended.
            foreach (Blade blade in myBladeDeleteList)
            {
                myBladeList.Remove(blade);
            }
            myBladeDeleteList.Clear();
        }
        /// <summary>
        /// Spawns Thors 150..249 px above the top edge at a random X. Each targets player 1 or 2 at
        /// random even when player 2 is out; updateThor corrects that each frame.
        /// </summary>
        public void newThor(int thorCount)
        {
            // As with blades, a count of n spawns n.
            for (int b = 1; b <= thorCount; b++)
            {
                thor = new Thor();
                int thorTarget = randomizer.Next(1, 3);
                if (thorTarget == 1) thor.target = 1;
                if (thorTarget == 2) thor.target = 2;
                thor.position.X = randomizer.Next(0, screenWidth);
                thor.position.Y = randomizer.Next(-250, -150);

                myThorList.Add(thor);
            }
        }
        /// <summary>
        /// Thors close in on their target until 400 px away, then hold there, keep aiming and fire
        /// missiles. Only living Thors act, and one is queued for removal when its health reaches
        /// 0.
        /// </summary>
        public void updateThor()
        {
            foreach (Thor thor in myThorList)
            {
                // Retargets to whichever player is still alive.
                if (!player1.isAlive && player2.isAlive) thor.target = 2;
                if (!player2.isAlive && player1.isAlive) thor.target = 1;
                if (thor.isAlive)
                {
                    // timer counts down every frame. A missile fires when it is 0 or below and the
                    // target is in range, then the timer resets to 150, so a Thor in range fires
                    // every 150 frames.
                    thor.timer--;
                    if (!player2.isAlive) thor.target = 1;
                    if (thor.target == 1)
                    {
                        // Beyond 400 px, speed climbs by 0.01 per frame up to about 3, and the
                        // Thor moves along its last heading before re-aiming. Within 400 px it
                        // does not move: it loses 0.01 speed per frame and keeps aiming, so it
                        // speeds up again from a lower value when the target pulls away.
                        if (Vector2.Distance(thor.position, player1.position) > 400)
                        {
                            if (thor.speed < 3) thor.speed += 0.01f;
                            thor.position.X = thor.position.X + ((float)(Math.Cos(thor.rotation) * thor.speed) / hyperSpaceModifier);
                            thor.position.Y = thor.position.Y + ((float)(Math.Sin(thor.rotation) * thor.speed) / hyperSpaceModifier);
                            Vector2 distance = player1.position - thor.position;
                            thor.rotation = (float)Math.Atan2(distance.Y, distance.X);
                        }
                        else if (Vector2.Distance(thor.position, player1.position) <= 400)
                        {
                            if (thor.speed > 0) thor.speed -= 0.01f;
                            Vector2 distance = player1.position - thor.position;
                            thor.rotation = (float)Math.Atan2(distance.Y, distance.X);
                            if (thor.timer <= 0 && player1.isAlive)
                            {
                                thor.timer = 150;
                                bullet = new Bullet();
                                if (!hyperSpace) FXmissileLaunch.Play();
                                if (hyperSpace) FXmissileLaunch.Play(1f, -1f, 0f);
                                // Missiles travel 5 px per frame at half scale. Source "Thor"
                                // makes updateEnemyBullets animate them through rocket frames
                                // 30..74.
                                bullet.speed = 5;
                                bullet.scale = 0.5f;
                                bullet.position = thor.position;
                                bullet.rotation = thor.rotation;
                                bullet.source = "Thor";
                                bullet.frame = 30;
                                myEnemyBulletList.Add(bullet);
                            }
                        }
                        // Each other Thor within 400 px pushes this one down 0.2 px per frame (0.1
                        // in hyperspace) and halves its speed again, so two crowding neighbours
                        // leave a quarter.
                        foreach (Thor collisionCheck in myThorList)
                        {
                            if (thor != collisionCheck)
                            {
                                if (Vector2.Distance(thor.position, collisionCheck.position) < 400)
                                {
                                    thor.position.Y += 0.2f / hyperSpaceModifier;
                                    thor.speed = thor.speed / 2;
                                }
                            }
                        }
                    }
                    // The same approach, fire and crowding logic, aimed at player 2.
                    if (thor.target == 2)
                    {
                        if (Vector2.Distance(thor.position, player2.position) > 400)
                        {
                            if (thor.speed < 3) thor.speed += 0.01f;
                            thor.position.X = thor.position.X + ((float)(Math.Cos(thor.rotation) * thor.speed) / hyperSpaceModifier);
                            thor.position.Y = thor.position.Y + ((float)(Math.Sin(thor.rotation) * thor.speed) / hyperSpaceModifier);
                            Vector2 distance = player2.position - thor.position;
                            thor.rotation = (float)Math.Atan2(distance.Y, distance.X);
                        }
                        else if (Vector2.Distance(thor.position, player2.position) <= 400)
                        {
                            if (thor.speed > 0) thor.speed -= 0.01f;
                            Vector2 distance = player2.position - thor.position;
                            thor.rotation = (float)Math.Atan2(distance.Y, distance.X);
                            if (thor.timer <= 0 && player2.isAlive)
                            {
                                thor.timer = 150;
                                bullet = new Bullet();
                                bullet.speed = 5;
                                bullet.scale = 0.5f;
                                bullet.position = thor.position;
                                bullet.rotation = thor.rotation;
                                bullet.source = "Thor";
                                bullet.frame = 30;
                                if (!hyperSpace) FXmissileLaunch.Play();
                                if (hyperSpace) FXmissileLaunch.Play(1f, -1f, 0f);
                                myEnemyBulletList.Add(bullet);
                            }
                        }
                        foreach (Thor collisionCheck in myThorList)
                        {
                            if (thor != collisionCheck)
                            {
                                if (Vector2.Distance(thor.position, collisionCheck.position) < 400)
                                {
                                    thor.position.Y += (0.2f / hyperSpaceModifier);
                                    thor.speed = thor.speed / 2;
                                }
                            }
                        }
                    }
                    // Ramming uses a ±35 px box: the player loses collisionDamage and the Thor's
                    // health drops to 0.
                    if (thor.position.X > player1.position.X - 35 && thor.position.X < player1.position.X + 35)
                    {
                        if (thor.position.Y > player1.position.Y - 35 && thor.position.Y < player1.position.Y + 35)
                        {
                            if (player1.isAlive)
                            {
                                player1.health -= thor.collisionDamage;
                                thor.health = 0;
                                explosion = new Explosion();
                                explosion.type = 2;
                                explosion.frame = 3;
                                if (!hyperSpace) FXexplode.Play();
                                if (hyperSpace) FXexplode.Play(1f, -1f, 0f); explosion.position = player1.position;
                                myExplosionList.Add(explosion);
                            }
                        }
                    }
                    if (thor.position.X > player2.position.X - 35 && thor.position.X < player2.position.X + 35)
                    {
                        if (thor.position.Y > player2.position.Y - 35 && thor.position.Y < player2.position.Y + 35)
                        {
                            if (player2.isAlive)
                            {
                                player2.health -= thor.collisionDamage;
                                thor.health = 0;
                                explosion = new Explosion();
                                explosion.type = 2;
                                explosion.frame = 3;
                                if (!hyperSpace) FXexplode.Play();
                                if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                                explosion.position = player2.position;
                                myExplosionList.Add(explosion);
                            }
                        }
                    }
                    // Bullets hit within ±45 px and score 2 per hit; sparks scatter up to 29 px on
                    // each axis.
                    foreach (Bullet bullet in myBulletList)
                    {
                        if (bullet.position.X > thor.position.X - 45 && bullet.position.X < thor.position.X + 45)
                        {
                            if (bullet.position.Y > thor.position.Y - 45 && bullet.position.Y < thor.position.Y + 45)
                            {
                                explosion = new Explosion();
                                explosion.type = 2;
                                explosion.frame = 3;
                                explosion.scale = 0.3f;
                                //offsets for multiple explosions
                                int explodeX = randomizer.Next(0, 30);
                                int explodeY = randomizer.Next(0, 30);
                                int explosionC1 = randomizer.Next(0, 2);
                                int explosionC2 = randomizer.Next(0, 2);
                                if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                                if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                                if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                                if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                                myExplosionList.Add(explosion);
                                if (bullet.source == "Player1")
                                {
                                    vibration.player1L = 50;
                                    vibration.player1D = 5;
                                    player1.score += 2;
                                    thor.health -= bullet.damage * player1.doubleDamageMultiplier;
                                }
                                if (bullet.source == "Player2")
                                {
                                    vibration.player2L = 50;
                                    vibration.player2D = 5;
                                    player2.score += 2;
                                    thor.health -= bullet.damage * player2.doubleDamageMultiplier;
                                }
                                myBulletDeleteList.Add(bullet);
                            }
                        }
                    }
                    // The kill sets a softer, longer rumble than a blade kill: 20% left and 50%
                    // right for 100 frames.
                    if (thor.health <= 0 && thor.isAlive)
                    {
                        thor.isAlive = false;
                        vibration.player1L = 20;
                        vibration.player1R = 50;
                        vibration.player1D = 100;
                        if (player2.isAlive)
                        {
                            vibration.player2L = 20;
                            vibration.player2R = 50;
                            vibration.player2D = 100;
                        }
                        if (!hyperSpace) FXexplode.Play();
                        if (hyperSpace) FXexplode.Play(1f, -1f, 0f);

                        explosion = new Explosion();
                        explosion.position = thor.position;
                        myThorDeleteList.Add(thor);
                        myExplosionList.Add(explosion);
                    }
                }
            }
            foreach (Thor thor in myThorDeleteList)
            {
                myThorList.Remove(thor);
            }
            myThorDeleteList.Clear();
        }
        /// <summary>
        /// Spawns each hunter just beyond a random screen edge with a heading that points roughly
        /// into the screen.
        /// </summary>
        public void newSilentHunter(int silentHunterCount)
        {
            // A count of n spawns n hunters.
            for (int b = 1; b <= silentHunterCount; b++)
            {
                silentHunter = new SilentHunter();
                int silentHunterTarget = randomizer.Next(1, 3);
                if (silentHunterTarget == 1) silentHunter.target = 1;
                if (silentHunterTarget == 2 && player2.isAlive) silentHunter.target = 2;
                else silentHunterTarget = 1;
                // From below, the heading is 4.0..4.9 rad (straight up is about 4.71); from above,
                // 1.0..1.9 (down is about 1.57). From the left it is 5.5..6.6 (right is 0, or
                // about 6.28), and from the right 2.5..3.4 (left is about 3.14).
                int spawnSide = randomizer.Next(0, 4);
                if (spawnSide == 0)
                {
                    silentHunter.position.X = randomizer.Next(0, screenWidth);
                    silentHunter.position.Y = randomizer.Next(screenHeight + 50, screenHeight + 150);
                    silentHunter.rotation = randomizer.Next(40, 50) / 10f;
                }
                if (spawnSide == 1)
                {
                    silentHunter.position.X = randomizer.Next(0, screenWidth);
                    silentHunter.position.Y = randomizer.Next(-150, -50);
                    silentHunter.rotation = randomizer.Next(10, 20) / 10f;
                }
                if (spawnSide == 2)
                {
                    silentHunter.position.X = randomizer.Next(-150, -50);
                    silentHunter.position.Y = randomizer.Next(0, screenHeight);
                    silentHunter.rotation = randomizer.Next(55, 67) / 10f;
                }
                if (spawnSide == 3)
                {
                    silentHunter.position.X = randomizer.Next(screenWidth + 50, screenWidth + 150);
                    silentHunter.position.Y = randomizer.Next(0, screenHeight);
                    silentHunter.rotation = randomizer.Next(25, 35) / 10f;
                }
                mySilentHunterList.Add(silentHunter);
            }
        }
        /// <summary>
        /// Silent hunters fly straight, drop mines on a timer and expire after a fixed number of
        /// frames. Contact with a player or enough bullet damage destroys them.
        /// </summary>
        public void updateSilentHunter()
        {
            foreach (SilentHunter silentHunter in mySilentHunterList)
            {
                silentHunter.position.X = silentHunter.position.X + ((float)(Math.Cos(silentHunter.rotation) * silentHunter.speed) / hyperSpaceModifier);
                silentHunter.position.Y = silentHunter.position.Y + ((float)(Math.Sin(silentHunter.rotation) * silentHunter.speed) / hyperSpaceModifier);
                // Lifetime is 400 frames, or 800 in hyperspace, where they move half as fast, so
                // the path covered is the same either way. A hunter can be queued here and again
                // on death; the second Remove does nothing.
                silentHunter.distance++;
                if (silentHunter.distance > 400 * hyperSpaceModifier) mySilentHunterDeleteList.Add(silentHunter);
                // Every mineThreshold frames, a mine is left at the hunter's position with the
                // reload sound at half volume. The mine then falls like the others in updateMines.
                silentHunter.mineTimer++;
                if (silentHunter.mineTimer >= silentHunter.mineThreshold)
                {
                    silentHunter.mineTimer = 0;
                    mine = new Mine();
                    FXreload.Play(0.5f, 0f, 0f);
                    mine.position = silentHunter.position;
                    myMineList.Add(mine);
                }
                // Ramming uses a ±35 px box and destroys the hunter while costing the player
                // collisionDamage.
                if (silentHunter.position.X > player1.position.X - 35 && silentHunter.position.X < player1.position.X + 35)
                {
                    if (silentHunter.position.Y > player1.position.Y - 35 && silentHunter.position.Y < player1.position.Y + 35)
                    {
                        if (player1.isAlive)
                        {
                            player1.health -= silentHunter.collisionDamage;
                            silentHunter.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player1.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                if (silentHunter.position.X > player2.position.X - 35 && silentHunter.position.X < player2.position.X + 35)
                {
                    if (silentHunter.position.Y > player2.position.Y - 35 && silentHunter.position.Y < player2.position.Y + 35)
                    {
                        if (player2.isAlive)
                        {
                            player2.health -= silentHunter.collisionDamage;
                            silentHunter.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player2.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                // Bullets hit within ±45 px and score 2 per hit.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > silentHunter.position.X - 45 && bullet.position.X < silentHunter.position.X + 45)
                    {
                        if (bullet.position.Y > silentHunter.position.Y - 45 && bullet.position.Y < silentHunter.position.Y + 45)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.3f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            if (bullet.source == "Player1")
                            {
                                vibration.player1L = 50;
                                vibration.player1D = 5;
                                player1.score += 2;
                                silentHunter.health -= bullet.damage * player1.doubleDamageMultiplier;
                            }
                            if (bullet.source == "Player2")
                            {
                                vibration.player2L = 50;
                                vibration.player2D = 5;
                                player2.score += 2;
                                silentHunter.health -= bullet.damage * player2.doubleDamageMultiplier;
                            }
                            myBulletDeleteList.Add(bullet);
                        }
                    }
                }
                if (silentHunter.health <= 0 && silentHunter.isAlive)
                {
                    silentHunter.isAlive = false;
                    vibration.player1L = 20;
                    vibration.player1R = 50;
                    vibration.player1D = 100;
                    if (player2.isAlive)
                    {
                        vibration.player2L = 20;
                        vibration.player2R = 50;
                        vibration.player2D = 100;
                    }
                    if (!hyperSpace) FXexplode.Play();
                    if (hyperSpace) FXexplode.Play(1f, -1f, 0f);

                    explosion = new Explosion();
                    explosion.position = silentHunter.position;
                    mySilentHunterDeleteList.Add(silentHunter);
                    myExplosionList.Add(explosion);
                }
            }
            foreach (SilentHunter silentHunter in mySilentHunterDeleteList)
            {
                mySilentHunterList.Remove(silentHunter);
            }
            mySilentHunterDeleteList.Clear();
        }
        /// <summary>
        /// Spawns war leaves 200..499 px above the top and at least 100 px in from each side, each
        /// with its own fire interval of 150..349 frames. The random rotation set here is replaced
        /// by 0 on the first update.
        /// </summary>
        public void newWarLeaf(int warLeafCount)
        {
            // A count of n spawns n war leaves.
            for (int b = 1; b <= warLeafCount; b++)
            {
                warLeaf = new WarLeaf();
                warLeaf.position.X = randomizer.Next(100, screenWidth - 100);
                warLeaf.position.Y = randomizer.Next(-500, -200);
                warLeaf.rotation = randomizer.Next(0, 100);
                warLeaf.fireThreshold = randomizer.Next(150, 350);
                myWarLeafList.Add(warLeaf);
            }
        }
        public void updateWarLeaf()
        {
            foreach (WarLeaf warLeaf in myWarLeafList)
            {
                // Rotation is forced to 0 each frame, so war leaves always draw upright.
                warLeaf.rotation = 0;
                // A war leaf falls 1 px per frame and sways 2 px sideways, both halved in
                // hyperspace. Direction flips every 101 frames, once moveDistance passes 100, and
                // any movement value other than Left flips to Left.
                warLeaf.position.Y += 1f / hyperSpaceModifier;
                if (warLeaf.movement == "Left") warLeaf.position.X -= 2f / hyperSpaceModifier;
                if (warLeaf.movement == "Right") warLeaf.position.X += 2f / hyperSpaceModifier;
                warLeaf.moveDistance++;
                if (warLeaf.moveDistance > 100)
                {
                    warLeaf.moveDistance = 0;
                    if (warLeaf.movement == "Left") warLeaf.movement = "Right";
                    else warLeaf.movement = "Left";
                }
                // Removed once 150 px below the screen.
                if (warLeaf.position.Y > screenHeight + 150) myWarLeafDeleteList.Add(warLeaf);
                warLeaf.fireTimer++;
                // Fires when fireTimer exceeds fireThreshold, doubled in hyperspace. It fires nine
                // shots at once, each with its own cannon sound. Headings use integer division,
                // Next(0, 1000) / 100, so only whole radians 0..9 occur; a draw of 537 gives 5.
                if (warLeaf.fireTimer > warLeaf.fireThreshold * hyperSpaceModifier)
                {
                    warLeaf.fireTimer = 0;
                    for (int t = 1; t < 10; t++)
                    {

                        if (!hyperSpace) FXcannon.Play();
                        if (hyperSpace) FXcannon.Play(1f, -1f, 0f);
                        bullet = new Bullet();
                        bullet.position = warLeaf.position;
                        bullet.rotation = randomizer.Next(0, 1000) / 100;
                        bullet.source = "Thor";
                        bullet.speed = 6f;
                        bullet.scale = 0.5f;
                        bullet.color = Color.DarkCyan;
                        bullet.frame = 30;
                        myEnemyBulletList.Add(bullet);
                    }
                }
                // Ramming uses a ±35 px box and destroys the war leaf while costing the player
                // collisionDamage.
                if (warLeaf.position.X > player1.position.X - 35 && warLeaf.position.X < player1.position.X + 35)
                {
                    if (warLeaf.position.Y > player1.position.Y - 35 && warLeaf.position.Y < player1.position.Y + 35)
                    {
                        if (player1.isAlive)
                        {
                            player1.health -= warLeaf.collisionDamage;
                            warLeaf.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player1.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                if (warLeaf.position.X > player2.position.X - 35 && warLeaf.position.X < player2.position.X + 35)
                {
                    if (warLeaf.position.Y > player2.position.Y - 35 && warLeaf.position.Y < player2.position.Y + 35)
                    {
                        if (player2.isAlive)
                        {
                            player2.health -= warLeaf.collisionDamage;
                            warLeaf.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            explosion.position = player2.position;
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                // Bullets hit within ±45 px and score 3 per hit, the most of any regular enemy.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > warLeaf.position.X - 45 && bullet.position.X < warLeaf.position.X + 45)
                    {
                        if (bullet.position.Y > warLeaf.position.Y - 45 && bullet.position.Y < warLeaf.position.Y + 45)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.3f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            if (bullet.source == "Player1")
                            {
                                vibration.player1L = 50;
                                vibration.player1D = 5;
                                player1.score += 3;
                                warLeaf.health -= bullet.damage * player1.doubleDamageMultiplier;
                            }
                            if (bullet.source == "Player2")
                            {
                                vibration.player2L = 50;
                                vibration.player2D = 5;
                                player2.score += 3;
                                warLeaf.health -= bullet.damage * player2.doubleDamageMultiplier;
                            }
                            myBulletDeleteList.Add(bullet);
                        }
                    }
                }
                if (warLeaf.health <= 0 && warLeaf.isAlive)
                {
                    warLeaf.isAlive = false;
                    vibration.player1L = 10;
                    vibration.player1R = 50;
                    vibration.player1D = 100;
                    if (player2.isAlive)
                    {
                        vibration.player2L = 10;
                        vibration.player2R = 50;
                        vibration.player2D = 100;
                    }
                    if (!hyperSpace) FXexplode.Play();
                    if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                    explosion = new Explosion();
                    explosion.position = warLeaf.position;
                    myWarLeafDeleteList.Add(warLeaf);
                    myExplosionList.Add(explosion);
                }
            }
            foreach (WarLeaf warLeaf in myWarLeafDeleteList)
            {
                myWarLeafList.Remove(warLeaf);
            }
            myWarLeafDeleteList.Clear();
        }
        /// <summary>
        /// Adds one juggernaut at screen centre, 300 px above the top, at 0.7 scale; the loop body
        /// runs once, for t = 1 only. The argument becomes difficulty, the exclusive upper bound of
        /// the per-frame action roll.
        /// </summary>
        public void newJuggernaut(int difficulty)
        {
            for (int t = 1; t < 2; t++)
            {
                juggernaut = new Juggernaut();
                juggernaut.position.X = screenWidth / 2;
                juggernaut.position.Y = -300;
                juggernaut.rotation = 0;
                juggernaut.scale = 0.7f;
                juggernaut.difficulty = difficulty;
                myJuggernautList.Add(juggernaut);
            }
        }
        /// <summary>
        /// The juggernaut bounces vertically and switches attack pattern on random rolls. Contact
        /// with a player damages the player but never the juggernaut, and only bullets can destroy
        /// it.
        /// </summary>
        public void updateJuggernaut()
        {
            foreach (Juggernaut juggernaut in myJuggernautList)
            {
                // Below Y 500 it turns upward, and going up past Y 100 it turns down. Once inside
                // that band it sweeps between 100 and 500 at 2 px per frame, unaffected by
                // hyperspace.
                if (juggernaut.position.Y > 500) juggernaut.movement = "Up";
                if (juggernaut.movement == "Up" && juggernaut.position.Y < 100) juggernaut.movement = "Down";
                if (juggernaut.movement == "Down") juggernaut.position.Y += 2;
                if (juggernaut.movement == "Up") juggernaut.position.Y -= 2;
                // Each frame rolls 0..difficulty-1. Under 5 selects spray (action 1), exactly 100
                // the spiral (action 2), and over 150 stops firing (action 3); any other value
                // keeps the current action. With difficulty 200, spray comes 5 times in 200,
                // spiral once and stop 49 times. A difficulty of 0 or 1 makes every roll 0, so it
                // always sprays.
                int action = randomizer.Next(0, juggernaut.difficulty);
                if (action < 5)
                {
                    juggernaut.action = 1;
                    if (!hyperSpace) FXmissileLaunch.Play();
                    if (hyperSpace) FXmissileLaunch.Play(1f, -1f, 0f);
                }
                if (action == 100)
                {
                    juggernaut.action = 2;
                    if (!hyperSpace) FXneutronCannon.Play();
                    if (hyperSpace) FXneutronCannon.Play(1f, -1f, 0f);
                }
                if (action > 150) juggernaut.action = 3;
                // The chosen action persists, so the juggernaut fires one bullet every frame until
                // a later roll changes it. The sound plays only when a roll picks the action.
                // Spray shots take a whole-radian heading 0..9 at 5 px per frame.
                if (juggernaut.action == 1)
                {
                    bullet = new Bullet();
                    bullet.frame = 30;
                    bullet.position = juggernaut.position;
                    bullet.rotation = (randomizer.Next(0, 1000) / 100);
                    bullet.scale = 0.5f;
                    bullet.speed = 5f;
                    bullet.color = Color.Lavender;
                    myEnemyBulletList.Add(bullet);
                }
                // Spiral: each shot takes bulletRotation, which then advances 0.3 rad, so
                // successive shots sweep around at 4 px per frame.
                if (juggernaut.action == 2)
                {
                    bullet = new Bullet();
                    bullet.frame = 30;
                    bullet.position = juggernaut.position;
                    bullet.rotation = juggernaut.bulletRotation;
                    juggernaut.bulletRotation += 0.3f;
                    bullet.speed = 4f;
                    bullet.scale = 0.5f;
                    bullet.color = Color.DeepSkyBlue;
                    myEnemyBulletList.Add(bullet);
                }
                // Contact within ±65 px costs the player collisionDamage on every frame of
                // overlap, with an explosion and sound each time.
                if (juggernaut.position.X > player1.position.X - 65 && juggernaut.position.X < player1.position.X + 65)
                {
                    if (juggernaut.position.Y > player1.position.Y - 65 && juggernaut.position.Y < player1.position.Y + 65)
                    {
                        if (player1.isAlive)
                        {
                            player1.health -= juggernaut.collisionDamage;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player1.position;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);

                            myExplosionList.Add(explosion);
                        }
                    }
                }
                if (juggernaut.position.X > player2.position.X - 65 && juggernaut.position.X < player2.position.X + 65)
                {
                    if (juggernaut.position.Y > player2.position.Y - 65 && juggernaut.position.Y < player2.position.Y + 65)
                    {
                        if (player2.isAlive)
                        {
                            player2.health -= juggernaut.collisionDamage;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player2.position;
                            if (!hyperSpace) FXexplode.Play();
                            if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > juggernaut.position.X - 65 && bullet.position.X < juggernaut.position.X + 65)
                    {
                        if (bullet.position.Y > juggernaut.position.Y - 65 && bullet.position.Y < juggernaut.position.Y + 65)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.5f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            // A hit's score goes only to a living shooter, but the damage applies
                            // either way.
                            if (bullet.source == "Player1")
                            {
                                if (player1.isAlive)
                                {
                                    vibration.player1L = 50;
                                    vibration.player1D = 5;
                                    player1.score += juggernaut.hitScore;
                                }
                                juggernaut.health -= bullet.damage * player1.doubleDamageMultiplier;
                            }
                            if (bullet.source == "Player2")
                            {
                                if (player2.isAlive)
                                {
                                    vibration.player2L = 50;
                                    vibration.player2D = 5;
                                    player2.score += juggernaut.hitScore;
                                }
                                juggernaut.health -= bullet.damage * player2.doubleDamageMultiplier;
                            }
                            myBulletDeleteList.Add(bullet);
                        }
                    }
                }
                // The kill leaves a scale-4 explosion and rumbles both motors fully for 100 frames
                // on each living player's pad.
                if (juggernaut.health <= 0 && juggernaut.isAlive)
                {
                    juggernaut.isAlive = false;
                    if (player1.isAlive)
                    {
                        vibration.player1L = 100;
                        vibration.player1R = 100;
                        vibration.player1D = 100;
                    }
                    if (player2.isAlive)
                    {
                        vibration.player2D = 100;
                        vibration.player2L = 100;
                        vibration.player2R = 100;
                    }
                    if (!hyperSpace) FXexplode.Play();
                    if (hyperSpace) FXexplode.Play(1f, -1f, 0f);
                    explosion = new Explosion();
                    explosion.scale = 4f;
                    explosion.position = juggernaut.position;
                    myJuggernautDeleteList.Add(juggernaut);
                    myExplosionList.Add(explosion);
                }
            }
            foreach (Juggernaut juggernaut in myJuggernautDeleteList)
            {
                myJuggernautList.Remove(juggernaut);
            }
            myJuggernautDeleteList.Clear();
        }
        /// <summary>
        /// Scrolls the three star-field copies down 2 px per frame. After 1000 frames the middle
        /// one reaches 2000, with the copies at 0, 2000 and 4000. They all snap back to -2000, 0
        /// and 2000, so the copy at 0 is replaced by an identical one and nothing visibly jumps.
        /// The step must divide 2000 evenly or the equality test never fires.
        /// </summary>
        public void updateBackground()
        {
            starFieldPos1 += 2;
            starFieldPos2 += 2;
            starFieldPos3 += 2;
            if (starFieldPos2 == 2000)
            {
                starFieldPos1 = -2000;
                starFieldPos2 = 0;
                starFieldPos3 = 2000;
            }
        }
        /// <summary>
        /// During play a planet appears with a 1 in 500 chance per frame. It starts 500 px above
        /// the top at scale 0.1..0.9 with one of five colours.
        /// </summary>
        public void newPlanets()
        {
            int chance = randomizer.Next(0, 500);
            if (chance == 10)
            {
                planet = new Planet();
                planet.position.X = randomizer.Next(0, screenWidth);
                planet.position.Y = -500;
                float sizer = randomizer.Next(1, 10);
                planet.scale = (sizer / 10);
                int colorRand = randomizer.Next(0, 5);
                if (colorRand == 0) planet.color = Color.Orange;
                if (colorRand == 1) planet.color = Color.Red;
                if (colorRand == 2) planet.color = Color.Blue;
                if (colorRand == 3) planet.color = Color.Yellow;
                if (colorRand == 4) planet.color = Color.Green;
                myPlanetList.Add(planet);
            }
        }
        /// <summary>
        /// Planets fall 4 px per frame and are removed once more than 400 px below the screen. A
        /// new one from -500 takes about (1120 + 500) / 4 = 405 frames to leave.
        /// </summary>
        public void updatePlanets()
        {
            foreach (Planet planet in myPlanetList)
            {
                planet.position.Y += 4;
                if (planet.position.Y > screenHeight + 400) myPlanetDeleteList.Add(planet);
            }
            foreach (Planet planet in myPlanetDeleteList)
            {
                myPlanetList.Remove(planet);
            }
            myPlanetDeleteList.Clear();
        }
        /// <summary>
        /// Spawns, fades and drifts the background clouds, with nebulaesPresent capping the count
        /// at 10.
        /// </summary>
        public void updateNebulae()
        {
            // Next(1, 20) gives 1..19, so a new nebula has a 1 in 19 chance per frame while fewer
            // than 10 exist. It starts up to 500 px left of the screen at a Y from -200 to 919.
            // Scale uses integer division, 20..39 / 10, so it is 2 or 3.
            int chance = randomizer.Next(1, 20);
            if (chance == 10 && nebulaesPresent < 10)
            {
                nebulaesPresent++;
                nebulae = new Nebulae();
                int xPosition = randomizer.Next(-500, 0);
                int yPosition = randomizer.Next(-200, screenHeight + 200);
                nebulae.position = new Vector2(xPosition, yPosition);
                int scaleGet = randomizer.Next(20, 40);
                int speedGet = randomizer.Next(2, 10);
                nebulae.speed = speedGet;
                nebulae.scale = scaleGet / 10;
                myNebulaeList.Add(nebulae);
            }
            foreach (Nebulae nebulae in myNebulaeList)
            {
                // When alphaTimer reaches 0 it restarts at 5. Alpha then rises by 4 while life
                // remains and alpha is below 250, or falls by 2 once life is spent; life drops by
                // 1 each time. A cloud is removed after its life ends and its alpha has faded to 2
                // or less.
                nebulae.alphaTimer--;
                if (nebulae.alphaTimer == 0)
                {
                    nebulae.alphaTimer = 5;
                    if (nebulae.color.A < 250 && nebulae.life > 0) nebulae.color.A += 4;
                    if (nebulae.color.A >= 1 && nebulae.life <= 0) nebulae.color.A -= 2;
                    nebulae.life--;
                }
                nebulae.position.X = nebulae.position.X + (float)(Math.Cos(nebulaeDirection) * nebulae.speed);
                nebulae.position.Y = nebulae.position.Y + (float)(Math.Sin(nebulaeDirection) * nebulae.speed);
                if (nebulae.color.A <= 2 && nebulae.life <= 0)
                {
                    myNebulaeDeleteList.Add(nebulae);
                    // The counter drops as the nebula is queued, freeing a slot for the spawn
                    // check on the next call.
                    nebulaesPresent--;
                }
            }
            foreach (Nebulae nebula in myNebulaeDeleteList)
            {
                myNebulaeList.Remove(nebula);
            }
            myNebulaeDeleteList.Clear();
        }
        /// <summary>
        /// Called once per unpaused GamePlay frame. The shooting, hit and kill code writes the
        /// strengths and frame counts it reads.
        /// </summary>
        public void updateVibration()
        {
            // The D fields count rumble frames down. Motors run while the count is positive and
            // are set to zero once it runs out. Strengths of 0..100 are scaled to the motors'
            // 0..1. In a one-player game the second pad is player 1's, so player 2's count
            // does not stop it.
            vibration.player1D--;
            vibration.player2D--;
            if (vibration.player1D > 0)
            {
                GamePad.SetVibration(ControllingPlayer1, vibration.player1L / 100f, vibration.player1R / 100f);
            }
            if (vibration.player2D > 0)
            {
                GamePad.SetVibration(ControllingPlayer2, vibration.player2L / 100f, vibration.player2R / 100f);
            }
            if (!(vibration.player1D > 0))
            {
                GamePad.SetVibration(ControllingPlayer1, 0, 0);
            }
            if (!(vibration.player2D > 0) && ControllingPlayer2 != ControllingPlayer1)
            {
                GamePad.SetVibration(ControllingPlayer2, 0, 0);
            }
        }
        /// <summary>
        /// Moves enemy shots, animates missiles and checks them against both players. Each frame
        /// uses one unit of thorBulletRange. A shot is removed when its range runs out, when it is
        /// 500 px beyond any edge, or when it hits a living player, who loses a fixed 5 health.
        /// </summary>
        public void updateEnemyBullets()
        {
            foreach (Bullet bullet in myEnemyBulletList)
            {
                bullet.thorBulletRange--;
                if (!(bullet.thorBulletRange > 0)) myEnemyBulletDeleteList.Add(bullet);
                if (bullet.source == "Thor")
                {
                    // Only Thor-source shots animate, cycling rocket frames 30..74; other shots
                    // keep the frame they were given.
                    bullet.frame++;
                    if (bullet.frame > 74) bullet.frame = 30;
                }
                // Halved in hyperspace, like enemy motion.
                bullet.position.X = bullet.position.X + ((float)(Math.Cos(bullet.rotation) * bullet.speed) / hyperSpaceModifier);
                bullet.position.Y = bullet.position.Y + ((float)(Math.Sin(bullet.rotation) * bullet.speed) / hyperSpaceModifier);
                if (bullet.position.X > screenWidth + 500) myEnemyBulletDeleteList.Add(bullet);
                if (bullet.position.X < -500) myEnemyBulletDeleteList.Add(bullet);
                if (bullet.position.Y > screenHeight + 500) myEnemyBulletDeleteList.Add(bullet);
                if (bullet.position.Y < -500) myEnemyBulletDeleteList.Add(bullet);
                // Hits use a ±25 px box around the player. Hyperspace does not protect against
                // enemy shots.
                if (bullet.position.X > player1.position.X - 25 && bullet.position.X < player1.position.X + 25)
                {
                    if (bullet.position.Y > player1.position.Y - 25 && bullet.position.Y < player1.position.Y + 25)
                    {
                        if (player1.isAlive)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.5f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            player1.health -= 5;
                            myEnemyBulletDeleteList.Add(bullet);
                        }
                    }
                }
                if (bullet.position.X > player2.position.X - 25 && bullet.position.X < player2.position.X + 25)
                {
                    if (bullet.position.Y > player2.position.Y - 25 && bullet.position.Y < player2.position.Y + 25)
                    {
                        if (player2.isAlive)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.5f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            player2.health -= 5;
                            myEnemyBulletDeleteList.Add(bullet);
                        }
                    }
                }
            }
            foreach (Bullet bullet in myEnemyBulletDeleteList)
            {
                myEnemyBulletList.Remove(bullet);
            }
            myEnemyBulletDeleteList.Clear();
        }
        /// <summary>
        /// Moves player shots at full speed in every mode and counts down playerBulletRange. It
        /// then removes every bullet queued so far this frame, including hits found by the enemy
        /// updates that ran before it.
        /// </summary>
        public void updateBullets()
        {
            foreach (Bullet bullet in myBulletList)
            {
                bullet.playerBulletRange--;
                if (!(bullet.playerBulletRange > 0)) myBulletDeleteList.Add(bullet);
                bullet.position.X = bullet.position.X + (float)(Math.Cos(bullet.rotation) * bullet.speed);
                bullet.position.Y = bullet.position.Y + (float)(Math.Sin(bullet.rotation) * bullet.speed);

            }
            foreach (Bullet bullet in myBulletDeleteList)
            {
                myBulletList.Remove(bullet);
            }
            myBulletDeleteList.Clear();
        }
        public void newMine(int mineCount)
        {
            // A count of n spawns n mines, 100..900 px above the screen.
            for (int m = 1; m <= mineCount; m++)
            {
                mine = new Mine();

                mine.position.X = randomizer.Next(10, screenWidth - 10);
                mine.position.Y = randomizer.Next(-900, -100);
                myMineList.Add(mine);
            }
        }
        /// <summary>
        /// Mines fall 2 px per frame, or 1 in hyperspace through integer division. They expire
        /// after 1000 frames, or 2000 in hyperspace, and contact or bullets destroy them.
        /// </summary>
        public void updateMines()
        {
            foreach (Mine mine in myMineList)
            {
                mine.position.Y += (2 / hyperSpaceModifier);
                // Byte channel: adding 5 wraps past 255, so the armed overlay's red ramps up and
                // restarts roughly every 51 frames.
                mine.armed.R += 5;
                mine.distance++;
                if (mine.distance > (1000 * hyperSpaceModifier)) myMineDeleteList.Add(mine);
                // The contact box is ±55 px, tested from the player's position. Contact costs
                // collisionDamage and kills the mine, with a half-volume blast.
                if (player1.position.X > mine.position.X - 55 && player1.position.X < mine.position.X + 55)
                {
                    if (player1.position.Y > mine.position.Y - 55 && player1.position.Y < mine.position.Y + 55)
                    {
                        if (player1.isAlive)
                        {
                            player1.health -= mine.collisionDamage;
                            mine.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player1.position;
                            if (!hyperSpace) FXexplode.Play(0.5f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.5f, -1f, 0f);
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                if (player2.position.X > mine.position.X - 55 && player2.position.X < mine.position.X + 55)
                {
                    if (player2.position.Y > mine.position.Y - 55 && player2.position.Y < mine.position.Y + 55)
                    {
                        if (player2.isAlive)
                        {
                            player2.health -= mine.collisionDamage;
                            mine.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player2.position;
                            if (!hyperSpace) FXexplode.Play(0.5f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.5f, -1f, 0f);
                            myExplosionList.Add(explosion);
                        }
                    }
                }
                // Bullets hit within ±45 px and score 2 per hit.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > mine.position.X - 45 && bullet.position.X < mine.position.X + 45)
                    {
                        if (bullet.position.Y > mine.position.Y - 45 && bullet.position.Y < mine.position.Y + 45)
                        {
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.scale = 0.3f;
                            //offsets for multiple explosions
                            int explodeX = randomizer.Next(0, 30);
                            int explodeY = randomizer.Next(0, 30);
                            int explosionC1 = randomizer.Next(0, 2);
                            int explosionC2 = randomizer.Next(0, 2);
                            if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                            if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                            if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                            if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                            myExplosionList.Add(explosion);
                            if (bullet.source == "Player1")
                            {
                                vibration.player1L = 50;
                                vibration.player1D = 5;
                                player1.score += 2;
                                mine.health -= bullet.damage * player1.doubleDamageMultiplier;
                            }
                            if (bullet.source == "Player2")
                            {
                                vibration.player2L = 50;
                                vibration.player2D = 5;
                                player2.score += 2;
                                mine.health -= bullet.damage * player2.doubleDamageMultiplier;
                            }
                            myBulletDeleteList.Add(bullet);
                        }
                    }
                }
                // A destroyed mine leaves a larger red, semi-transparent ricochet blast (scale
                // 1.5, alpha 150) and rumbles only the left motor.
                if (mine.health <= 0 && mine.isAlive)
                {
                    mine.isAlive = false;
                    vibration.player1L = 100;
                    vibration.player1R = 0;
                    vibration.player1D = 50;
                    if (player2.isAlive)
                    {
                        vibration.player2L = 100;
                        vibration.player2R = 0;
                        vibration.player2D = 50;
                    }
                    explosion = new Explosion();
                    explosion.type = 2;
                    explosion.frame = 3;
                    explosion.scale = 1.5f;
                    explosion.color = new Color(255, 0, 0, 150);
                    explosion.position = mine.position;
                    if (!hyperSpace) FXexplode.Play(0.5f, 0f, 0f);
                    if (hyperSpace) FXexplode.Play(0.5f, -1f, 0f);
                    myMineDeleteList.Add(mine);
                    myExplosionList.Add(explosion);
                }
            }
            foreach (Mine mine in myMineDeleteList)
            {
                myMineList.Remove(mine);
            }
            myMineDeleteList.Clear();
        }
        public void newRock(int rockCount)
        {
            // A count of n spawns n rocks. Types 1..6 match TEXrock slots 1..6.
            for (int r = 1; r <= rockCount; r++)
            {
                rock = new Rock();
                rock.type = randomizer.Next(1, 7);
                rock.position.X = randomizer.Next(10, screenWidth - 10);
                rock.position.Y = randomizer.Next(-500, -100);
                // Fall speed is 1.5..3.9 px per frame and spin is 0.025..0.049 rad per frame.
                rock.speed = randomizer.Next(15, 40) / 10f;
                rock.rotationSpeed = randomizer.Next(25, 50) / 1000f;
                myRockList.Add(rock);
            }
        }
        /// <summary>
        /// Two loops run here: falling rocks in myRockList, then fragments in myNewRockList. Both
        /// skip player contact and bullet hits during hyperspace, when rocks are also not drawn, so
        /// ships and shots pass through them.
        /// </summary>
        public void updateRocks()
        {
            foreach (Rock rock in myRockList)
            {
                // Rocks fall at their own speed, not slowed by hyperspace, and are dropped 150 px
                // below the screen.
                rock.position.Y = rock.position.Y + rock.speed;
                rock.rotation += rock.rotationSpeed;
                if (rock.position.Y > screenHeight + 150) myRockDeleteList.Add(rock);
                if (player1.position.X > rock.position.X - 35 && player1.position.X < rock.position.X + 35)
                {
                    if (player1.position.Y > rock.position.Y - 35 && player1.position.Y < rock.position.Y + 35)
                    {
                        if (player1.isAlive && !hyperSpace)
                        {
                            player1.health -= rock.collisionDamage;
                            rock.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player1.position;
                            myExplosionList.Add(explosion);
                            if (!hyperSpace) FXexplode.Play(0.7f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.7f, -1f, 0f);
                        }
                    }
                }
                if (player2.position.X > rock.position.X - 35 && player2.position.X < rock.position.X + 35)
                {
                    if (player2.position.Y > rock.position.Y - 35 && player2.position.Y < rock.position.Y + 35)
                    {
                        if (player2.isAlive && !hyperSpace)
                        {
                            player2.health -= rock.collisionDamage;
                            rock.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player2.position;
                            myExplosionList.Add(explosion);
                            if (!hyperSpace) FXexplode.Play(0.7f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.7f, -1f, 0f);
                        }
                    }
                }
                // Bullets hit within ±45 px and score 1 per hit.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > rock.position.X - 45 && bullet.position.X < rock.position.X + 45)
                    {
                        if (bullet.position.Y > rock.position.Y - 45 && bullet.position.Y < rock.position.Y + 45)
                        {
                            if (!hyperSpace)
                            {
                                explosion = new Explosion();
                                explosion.type = 2;
                                explosion.frame = 3;
                                explosion.scale = 0.3f;
                                //offsets for multiple explosions
                                int explodeX = randomizer.Next(0, 30);
                                int explodeY = randomizer.Next(0, 30);
                                int explosionC1 = randomizer.Next(0, 2);
                                int explosionC2 = randomizer.Next(0, 2);
                                if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                                if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                                if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                                if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                                // Each bullet hit on a rock with scale above 0.4 adds three
                                // fragments, so every hit before it breaks adds three more. Inside
                                // this foreach, rock is the loop variable and this.rock the class
                                // field. Fragments are built through the field and copy the
                                // parent's position.
                                if (rock.scale > 0.4f)
                                {
                                    for (int t = 1; t < 4; t++)
                                    {
                                        this.rock = new Rock();
                                        this.rock.position = rock.position;
                                        // Fragments head off in a random direction of 1.00..9.99
                                        // rad.
                                        this.rock.rotation = randomizer.Next(100, 1000) / 100f;
                                        // Integer division gives fragment speeds of 1, 2 or 3.
                                        this.rock.speed = randomizer.Next(100, 400) / 100;
                                        this.rock.collisionDamage = 2;
                                        this.rock.type = randomizer.Next(1, 7);
                                        this.rock.scale = 0.5f;
                                        this.rock.health = 10;

                                        myNewRockList.Add(this.rock);
                                    }
                                }
                                myExplosionList.Add(explosion);
                                if (bullet.source == "Player1")
                                {
                                    vibration.player1L = 50;
                                    vibration.player1D = 5;
                                    player1.score += 1;
                                    rock.health -= bullet.damage * player1.doubleDamageMultiplier;
                                }
                                if (bullet.source == "Player2")
                                {
                                    vibration.player2L = 50;
                                    vibration.player2D = 5;
                                    player2.score += 1;
                                    rock.health -= bullet.damage * player2.doubleDamageMultiplier;
                                }
                                myBulletDeleteList.Add(bullet);
                            }
                        }
                    }
                }
                if (rock.health <= 0 && rock.isAlive)
                {
                    rock.isAlive = false;
                    explosion = new Explosion();
                    explosion.type = 2;
                    explosion.frame = 3;
                    explosion.scale = 0.5f;
                    explosion.position = rock.position;
                    myRockDeleteList.Add(rock);
                    myExplosionList.Add(explosion);
                }
            }
            // Fragment loop: each fragment moves along its heading at its whole-number speed and
            // is dropped 100 px outside any edge. Fragments never split again, because this loop
            // has no split step, even though their 0.5 scale is above 0.4.
            foreach (Rock rock in myNewRockList)
            {
                rock.position.X = rock.position.X + (float)(Math.Cos(rock.rotation) * rock.speed);
                rock.position.Y = rock.position.Y + (float)(Math.Sin(rock.rotation) * rock.speed);
                if (rock.position.X > screenWidth + 100) myNewRockDeleteList.Add(rock);
                if (rock.position.X < -100) myNewRockDeleteList.Add(rock);
                if (rock.position.Y > screenHeight + 100) myNewRockDeleteList.Add(rock);
                if (rock.position.Y < -100) myNewRockDeleteList.Add(rock);
                if (player1.position.X > rock.position.X - 25 && player1.position.X < rock.position.X + 25)
                {
                    if (player1.position.Y > rock.position.Y - 25 && player1.position.Y < rock.position.Y + 25)
                    {
                        if (player1.isAlive && !hyperSpace)
                        {
                            // Contact uses a ±25 px box and costs half of collisionDamage; with
                            // the 2 set at creation, that is 1 health.
                            player1.health -= (rock.collisionDamage / 2);
                            rock.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player1.position;
                            myRockDeleteList.Add(rock);
                            myExplosionList.Add(explosion);
                            if (!hyperSpace) FXexplode.Play(0.5f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.5f, -1f, 0f);
                        }
                    }
                }
                if (player2.position.X > rock.position.X - 25 && player2.position.X < rock.position.X + 25)
                {
                    if (player2.position.Y > rock.position.Y - 25 && player2.position.Y < rock.position.Y + 25)
                    {
                        if (player2.isAlive && !hyperSpace)
                        {
                            player2.health -= (rock.collisionDamage / 2);
                            rock.health = 0;
                            explosion = new Explosion();
                            explosion.type = 2;
                            explosion.frame = 3;
                            explosion.position = player2.position;
                            myRockDeleteList.Add(rock);
                            myExplosionList.Add(explosion);
                            if (!hyperSpace) FXexplode.Play(0.5f, 0f, 0f);
                            if (hyperSpace) FXexplode.Play(0.5f, -1f, 0f);
                        }
                    }
                }
                // Bullets hit fragments within ±35 px and score 1 per hit.
                foreach (Bullet bullet in myBulletList)
                {
                    if (bullet.position.X > rock.position.X - 35 && bullet.position.X < rock.position.X + 35)
                    {
                        if (bullet.position.Y > rock.position.Y - 35 && bullet.position.Y < rock.position.Y + 35)
                        {
                            if (!hyperSpace)
                            {
                                explosion = new Explosion();
                                explosion.type = 2;
                                explosion.frame = 3;
                                explosion.scale = 0.2f;
                                //offsets for multiple explosions
                                int explodeX = randomizer.Next(0, 30);
                                int explodeY = randomizer.Next(0, 30);
                                int explosionC1 = randomizer.Next(0, 2);
                                int explosionC2 = randomizer.Next(0, 2);
                                if (explosionC1 == 0) explosion.position.X = bullet.position.X - explodeX;
                                if (explosionC1 == 1) explosion.position.X = bullet.position.X + explodeX;
                                if (explosionC2 == 0) explosion.position.Y = bullet.position.Y - explodeY;
                                if (explosionC2 == 1) explosion.position.Y = bullet.position.Y + explodeY;
                                myExplosionList.Add(explosion);
                                if (bullet.source == "Player1")
                                {
                                    vibration.player1L = 50;
                                    vibration.player1D = 5;
                                    player1.score += 1;
                                    rock.health -= bullet.damage * player1.doubleDamageMultiplier;
                                }
                                if (bullet.source == "Player2")
                                {
                                    vibration.player2L = 50;
                                    vibration.player2D = 5;
                                    player2.score += 1;
                                    rock.health -= bullet.damage * player2.doubleDamageMultiplier;
                                }
                                myBulletDeleteList.Add(bullet);
                            }
                        }
                    }
                }
                if (rock.health <= 0 && rock.isAlive)
                {
                    rock.isAlive = false;
                    explosion = new Explosion();
                    explosion.type = 2;
                    explosion.frame = 3;
                    explosion.scale = 0.3f;
                    explosion.position = rock.position;
                    myNewRockDeleteList.Add(rock);
                    myExplosionList.Add(explosion);
                }
            }
            // Removals for both lists run only after both loops have finished walking them.
            foreach (Rock rock in myRockDeleteList)
            {
                myRockList.Remove(rock);
            }
            foreach (Rock rock in myNewRockDeleteList)
            {
                myNewRockList.Remove(rock);
            }
            myRockDeleteList.Clear();
            myNewRockDeleteList.Clear();
        }
        /// <summary>
        /// Power-ups fall 2 px per frame while cycling frames 1..64. A living player within ±40 px
        /// collects one: the type's effect applies, a matching message and pick-up flash appear at
        /// the player, both sounds play, and the player's powerUps count rises.
        /// </summary>
        public void updatePowerUps()
        {
            foreach (PowerUp powerUp in myPowerUpList)
            {
                powerUp.position.Y += 2;
                powerUp.frame++;
                if (powerUp.frame > 64) powerUp.frame = 1;
                if (player1.position.X > powerUp.position.X - 40 && player1.position.X < powerUp.position.X + 40)
                {
                    if (player1.position.Y > powerUp.position.Y - 40 && player1.position.Y < powerUp.position.Y + 40)
                    {
                        if (player1.isAlive)
                        {
                            message = new Message();
                            if (powerUp.type == 1)
                            {
                                message.current = 1;
                                // Health rises by 25 up to a cap of 100: 60 becomes 85 and 80
                                // becomes 100.
                                if (player1.health <= 75) player1.health += 25;
                                else player1.health = 100;
                            }
                            // Types 2..4 are mutually exclusive weapon modes: taking one clears
                            // the other two and restarts the shared power-up timer.
                            if (powerUp.type == 2)
                            {
                                message.current = 2;
                                player1.powerUpTimer = 0;
                                player1.rapidFire = true;
                                player1.spreadFire = false;
                                player1.doubleDamage = false;
                            }
                            if (powerUp.type == 3)
                            {
                                message.current = 3;
                                player1.powerUpTimer = 0;
                                player1.spreadFire = true;
                                player1.rapidFire = false;
                                player1.doubleDamage = false;
                            }
                            if (powerUp.type == 4)
                            {
                                message.current = 4;
                                player1.powerUpTimer = 0;
                                player1.doubleDamage = true;
                                player1.rapidFire = false;
                                player1.spreadFire = false;
                            }
                            // Warp core: resets the shared hyperSpaceTimer, giving a fresh 2000
                            // frames of hyperspace that either pad can use.
                            if (powerUp.type == 5)
                            {
                                message.current = 5;
                                hyperSpaceTimer = 0;
                            }
                            message.position = player1.position;
                            myMessageList.Add(message);
                            myPowerUpDeleteList.Add(powerUp);
                            player1.powerUps++;
                            FXpowerUp.Play();
                            FXvoxPower.Play();
                            pickUp = new PickUp();
                            pickUp.position = player1.position;
                            myPickUpList.Add(pickUp);
                        }
                    }
                }
                // Player 2 collects the same way. If both ships overlap one power-up in the same
                // frame, both collect it before it is removed.
                if (player2.position.X > powerUp.position.X - 40 && player2.position.X < powerUp.position.X + 40)
                {
                    if (player2.position.Y > powerUp.position.Y - 40 && player2.position.Y < powerUp.position.Y + 40)
                    {
                        if (player2.isAlive)
                        {
                            message = new Message();
                            if (powerUp.type == 1)
                            {
                                message.current = 1;
                                if (player2.health <= 75) player2.health += 25;
                                else player2.health = 100;
                            }
                            if (powerUp.type == 2)
                            {
                                message.current = 2;
                                player2.powerUpTimer = 0;
                                player2.rapidFire = true;
                                player2.spreadFire = false;
                                player2.doubleDamage = false;
                            }
                            if (powerUp.type == 3)
                            {
                                message.current = 3;
                                player2.powerUpTimer = 0;
                                player2.spreadFire = true;
                                player2.rapidFire = false;
                                player2.doubleDamage = false;
                            }
                            if (powerUp.type == 4)
                            {
                                message.current = 4;
                                player2.powerUpTimer = 0;
                                player2.doubleDamage = true;
                                player2.rapidFire = false;
                                player2.spreadFire = false;
                            }
                            if (powerUp.type == 5)
                            {
                                message.current = 5;
                                hyperSpaceTimer = 0;
                            }
                            message.position = player2.position;
                            myMessageList.Add(message);
                            myPowerUpDeleteList.Add(powerUp);
                            FXpowerUp.Play();
                            FXvoxPower.Play();
                            player2.powerUps++;
                            pickUp = new PickUp();
                            pickUp.position = player2.position;
                            myPickUpList.Add(pickUp);
                        }
                    }
                }
            }
            foreach (PowerUp powerUp in myPowerUpDeleteList)
            {
                myPowerUpList.Remove(powerUp);
            }
            myPowerUpDeleteList.Clear();
        }
        /// <summary>
        /// Pick-up flashes play their frames once and are removed past frame 61, the last loaded
        /// slot.
        /// </summary>
        public void updatePickUps()
        {
            foreach (PickUp pickUp in myPickUpList)
            {
                pickUp.frame++;
                if (pickUp.frame > 61) myPickUpDeleteList.Add(pickUp);
            }
            foreach (PickUp pickUp in myPickUpDeleteList)
            {
                myPickUpList.Remove(pickUp);
            }
            myPickUpDeleteList.Clear();
        }
        /// <summary>
        /// Every frame, each listed blade emits nine particles at its position, headed within 0.19
        /// rad of the blade's heading. Speed is Next(0, 80) / 10 in integer division, so 0..7.
        /// </summary>
        public void updateParticles()
        {
            foreach (Blade blade in myBladeList)
            {
                for (int t = 1; t < 10; t++)
                {
                    int speed = randomizer.Next(0, 80);
                    int direction = randomizer.Next(0, 2);
                    float angleAdd = randomizer.Next(0, 20);
                    particles = new Particle();
                    particles.position = blade.position;
                    if (direction == 0) particles.rotation = blade.rotation + (angleAdd / 100);
                    if (direction == 1) particles.rotation = blade.rotation - (angleAdd / 100);
                    particles.speed = speed / 10;
                    myParticlesList.Add(particles);
                }
            }
            foreach (Particle particle in myParticlesList)
            {
                particle.position.X = particle.position.X - (float)(Math.Cos(particle.rotation) * particle.speed);
                particle.position.Y = particle.position.Y - (float)(Math.Sin(particle.rotation) * particle.speed);
                particle.position.Y += (1f);
                // Particles move opposite to their heading, which makes a trail behind the blade,
                // and drift down 1 px per frame. Alpha falls by 5 per frame and speed by 0.1, and
                // a particle is removed at alpha 15 or less.
                if (particle.color.A > 15) particle.color.A -= 5;
                if (particle.speed > 0.1) particle.speed -= 0.1f;
                if (!(particle.color.A > 15)) myParticlesDeleteList.Add(particle);
            }
            foreach (Particle particle in myParticlesDeleteList)
            {
                myParticlesList.Remove(particle);
            }
            myParticlesDeleteList.Clear();
        }
        /// <summary>
        /// Advances every explosion one frame. Type 1 is dropped after frame 74 and type 2 after
        /// 109, the last loaded slots. Because this runs before Draw, a drawn frame never indexes
        /// past them.
        /// </summary>
        public void updateExplosion()
        {
            foreach (Explosion explosion in myExplosionList)
            {
                explosion.frame++;
                if (explosion.type == 1 && explosion.frame > 74) myExplosionDeleteList.Add(explosion);
                if (explosion.type == 2 && explosion.frame > 109) myExplosionDeleteList.Add(explosion);
            }
            foreach (Explosion explosion in myExplosionDeleteList)
            {
                myExplosionList.Remove(explosion);
            }
            myExplosionDeleteList.Clear();
        }
        /// <summary>
        /// Called every frame from WinGame, every frame from GamePlay while both players are dead,
        /// and once when the level tables run out. When it switches to EndGame it also appends menu
        /// planets. With a 1 in 20 chance per frame it bursts seven type-1 explosions in random
        /// colours at random on-screen points.
        /// </summary>
        public void gameOver()
        {
            endGameTimer++;
            if (endGameTimer > endGameThreshold)
            {
                startPlanets();
                GameState = "EndGame";
                endGameTimer = 0;
            }
            int chance = randomizer.Next(0, 20);
            if (chance == 10)
            {
                for (int t = 1; t < 8; t++)
                {
                    explosion = new Explosion();
                    explosion.type = 1;
                    explosion.frame = 2;
                    int randy = randomizer.Next(0, 6);
                    if (randy == 0) explosion.color = Color.Red;
                    if (randy == 1) explosion.color = Color.Green;
                    if (randy == 2) explosion.color = Color.Blue;
                    if (randy == 3) explosion.color = Color.Orange;
                    if (randy == 4) explosion.color = Color.Yellow;
                    if (randy == 5) explosion.color = Color.White;
                    explosion.position.X = randomizer.Next(0, screenWidth);
                    explosion.position.Y = randomizer.Next(0, screenHeight);
                    myExplosionList.Add(explosion);
                }
            }
        }
        /// <summary>
        /// Pop-up messages grow by 0.05 scale and lose 5 alpha per frame, and are removed once
        /// alpha is 5 or less.
        /// </summary>
        public void updateMessages()
        {
            foreach (Message message in myMessageList)
            {
                message.scale += 0.05f;
                message.color.A -= 5;
                if (!(message.color.A > 5)) myMessageDeleteList.Add(message);
            }
            foreach (Message message in myMessageDeleteList)
            {
                myMessageList.Remove(message);
            }
            myMessageDeleteList.Clear();
        }
        /// <summary>
        /// Resets what a new round needs. It clears every object list and delete list except
        /// planets and nebulae, and rewinds the waves, clock, story scroll, hyperspace lock and
        /// star field. It puts both players back at their start spots with full health and zeroed
        /// statistics. player2.isAlive is left as the caller set it.
        /// </summary>
        public void initGame()
        {
            //old objects
            myBladeDeleteList.Clear();
            myBladeList.Clear();
            myBulletDeleteList.Clear();
            myBulletList.Clear();
            myEnemyBulletDeleteList.Clear();
            myEnemyBulletList.Clear();
            myExplosionDeleteList.Clear();
            myExplosionList.Clear();
            myJuggernautDeleteList.Clear();
            myJuggernautList.Clear();
            myMessageDeleteList.Clear();
            myMessageList.Clear();
            myMineDeleteList.Clear();
            myMineList.Clear();
            myNewRockDeleteList.Clear();
            myNewRockList.Clear();
            myParticlesDeleteList.Clear();
            myParticlesList.Clear();
            myPickUpDeleteList.Clear();
            myPickUpList.Clear();
            myPowerUpDeleteList.Clear();
            myPowerUpList.Clear();
            myRockDeleteList.Clear();
            myRockList.Clear();
            mySilentHunterDeleteList.Clear();
            mySilentHunterList.Clear();
            myThorDeleteList.Clear();
            myThorList.Clear();
            myWarLeafDeleteList.Clear();
            myWarLeafList.Clear();
            //re-set variables
            wave.currentLevel = 1;
            // With currentWave at 0, the first spawn reads entry 1, since the wave step raises the
            // index before reading it.
            wave.currentWave = 0;
            wave.timer = 0;
            minutesRemaining = 30;
            secondsRemaining = 0;
            splitSecondsRemaining = 0;
            player1.isAlive = true;
            storyText = 800;
            storyStarted = false;
            endGameTimer = 0;
            hyperSpace = false;
            // 2001 is above the 2000 threshold, so hyperspace stays locked until a warp core is
            // collected.
            hyperSpaceTimer = 2001;
            nebulaeDirection = 12;
            starFieldPos1 = -2000;
            starFieldPos2 = 0;
            starFieldPos3 = 2000;
            player1.position = new Vector2((screenWidth / 2) - 100, screenHeight / 2);
            player1.rotation = 5f;
            player1.health = 100;
            player1.powerUps = 0;
            player1.score = 0;
            player1.shotsFired = 0;
            player2.position = new Vector2((screenWidth / 2) + 100, screenHeight / 2);
            player2.rotation = 5f;
            player2.health = 100;
            player2.powerUps = 0;
            player2.score = 0;
            player2.shotsFired = 0;
        }
    }
}
