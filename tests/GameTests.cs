/*
 * Drives the game's scripts one at a time: most tests start a new scene, build just the objects
 * and components a script looks for, set the static game state it reads, run frames with Engine
 * and check what the script wrote back. One test runs the whole example program and reads its
 * console output. Two read the level 1 file, through LevelData and through the map serializer.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using InitScriptName;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartPrintsTheHudOfLevelOne()
    {
        Engine.Clear();
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // Loads the example assembly by name and calls its entry point with an empty argument
            // array; a static Main takes a null target.
            System.Reflection.Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            // Restored in finally so a throwing entry point does not leave later tests writing
            // into the buffer.
            Console.SetOut(console);
        }
        // Level 1's file sets a limit of 30 moves (see the LevelData test), and 29 is expected
        // here, as the Counter test expects 9 for a limit of 10.
        Assert.Contains("Moves: 29", output.ToString());
        Assert.Contains("Level: 1", output.ToString());
        Assert.Contains("Target: 0/5", output.ToString());
    }

    /// <summary>
    /// The object's name picks which value its Counter shows; the Animation is what the moves label
    /// plays as its warning.
    /// </summary>
    static Text Label(string name)
    {
        var label = new GameObject(name);
        label.AddComponent<Animation>();
        Text text = label.AddComponent<Text>();
        label.AddComponent<Counter>();
        return text;
    }

    [Fact]
    public void CounterShowsEachValueAndWarnsOfFewMovesWhileRunning()
    {
        Scene.New();
        LevelData.LimitAmount = 10;
        LevelData.target_num = 5;
        mainscript.Instance.TargetCounter2 = 7;
        mainscript.Instance.Score = 120;
        InitScript.Instance.TenBallsBoost = 3;
        InitScript.Gems = 40;
        Text moves = Label("Moves"), score = Label("Score"), target = Label("Target"), gems = Label("Gems");
        Text boost = Label("10BallsBoost"), rainbow = Label("RainBow"), description = Label("TargetDescription");
        Engine.Frame();
        // TargetCounter2 is 7 but the target reads 5/5: the shown count is expected to stop at
        // target_num.
        Assert.Equal(new[] { "9", "120", "5/5", "40", "3", "+", "Clear the top" },
            new[] { moves.text, score.text, target.text, gems.text, boost.text, rainbow.text, description.text });
        // Nine moves left turn the label red and play its animation; eleven turn it white and stop
        // it, so the warning starts somewhere between the two.
        Assert.Equal(Color.red, moves.color);
        Assert.True(moves.GetComponent<Animation>().isPlaying);

        LevelData.LimitAmount = 12;
        Engine.Frame();
        Assert.Equal("11", moves.text);
        Assert.Equal(Color.white, moves.color);
        Assert.False(moves.GetComponent<Animation>().isPlaying);

        // Once the game is won, four moves left no longer warn.
        GamePlay.Instance.GameStatus = GameState.Win;
        LevelData.LimitAmount = 5;
        Engine.Frame();
        Assert.Equal(Color.white, moves.color);
        Assert.False(moves.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void LevelDataReadsTheLevelFileAndThrowsOnAMissingOne()
    {
        LevelData.LoadDataFromXML(1);
        // A -1 entry marks a boost the level leaves out, which the bottombar test hides.
        Assert.Equal(new[] { 0, 1, 2, -1 }, LevelData.Boost);
        Assert.Equal(new[] { true, true, false, false }, LevelData.Id_item);
        Assert.Equal((5, 30f, 1), (LevelData.target_num, LevelData.LimitAmount, LevelData.firstColor));
        Assert.Equal((1000, 2000, 3000), (LevelData.star1, LevelData.star2, LevelData.star3));
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 4, 1, 1, 2, 2 }, Enumerable.Range(0, 12).Select(x => LevelData.map[0, x]));
        Assert.Equal(4, LevelData.map[1, 4]);
        // Row 3 lies past the file's height of 3 (rows 0 to 2), so it holds zeros.
        Assert.Equal(0, LevelData.map[3, 2]);
        Assert.Equal(new[] { BallColor.blue, BallColor.green, BallColor.red, BallColor.yellow }, LevelData.colorsDict.Values.OrderBy(c => c));

        // A level number with no file fails with a NullReferenceException, not a file error.
        Assert.Throws<NullReferenceException>(() => LevelData.LoadDataFromXML(999));
    }

    [Fact]
    public void MapReadsTheRootAttributesOfALevelFile()
    {
        using var file = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Resources", "Levels", "1.xml"));
        var level = (map)new XmlSerializer(typeof(map)).Deserialize(file);
        // The serializer keeps every root attribute as a string: 12 by 3 tiles, each 64 wide.
        Assert.Equal(("1.0", "orthogonal", "12", "3", "64"), (level.version, level.orientation, level.width, level.height, level.tilewidth));
    }

    [Fact]
    public void BottombarWidensForEachBoostAndShowsIt()
    {
        Scene.New();
        var bar = new GameObject("bottombar");
        var rect = bar.AddComponent<RectTransform>();
        Transform boosts = Scene.Child(bar.transform, "boosts").transform;
        for (int i = 0; i < 4; i++) Scene.Child(boosts).SetActive(false);
        // Only -1 counts as absent; 3, 0 and 2 are three boosts to show.
        LevelData.Boost = new[] { 3, -1, 0, 2 };
        bar.AddComponent<bottombar>().resizebottombar();
        // Three shown boosts give a width of 540.
        Assert.Equal(540, rect.sizeDelta.x);
        Assert.Equal(new[] { true, false, true, true }, boosts.Cast<Transform>().Select(b => b.gameObject.activeSelf));
    }

    [Fact]
    public void LiveheartLightsOneHeartPerLife()
    {
        Scene.New();
        InitScript.Lifes = 2;
        // Built inactive so the hearts are set when the panel is switched on.
        GameObject hearts = Scene.Inactive("hearts");
        for (int i = 0; i < 3; i++)
        {
            Transform heart = Scene.Child(hearts.transform).transform;
            // Each heart's first child is the full sprite, starting hidden, and the second the
            // empty one.
            Scene.Child(heart, "full").SetActive(false);
            Scene.Child(heart, "empty");
        }
        hearts.AddComponent<liveheart>();
        hearts.SetActive(true);
        bool[] Shown() => hearts.transform.Cast<Transform>().SelectMany(h => new[] { h.GetChild(0).gameObject.activeSelf, h.GetChild(1).gameObject.activeSelf }).ToArray();
        // Two lives: the first two hearts show full and the third empty.
        Assert.Equal(new[] { true, false, true, false, false, true }, Shown());
        // A life lost, the panel shown again puts the second heart out.
        InitScript.Lifes = 1;
        hearts.SetActive(false);
        hearts.SetActive(true);
        Assert.Equal(new[] { true, false, false, true, false, true }, Shown());
    }

    [Fact]
    public void OfflineleadboardShowsTheLevelScoreUntilDisabled()
    {
        Scene.New();
        // The score is read from the key Score plus the open level, Score3 here.
        PlayerPrefs.SetInt("OpenLevel", 3);
        PlayerPrefs.SetInt("Score3", 450);
        GameObject board = Scene.Inactive("board");
        Text score = Scene.Child(Scene.Child(board.transform, "Slot").transform, "Score").AddComponent<Text>();
        board.AddComponent<Offlineleadboard>();
        board.SetActive(true);
        Assert.Equal("450", score.text);
        board.SetActive(false);
        // Disabling the board clears its label.
        Assert.Equal("", score.text);
    }

    [Fact]
    public void MapLevelNumberShowsItsParentsNumber()
    {
        Scene.New();
        var numbers = new[] { "Level12", "Level1", "Level11" }.Select(level =>
        {
            // Each number is a child of an object named LevelN, and N is read from that parent's
            // name.
            GameObject number = Scene.Child(new GameObject(level).transform, "number");
            number.AddComponent<MeshRenderer>();
            number.AddComponent<TextMesh>();
            number.AddComponent<MapLevelNumber>();
            return number;
        }).ToList();
        Engine.Frame();
        Assert.Equal(new[] { "12", "1", "11" }, numbers.Select(n => n.GetComponent<TextMesh>().text));
        // Rounded to three places to drop float noise: 12 sits 0.05 left, 1 sits 0.05 right and 11
        // stays at 0.
        Assert.Equal(new[] { -0.05f, 0.05f, 0f }, numbers.Select(n => (float)Math.Round(n.transform.position.x, 3)));
        Assert.Equal((1, 1), (numbers[0].GetComponent<Renderer>().sortingLayerID, numbers[0].GetComponent<Renderer>().sortingOrder));
    }

    [Fact]
    public void ParticleSortingPutsParticlesOnLayerTwo()
    {
        Scene.New();
        var particles = new GameObject("particles");
        particles.AddComponent<ParticleSystem>();
        var renderer = particles.AddComponent<Renderer>();
        particles.AddComponent<ParticleSorting>().sortingOrder = 7;
        Engine.Frame();
        // The layer is fixed at 2 and the order is taken from the component's sortingOrder, 7.
        Assert.Equal((2, 7), (renderer.sortingLayerID, renderer.sortingOrder));
    }

    [Fact]
    public void RemainLineFollowsTheCameraAndClosesBySteps()
    {
        Scene.New();
        var camera = Scene.Add<Camera>("camera");
        // The tag marks it as the main camera the line follows.
        camera.gameObject.tag = "MainCamera";
        LineRenderer line = Scene.Add<LineRenderer>("line");
        var remain = line.gameObject.AddComponent<RemainLine>();
        Engine.Frame();
        // With the camera's starting size the ends sit at x -8 and 8, height 5.8.
        Assert.Equal(new Vector3(-8, 5.8f), line.GetPosition(0));
        Assert.Equal(new Vector3(8, 5.8f), line.GetPosition(1));
        // UpdateLine(4) pulls both ends in, to -6 and 6; ResetLine puts them back at -8 and 8.
        remain.UpdateLine(4);
        Assert.Equal((-6f, 6f), (line.GetPosition(0).x, line.GetPosition(1).x));
        remain.ResetLine();
        Assert.Equal((-8f, 8f), (line.GetPosition(0).x, line.GetPosition(1).x));

        camera.orthographicSize = 6;
        LineRenderer higher = Scene.Add<LineRenderer>("line");
        higher.gameObject.AddComponent<RemainLine>();
        Engine.Frame();
        // With orthographicSize 6 a new line sits at 6.7 instead of 5.8.
        Assert.Equal(6.7f, higher.transform.position.y);
    }

    [Fact]
    public void LinePointRunsAlongItsSegmentAndHidesWhenItHasNone()
    {
        Scene.New();
        DrawLine.waypoints = new System.Collections.Generic.List<Vector2> { new Vector2(1, 1) };
        var renderer = Scene.Add<SpriteRenderer>("dot");
        var dot = renderer.gameObject.AddComponent<LinePoint>();
        dot.startPoint = new Vector2(1, 1);
        dot.nextPoint = new Vector2(3, 1);
        // Half a second takes the dot halfway, to (2,1); after the full second it is back at
        // (1,1), so the run starts over each second.
        Engine.Run(0.5f);
        Assert.True(dot.transform.position == new Vector3(2, 1));
        Engine.Run(0.5f);
        Assert.True(dot.transform.position == new Vector3(1, 1));
        Assert.True(renderer.enabled);

        // A segment of zero length hides the dot's sprite.
        dot.nextPoint = dot.startPoint;
        Engine.Frame();
        Assert.False(renderer.enabled);
    }

    [Fact]
    public void LockLevelRoundedEasesTowardAQuarterOfTheAngle()
    {
        Scene.New();
        mainscript.Instance.boxCatapult = Scene.Add<Grid>("catapult").gameObject;
        mainscript.Instance.boxCatapult.transform.position = new Vector3(0, -4);
        var wheel = Scene.Add<LockLevelRounded>("wheel");
        Engine.Frame();
        wheel.Rotate(Vector3.zero, new Vector3(2, 2));
        // (-2,-6) against (2,2) is 153.43°; the ball lies right of the wheel, so the quarter turns back.
        Quaternion aim = Quaternion.AngleAxis(-(float)(Math.Acos(-16 / Math.Sqrt(320)) * 180 / Math.PI) / 4, Vector3.back);
        Engine.Frame();
        // After one frame the wheel has turned but not arrived: it eases rather than jumps.
        Assert.True(wheel.transform.rotation != aim && wheel.transform.rotation != Quaternion.identity);
        Engine.Run(10);
        // Ten seconds of frames bring it exactly onto the aim.
        Assert.True(wheel.transform.rotation == aim);
    }

    [Fact]
    public void GradientColoursFromBottomToTop()
    {
        Scene.New();
        var gradient = Scene.Add<Gradient>("text");
        var mesh = new VertexHelper();
        // Three vertices at heights 10, 0 and 5; only y matters here.
        mesh.AddUIVertexTriangleStream(new[] { 10f, 0f, 5f }.Select(y => new UIVertex { position = new Vector3(0, y) }).ToList());
        gradient.ModifyMesh(mesh);
        var vertices = new System.Collections.Generic.List<UIVertex>();
        mesh.GetUIVertexStream(vertices);
        // Red runs from 0 at the lowest vertex to 255 at the highest; y 5 is halfway, 127.5,
        // stored as byte 127.
        Assert.Equal(new byte[] { 255, 0, 127 }, vertices.Select(v => v.color.r));
    }

    [Fact]
    public void PerfectShowsOneOfItsWordsForTwoSeconds()
    {
        Scene.New();
        GameObject perfect = Scene.Inactive("perfect");
        Text text = perfect.AddComponent<Text>();
        perfect.AddComponent<Perfect>().str = new[] { "Perfect", "Great" };
        perfect.SetActive(true);
        Assert.Contains(text.text, new[] { "Perfect", "Great" });
        Engine.Run(1.9f);
        Assert.True(perfect.activeSelf);
        // Still shown at 1.9 seconds and gone by 2.1, so it hides itself at two seconds.
        Engine.Run(0.2f);
        Assert.False(perfect.activeSelf);
    }

    [Fact]
    public void PoolLendsItsChildrenAndTakesThemBack()
    {
        Scene.New();
        var pool = Scene.Add<pool>("pool");
        pool.PooledPrefab = new GameObject("ball") { prefab = true };
        pool.pooledAmount = 1;
        // The first frame fills the pool with pooledAmount inactive children made from the prefab.
        Engine.Frame();
        GameObject ball = pool.getObject();
        Assert.Same(pool.transform.GetChild(0).gameObject, ball);
        // Handed out still inactive; the caller activates it.
        Assert.False(ball.activeSelf);
        ball.transform.parent = null;
        ball.SetActive(true);
        // The one pooled ball is out and active, so the pool makes a new ball and leaves it
        // unparented.
        GameObject made = pool.getObject();
        Assert.NotSame(ball, made);
        Assert.Null(made.transform.parent);
        // removeObject deactivates the ball and parents it back under the pool.
        pool.removeObject(ball);
        Assert.False(ball.activeSelf);
        Assert.Same(pool.transform, ball.transform.parent);
    }

    [Fact]
    public void SoundBaseKeepsOneInstanceAndPlaysTheMusicOfTheLevel()
    {
        Scene.New();
        SoundBase sound = SoundBase.Instance;
        var second = Scene.Add<SoundBase>("second");
        // The second SoundBase is destroyed, and a destroyed object reads as false.
        Assert.False(second);
        Assert.Same(sound, SoundBase.Instance);
        // Menu music is the second child; level tracks sit under the first, the third one serving
        // level 25.
        AudioSource menu = sound.transform.GetChild(1).GetComponent<AudioSource>();
        AudioSource track = sound.transform.GetChild(0).GetChild(2).GetComponent<AudioSource>();
        Engine.Frame();
        Assert.True(menu.isPlaying);

        game_controller.current.current_level = 25;
        sound.playmusic();
        // Level 25 selects music 2.
        Assert.Equal(2, sound.IdMusic);
        Assert.True(track.isPlaying);
        Assert.False(menu.isPlaying);
        sound.stopmusic();
        Assert.False(track.isPlaying);
        sound.Replaymusic();
        Assert.True(track.isPlaying);
        sound.playmusicmenu();
        Assert.False(track.isPlaying);
        Assert.True(menu.isPlaying);
        sound.stopmusicmenu();
        Assert.False(menu.isPlaying);
    }

    [Fact]
    public void SoundParticlePlaysOnlyWithSoundOn()
    {
        Scene.New();
        var particle = Scene.Add<SoundParticle>("particle");
        // Stop records the first popup sound and Hit the hit sound; with sound off the second Hit
        // records nothing.
        particle.Stop();
        particle.Hit();
        game_controller.current.sound = false;
        particle.Hit();
        Assert.Equal(new[] { SoundBase.Instance.popup[0], SoundBase.Instance.hit_ball }, SoundBase.Instance.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void PreTutorialOpensWithItsPictureAndStopsIntoTheTutorial()
    {
        Scene.New();
        var picture = new Sprite();
        var tutorial = new GameObject("tutorial");
        Image image = tutorial.AddComponent<Image>();
        ParticleSystem particles = tutorial.AddComponent<ParticleSystem>();
        var pre = tutorial.AddComponent<PreTutorial>();
        pre.pictures = new[] { picture };
        // On its first frame it shows the first picture and starts its particles.
        Engine.Frame();
        Assert.Same(picture, image.sprite);
        Assert.True(particles.isPlaying);
        pre.Stop();
        // Both popup sounds are expected in order, and Stop leaves the game in the tutorial state.
        Assert.Equal(new[] { SoundBase.Instance.popup[0], SoundBase.Instance.popup[1] }, SoundBase.Instance.GetComponent<AudioSource>().oneShots);
        Assert.Equal(GameState.Tutorial, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void SampleInfoDrawsItsTextAndOpensTheLinkOnAClick()
    {
        Scene.New();
        Scene.Add<SampleInfo>("info");
        Engine.Frame();
        // Three controls are drawn and nothing has been opened yet.
        Assert.Equal(3, GUILayout.drawn.Count);
        Assert.Null(Application.openedURL);
        // Clicking the third drawn control opens the link on the next frame.
        GUILayout.click = GUILayout.drawn[2];
        Engine.Frame();
        Assert.Equal("http://itween.pixelplacement.com", Application.openedURL);
    }
}
