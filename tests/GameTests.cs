/*
 * Tests find scene objects by name through Host.Find, pull components with Get, and feed command
 * strings such as scroll, wait, axis, touch, leave, bump, press and click through Run, which hands
 * each one to Game.Run in turn. Every assertion then reads fields on components or transforms. The
 * expected numbers follow from the scene's starting state, such as a radio frequency of 15.
 * Commands run in the order given, and each one acts on the state the one before it left.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test loads a scene of the example and drives it with the example's commands.
public class GameTests
{
    /// <summary>
    /// A single step of 0.0167 seconds, about a sixtieth of a second, used where a test checks one
    /// frame of easing or motion.
    /// </summary>
    const string Frame = "wait 0.0167";

    /// <summary>
    /// Finds the named object in the loaded scene and returns its component of type T.
    /// </summary>
    static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    static void Run(params string[] lines)
    {
        foreach(string line in lines){
            Game.Run(line);
        }
    }

    [Fact]
    public void WheelTunesRadioWithinRange()
    {
        Game.Load("Reception");
        Radio radio = Get<Radio>("Radio");
        // The radio starts at 15 and one scroll unit adds 10, so 15 + 10 = 25.
        Run("scroll 1");
        Assert.Equal(25, radio.Frequency);
        // 25 + 100 = 125 is held at the top of the range, 100.
        Run("scroll 10");
        Assert.Equal(100, radio.Frequency);
        // 100 - 200 = -100 is held at the bottom, 0.
        Run("scroll -20");
        Assert.Equal(0, radio.Frequency);
    }

    [Fact]
    public void ReadoutFollowsFrequency()
    {
        Game.Load("Reception");
        RectTransform slider = Get<Image>("Slider").rectTransform;
        Run(Frame);
        // Frequency 15 puts the slider at 1166.242 and the dial at 1341.151 degrees.
        Assert.Equal(1166.242f * 4 / 60, slider.anchoredPosition.x, 2);
        Run("wait 5");
        // After five seconds the slider has settled on its target to within a tenth.
        Assert.Equal(1166.242f, slider.anchoredPosition.x, 1);
        // Euler angles read back within 0 to 360, so the dial's 1341.151 degrees shows as 1341.151
        // - 1080 = 261.151.
        Assert.Equal(1341.151f - 3 * 360, Get<Image>("Dial").rectTransform.localEulerAngles.z, 1);
    }

    [Fact]
    public void FrequencyPicksDimensionAndNoise()
    {
        Game.Load("Reception");
        Room room = Get<Room>("Room");
        SpriteRenderer noise = Get<SpriteRenderer>("Static");
        // 15 + 35 = 50 selects the second of the three dimensions, with its textures and colour
        // slots 3 and 5, no visible static and the static sound at 0.1.
        Run("scroll 3.5", "wait 2");
        Assert.False(room.Dimensions[0].RoomRoot.activeSelf);
        Assert.True(room.Dimensions[1].RoomRoot.activeSelf);
        Assert.False(room.Dimensions[2].RoomRoot.activeSelf);
        Assert.Same(room.floor2, room.floorMat.mainTexture);
        Assert.Same(room.wall2, room.wallMat.mainTexture);
        Assert.Same(room.pain2, room.paintingMaterial.mainTexture);
        Assert.Equal(room.color[3], room.floorMat.color);
        Assert.Equal(room.color[5], room.paintingMaterial.color);
        Assert.Equal(0, noise.color.a, 3);
        Assert.Equal(0.1f, room.StaticSound.volume, 3);
        // At 50 + 10 = 60 the static is fully shown and loud, and grain and chromatic aberration
        // are raised to 1 and 2.
        Run("scroll 1", "wait 2");
        Assert.Equal(1, noise.color.a, 3);
        Assert.Equal(1, room.ppb.profile.grain.settings.intensity, 3);
        Assert.Equal(2, room.ppb.profile.chromaticAberration.settings.intensity, 3);
        Assert.Equal(1, room.StaticSound.volume, 3);
        // At 60 - 28 = 32 neither of the first two dimensions is shown, and the static alpha is
        // set to 255.
        Run("scroll -2.8");
        Assert.False(room.Dimensions[0].RoomRoot.activeSelf || room.Dimensions[1].RoomRoot.activeSelf);
        Assert.Equal(255, noise.color.a);
    }

    [Fact]
    public void KnobNeedleAndShutterFollowRadio()
    {
        Game.Load("Reception");
        Transform needle = Host.Find("Needle").transform;
        Run(Frame);
        // At frequency 15 the needle aims for -63 degrees and moves 4/60 of the way in one frame,
        // which reads as 360 - 4.2 = 355.8.
        Assert.Equal(360 - 63 * 4f / 60, needle.localEulerAngles.y, 2);
        // At 15 + 25 = 40, after five seconds of easing, the knob rests at -10 degrees (350), the
        // needle at -18 (342) and the shutter at x -0.2.
        Run("scroll 2.5", "wait 5");
        Assert.Equal(350, Host.Find("Knob").transform.localEulerAngles.y, 2);
        Assert.Equal(342, needle.localEulerAngles.y, 2);
        Assert.Equal(-0.2f, Host.Find("Shutter").transform.localPosition.x, 3);
    }

    [Fact]
    public void PlayerWalksOnlyWhenEnabled()
    {
        Game.Load("Reception");
        GameObject player = Host.Find("Player");
        playerMove move = player.GetComponent<playerMove>();
        Rigidbody body = player.GetComponent<Rigidbody>();
        // MoveEnabled starts false, so input leaves the player at the origin.
        Run("axis Horizontal 1");
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        move.MoveEnabled = true;
        Run("axis Horizontal 1");
        Assert.Equal(0.05f, player.transform.position.x, 4);
        // Scale x follows the sign of the horizontal input: 1 for right, -1 for left.
        Assert.Equal(1, player.transform.localScale.x);
        Assert.Equal("RunBack", move.anim.state);
        Run("axis Vertical -1");
        // Horizontal 1 with vertical -1 gives a velocity of 3 on x and -3 on z.
        Assert.Equal(new Vector3(3, 0, -3), body.velocity);
        Assert.Equal("RunForward", move.anim.state);
        Run("axis Horizontal -1");
        Assert.Equal(-1, player.transform.localScale.x);
        Run("axis Vertical 0");
        Assert.Equal("Run", move.anim.state);
        // When input stops, the idle state follows the last vertical direction: Idle after -1,
        // BackIdle after +1.
        Run("axis Horizontal 0");
        Assert.Equal("Idle", move.anim.state);
        Run("axis Vertical 1", "axis Vertical 0");
        Assert.Equal("BackIdle", move.anim.state);
    }

    [Fact]
    public void SpikeReloadsLevel()
    {
        Game.Load("Reception");
        GameObject player = Host.Find("Player");
        // Touching the key leaves the player alive, and the frequency is raised to 25 so that the
        // reload's return to 15 can be seen.
        Run("scroll 1", "touch Player Key");
        Assert.True(player != null);
        Run("touch Player Spike");
        // The destroyed player compares equal to null, and the reloaded scene's new radio is back
        // at 15.
        Assert.True(player == null);
        Assert.Equal("Reception", SceneManager.GetActiveScene().name);
        Assert.Equal(15, Get<Radio>("Radio").Frequency);
    }

    [Fact]
    public void PlayerCarriesAndDropsKey()
    {
        Game.Load("Reception");
        Transform player = Host.Find("Player").transform;
        Transform key = Host.Find("Key").transform;
        // Touching the key and pressing parents it to the player, so it follows when the player
        // moves.
        Run("touch Player Key", "press");
        Assert.Same(player, key.parent);
        player.position = new Vector3(2, 0, 0);
        // With the player at (2, 0, 0), the key sits 0.1 above it and 1.15 ahead on z.
        Assert.Equal(new Vector3(2, 0.1f, 1.15f), key.position);
        Run("press");
        Assert.Null(key.parent);
        // Dropping keeps x and z and sets y to -0.334.
        Assert.Equal(new Vector3(2, -0.334f, 1.15f), key.position);
        // Once the player has left the key, pressing no longer picks it up.
        Run("leave Player Key", "press");
        Assert.Null(key.parent);
    }

    [Fact]
    public void PressTogglesValveWhileParentActive()
    {
        Game.Load("Reception");
        PipeValve valve = Get<PipeValve>("Valve1");
        // Each press toggles the valve, and while it is on its y scale is flipped to -1.
        Run("touch Player Valve1", "press");
        Assert.True(valve.Active);
        Assert.Equal(-1, valve.transform.localScale.y);
        Run("press");
        Assert.False(valve.Active);
        // With the Pipes parent inactive, presses no longer reach the valve.
        Host.Find("Pipes").SetActive(false);
        Run("press");
        Assert.False(valve.Active);
    }

    [Fact]
    public void KeysOpenDoorsWithTheirCodes()
    {
        Game.Load("Reception");
        Door door = Get<Door>("Door");
        Door elevator = Get<Door>("Elevator");
        GameObject key = Host.Find("Key");
        // The door starts turned to 90 degrees so that its swing can be checked below.
        door.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The first key matches neither elevator code, so the elevator stays shut and the player
        // still holds the key.
        Run("touch Player Key", "press", "leave Player Key", "bump Player Elevator");
        Assert.False(elevator.open);
        Assert.Same(key, Get<GrabObject>("Player").heldObject);
        // This key's code fits the door: the key is destroyed, the door opens, its collider
        // becomes a trigger and the correct sound starts.
        Run("bump Player Door");
        Assert.True(key == null);
        Assert.True(door.open);
        Assert.True(door.GetComponent<BoxCollider>().isTrigger);
        Assert.Same(door.CorrectSound, door.ASs.clip);
        Assert.True(door.ASs.isPlaying);
        // Clearing the flag shows that the sound is not started again while the door swings.
        door.ASs.isPlaying = false;
        Run("wait 3");
        Assert.False(door.ASs.isPlaying);
        // Over three seconds the door turns from 90 to 220 degrees, 130 in all.
        Assert.Equal(220, door.transform.rotation.eulerAngles.y, 2);
        Run("touch Player KeyB", "press", "leave Player KeyB", "bump Player Elevator");
        // The elevator has two locks, and KeyB opens only the first, so it stays shut.
        Assert.Equal(new bool[] { true, false }, elevator.unlocked);
        Assert.False(elevator.open);
        // The safe key opens the safe, which spawns KeyC(Clone), and that key opens the second
        // lock.
        Run("touch Player SafeKey", "press", "leave Player SafeKey", "bump Player Safe");
        Run("touch Player KeyC(Clone)", "press", "bump Player Elevator", "wait 1");
        Assert.True(elevator.open);
        // One second after opening, each elevator door has slid out to between 1.3 and 1.36 from
        // the middle.
        Assert.InRange(elevator.leftDoor.transform.localPosition.x, -1.36f, -1.3f);
        Assert.InRange(elevator.rightDoor.transform.localPosition.x, 1.3f, 1.36f);
    }

    [Fact]
    public void SafeKeyUnlocksSafeAndCake()
    {
        Game.Load("Reception");
        Safe safe = Get<Safe>("Safe");
        // Placing the safe at (4, 0, 0) fixes where its contents appear.
        safe.transform.position = new Vector3(4, 0, 0);
        // A key with another code leaves the safe locked.
        Run("touch Player Key", "press", "leave Player Key", "bump Player Safe");
        Assert.False(safe.unlocked);
        // The first press drops the held key before the safe key is picked up.
        Run("press", "touch Player SafeKey", "press", "bump Player Safe");
        Assert.True(safe.unlocked);
        Transform contents = Host.Find("KeyC(Clone)").transform;
        Assert.Same(Host.Find("Dimension1").transform, contents.parent);
        // The spawned key is put under Dimension1, one unit above the safe and tipped to 315
        // degrees on x, and it carries code C.
        Assert.Equal(new Vector3(4, 1, 0), contents.position);
        Assert.Equal(315, contents.rotation.eulerAngles.x, 2);
        Assert.Equal("C", contents.GetComponent<Key>().code);
        // Opening hides the whole cake and the keyhole and shows the lid, the new cake and the
        // eaten cake.
        Assert.False(Host.Find("WholeCake").activeSelf || Host.Find("Keyhole").activeSelf);
        Assert.True(Host.Find("Lid").activeSelf && Host.Find("NewCake").activeSelf && Host.Find("EatenCake").activeSelf);
    }

    [Fact]
    public void ValvesOpenPipeDoorAfterTwoSeconds()
    {
        Game.Load("Reception");
        PipeManager pipes = Get<PipeManager>("PipeManager");
        // At frequency 50, valve 1 of the manager's list is already on, but Steam2 stays off until
        // the player turns Valve1.
        Run("scroll 3.5");
        Assert.True(pipes.Valves[1].ValveScript.Active);
        Assert.False(Host.Find("Steam2").activeSelf);
        // One second after the press both steam jets run, yet the door is still shut.
        Run("touch Player Valve1", "press", "wait 1");
        Assert.True(Host.Find("Steam1").activeSelf && Host.Find("Steam2").activeSelf);
        Assert.False(pipes.door.open);
        // By 2.1 seconds the valves have stayed open for more than two seconds, so the puzzle
        // completes, the door opens and its collider is switched off.
        Run("wait 1.1");
        Assert.True(pipes.PipeComplete && pipes.door.open);
        Assert.False(pipes.door.GetComponent<BoxCollider>().enabled);
        // Moving to 51 turns that valve and its steam off again.
        Run("scroll 0.1");
        Assert.False(pipes.Valves[1].ValveScript.Active);
        Assert.False(Host.Find("Steam2").activeSelf);
    }

    [Fact]
    public void PipeDoorStaysShutWhenValveClosesEarly()
    {
        Game.Load("Reception");
        // Closing the valve after one second, before the two seconds are up, keeps the door shut
        // even three seconds later.
        Run("scroll 3.5", "touch Player Valve1", "press", "wait 1", "press", "wait 3");
        Assert.False(Get<PipeManager>("PipeManager").door.open);
    }

    [Fact]
    public void DialogRevealsLinesAndFreesPlayer()
    {
        Game.Load("Final");
        Dialog dialog = Get<Dialog>("Dialog");
        Run("wait 1.1");
        string shown = dialog.UIText.text;
        Run(Frame);
        Assert.Equal(dialog.Lines[0].Substring(0, shown.Length + 1), dialog.UIText.text);
        Assert.Equal("OpenTextBox", dialog.UIAnim.state);
        Assert.Equal("EndingIdle", dialog.PM.anim.state);
        Assert.Same(dialog.LinesClip[0], dialog.ASS.clip);
        Assert.False(dialog.PM.MoveEnabled);
        Run("wait 1");
        Assert.Equal(dialog.Lines[0], dialog.UIText.text);
        Run("press");
        Assert.Same(dialog.LinesClip[1], dialog.ASS.clip);
        Assert.Equal(dialog.Lines[1].Substring(0, 2), dialog.UIText.text);
        Run("press");
        Assert.False(dialog.enabled);
        Assert.Equal("CloseTextBox", dialog.UIAnim.state);
        Assert.True(dialog.PM.MoveEnabled);
    }

    [Fact]
    public void IntroRunsDialogsAndTutorial()
    {
        Game.Load("Reception");
        Animator ui = Get<Animator>("UI");
        Image prompt = Get<Image>("PressSpace");
        // In the first frame the player plays its intro animation, and after 4.1 seconds the first
        // text box opens and the space prompt shows.
        Run(Frame);
        Assert.Equal("IntroAnim", Get<Animator>("Player").state);
        Run("wait 4.1");
        Assert.Equal("OpenTextBox", ui.state);
        Assert.Equal("ListenIdle", Get<Animator>("Player").state);
        Assert.Equal(255, prompt.color.a);
        // Two presses reach the scroll tutorial, hide the prompt and enable movement.
        Run("press", "press");
        Assert.Equal("ScrollTut", ui.state);
        Assert.Equal(0, prompt.color.a);
        Assert.True(Get<playerMove>("Player").MoveEnabled);
        // The scroll tutorial waits for a scroll, not for time.
        Run("wait 1");
        Assert.Equal("ScrollTut", ui.state);
        // One frame after scrolling, the next text box and the prompt appear, and two more presses
        // lead to the Tut state.
        Run("scroll 1", Frame);
        Assert.Equal("OpenTextBox", ui.state);
        Assert.Equal(255, prompt.color.a);
        Run("press", "press");
        Assert.Equal("Tut", ui.state);
        Assert.Equal(0, prompt.color.a);
    }

    [Fact]
    public void EndingReturnsToMenu()
    {
        Game.Load("Final");
        // The two presses end the dialog, hide the Canvas and start the player's Ending animation.
        Run("wait 1.1", "press", "press");
        Assert.False(Host.Find("Canvas").activeSelf);
        Assert.Equal("Ending", Get<Animator>("Player").state);
        // The menu loads between 15.9 and 16.1 seconds after that.
        Run("wait 15.9");
        Assert.Equal("Final", SceneManager.GetActiveScene().name);
        Run("wait 0.2");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuClickLoadsReception()
    {
        Game.Load("MainMenu");
        Run("click");
        Assert.Equal("Reception", SceneManager.GetActiveScene().name);
        Assert.True(Host.Find("Player") != null);
    }

    [Fact]
    public void ExitTakesOnlyPlayerToFinal()
    {
        Game.Load("Reception");
        // Only the player triggers the exit, so another object touching it leaves the scene
        // unchanged.
        Run("touch Key Exit");
        Assert.Equal("Reception", SceneManager.GetActiveScene().name);
        Run("touch Player Exit");
        Assert.Equal("Final", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AmbientThingsMoveWithinBounds()
    {
        Game.Load("Reception");
        Transform ghost = Host.Find("Ghost").transform;
        Material screen = Get<TV>("TV").mat;
        Rigidbody rat = Get<Rigidbody>("Rat");
        Rigidbody roach = Get<Rigidbody>("Roach");
        bool roachMoved = false;
        // 600 frames, about ten seconds, with the bounds checked on every frame.
        for(int i = 0; i < 600; i++){
            float y = ghost.position.y;
            float offset = screen.mainTextureOffset.x;
            Run(Frame);
            // The ghost moves 0.002 up or down each frame.
            Assert.Equal(0.002f, Math.Abs(ghost.position.y - y), 4);
            // The TV texture offset advances 0.1 per frame, except on the first frame after
            // loading.
            Assert.Equal(i == 0 ? 0 : 0.1f, screen.mainTextureOffset.x - offset, 3);
            Assert.InRange(Get<Light>("Spotlight").intensity, 0.5f, 4.5f);
            // The rat moves up to 2 along x and 0.2 along z, and the roach up to 1 on each axis.
            Assert.True(Math.Abs(rat.velocity.x) <= 2 && Math.Abs(rat.velocity.z) <= 0.2f);
            Assert.True(Math.Abs(roach.velocity.x) <= 1 && Math.Abs(roach.velocity.z) <= 1);
            float speed = (float)Math.Sqrt(roach.velocity.x * roach.velocity.x + roach.velocity.z * roach.velocity.z);
            if(speed > 0){
                // Whenever the roach moves, its forward axis matches the direction of its flat
                // velocity.
                Vector3 facing = roach.transform.rotation * new Vector3(0, 0, 1);
                Assert.Equal(roach.velocity.x / speed, facing.x, 3);
                Assert.Equal(roach.velocity.z / speed, facing.z, 3);
                roachMoved = true;
            }
        }
        // The roach must be seen moving on at least one frame, and the plant's animation speed
        // lies between 1 and 2.
        Assert.True(roachMoved);
        Assert.InRange(Get<Animator>("Plant").speed, 1, 2);
    }
}
