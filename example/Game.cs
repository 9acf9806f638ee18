// The engine's part of the game: builds its three scenes from the classes of src/, as the editor's
// scenes would, registers them with the stand-in's scene loading, and runs frames at 60 a second
// for the commands read from standard input. Art and sound are blank, named placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public static class Game
{
    public const float FrameTime = 1f / 60;

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Load("MainMenu");
        string line;
        while((line = Console.ReadLine()) != null){
            try{
                Run(line);
            }catch(FormatException){
                Console.WriteLine("not a number: " + line);
            }
        }
    }

    // Registers the scenes and opens one, as the engine does at start.
    public static void Load(string scene)
    {
        Host.scenes["MainMenu"] = () => { Console.WriteLine("scene MainMenu"); MainMenu(); };
        Host.scenes["Reception"] = () => { Console.WriteLine("scene Reception"); Reception(); };
        Host.scenes["Final"] = () => { Console.WriteLine("scene Final"); Final(); };
        Input.axes.Clear();
        Host.Open(scene);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if(w.Length == 0){
            return;
        }
        switch(w[0] + w.Length){
            case "click1":
                GameObject menu = Host.Find("Menu");
                if(menu == null){
                    Console.WriteLine("no Menu in this scene");
                    return;
                }
                menu.GetComponent<Menu>().click();
                Frames(1);
                return;
            case "axis3":
                Input.axes[w[1]] = float.Parse(w[2]);
                Frames(1);
                return;
            case "scroll2":
                Input.axes["Mouse ScrollWheel"] = float.Parse(w[1]);
                Frames(1);
                Input.axes["Mouse ScrollWheel"] = 0;
                return;
            case "press1":
                Input.down = "PickUp";
                Frames(1);
                return;
            case "wait2":
                Frames((int)Math.Round(float.Parse(w[1]) / FrameTime));
                return;
            case "show2":
            case "touch3":
            case "leave3":
            case "bump3":
                GameObject a = Host.Find(w[1]);
                GameObject b = Host.Find(w[w.Length - 1]);
                if(a == null || b == null){
                    Console.WriteLine("no object named " + (a == null ? w[1] : w[2]));
                }else if(w[0] == "show"){
                    Console.WriteLine(Show(a));
                }else{
                    Contact(w[0], a, b);
                    Contact(w[0], b, a);
                    Frames(1);
                }
                return;
        }
        Console.WriteLine("unknown command: " + line);
    }

    static void Frames(int count)
    {
        for(int i = 0; i < count; i++){
            Host.Frame(FrameTime);
        }
    }

    // Tells self that other touches it, stops touching it, or runs into it.
    static void Contact(string kind, GameObject self, GameObject other)
    {
        Collider hit = other.GetComponent<Collider>();
        if(kind == "bump"){
            self.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
        }else if(kind == "leave"){
            self.SendMessage("OnTriggerExit", hit);
        }else{
            self.SendMessage("OnTriggerEnter", hit);
            self.SendMessage("OnTriggerStay", hit);
        }
    }

    static string Show(GameObject go)
    {
        Transform t = go.transform;
        string s = go.name + (go.activeSelf ? " active" : " inactive") + " position " + t.position
                   + " rotation " + t.rotation.eulerAngles + " scale " + t.localScale;
        if(t is RectTransform rect){
            s += " anchoredPosition " + rect.anchoredPosition;
        }
        foreach(Component c in go.GetComponents<Component>()){
            s += "\n  " + c.GetType().Name + " " + Fields(c);
        }
        return s;
    }

    static string Fields(object value)
    {
        List<string> parts = new List<string>();
        foreach(FieldInfo f in value.GetType().GetFields()){
            parts.Add(f.Name + "=" + Format(f.GetValue(value)));
        }
        return parts.Count == 0 ? "" : "{" + string.Join(", ", parts) + "}";
    }

    // Numbers, text, vectors and colours as they are, lists item by item, objects by name, and
    // assets and plain classes with their fields.
    static string Format(object value)
    {
        if(value == null || value is UnityEngine.Object o && o == null){
            return "null";
        }
        if(value is string || value is ValueType){
            return value.ToString();
        }
        if(value is IEnumerable items){
            List<string> parts = new List<string>();
            foreach(object item in items){
                parts.Add(Format(item));
            }
            return "[" + string.Join(", ", parts) + "]";
        }
        if(value is Component c){
            return c.gameObject.name;
        }
        if(value is GameObject g){
            return g.name;
        }
        return (value is UnityEngine.Object asset ? asset.name : "") + Fields(value);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if(parent != null){
            go.transform.parent = parent.transform;
        }
        return go;
    }

    // Makes an object that the player can touch or run into.
    static GameObject Solid(string name, string tag, GameObject parent = null)
    {
        GameObject go = Make(name, parent, tag);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static Image NewImage(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.parent = parent.transform;
        return go.AddComponent<Image>();
    }

    static Key NewKey(string name, string code, GameObject parent)
    {
        Key key = Solid(name, "PickUp", parent).AddComponent<Key>();
        key.code = code;
        return key;
    }

    static Door NewDoor(string name, params string[] codes)
    {
        Door door = Solid(name, "Door").AddComponent<Door>();
        door.ASs = door.gameObject.AddComponent<AudioSource>();
        door.CorrectSound = new AudioClip { name = "Correct" };
        foreach(string code in codes){
            door.codes.Add(code);
            door.unlocked.Add(false);
        }
        return door;
    }

    static Dialog NewDialog(GameObject go, playerMove player, Text text, Animator ui, bool animate, params string[] lines)
    {
        Dialog dialog = go.AddComponent<Dialog>();
        dialog.Lines = lines;
        dialog.LinesClip = new AudioClip[lines.Length];
        for(int i = 0; i < lines.Length; i++){
            dialog.LinesClip[i] = new AudioClip { name = go.name + "Line" + i };
        }
        dialog.UIText = text;
        dialog.UIAnim = ui;
        dialog.PM = player;
        dialog.ASS = go.AddComponent<AudioSource>();
        dialog.DoAnimate = animate;
        return dialog;
    }

    static Dimension NewDimension(string name, float low, float high)
    {
        return new Dimension { RoomRoot = Make(name), rangeLow = low, rangeHigh = high };
    }

    static void MainMenu()
    {
        Make("Menu").AddComponent<Menu>();
    }

    static void Reception()
    {
        GameObject player = Solid("Player", "Player");
        player.AddComponent<Rigidbody>();
        playerMove move = player.AddComponent<playerMove>();
        move.anim = player.AddComponent<Animator>();
        move.PlayerMoveSpeed = 3;
        GrabObject grab = player.AddComponent<GrabObject>();

        Radio radio = Make("Radio").AddComponent<Radio>();
        radio.Frequency = 15;
        radio.Multiplier = 10;
        radioUI readout = Make("RadioUI").AddComponent<radioUI>();
        readout.rad = radio;
        readout.Slider = NewImage("Slider", readout.gameObject);
        readout.Dial = NewImage("Dial", readout.gameObject);

        Room room = Make("Room").AddComponent<Room>();
        grab.dimensions = room;
        room.radio = radio;
        room.Dimensions = new Dimension[] { NewDimension("Dimension0", 0, 30), NewDimension("Dimension1", 35, 65), NewDimension("Dimension2", 70, 100) };
        GameObject noise = Make("Static");
        room.StaticNoise = noise.AddComponent<SpriteRenderer>();
        room.StaticSound = noise.AddComponent<AudioSource>();
        room.ppb = room.gameObject.AddComponent<PostProcessingBehaviour>();
        room.ppb.profile = new PostProcessingProfile { name = "Profile" };
        room.floor1 = new Texture2D { name = "floor1" };
        room.floor2 = new Texture2D { name = "floor2" };
        room.floor3 = new Texture2D { name = "floor3" };
        room.wall1 = new Texture2D { name = "wall1" };
        room.wall2 = new Texture2D { name = "wall2" };
        room.wall3 = new Texture2D { name = "wall3" };
        room.pain1 = new Texture2D { name = "pain1" };
        room.pain2 = new Texture2D { name = "pain2" };
        room.pain3 = new Texture2D { name = "pain3" };
        room.floorMat = new Material { name = "Floor" };
        room.wallMat = new Material { name = "Wall" };
        room.paintingMaterial = new Material { name = "Painting" };
        room.mats.Add(room.floorMat);
        room.mats.Add(room.wallMat);
        room.mats.Add(room.paintingMaterial);
        for(int i = 0; i < 9; i++){
            room.color.Add(new Color(i / 9f, 1 - i / 9f, 0.5f, 1));
        }

        Make("Knob").AddComponent<Knob>().radio = radio;
        RotateFromKnob needle = Make("Needle").AddComponent<RotateFromKnob>();
        needle.radio = radio;
        needle.LowFreqRange = 0;
        needle.HighFreqRange = 100;
        needle.LowRot = new Vector3(0, -90, 0);
        needle.HighRot = new Vector3(0, 90, 0);
        ShoveFromKnob1 shutter = Make("Shutter").AddComponent<ShoveFromKnob1>();
        shutter.radio = radio;
        shutter.LowFreqRange = 0;
        shutter.HighFreqRange = 100;
        shutter.LowRot = new Vector3(-1, 0, 0);
        shutter.HighRot = new Vector3(1, 0, 0);

        GameObject ui = Make("UI");
        Animator uiAnim = ui.AddComponent<Animator>();
        Text text = Make("DialogText", ui).AddComponent<Text>();
        FirstRoom intro = Make("Intro").AddComponent<FirstRoom>();
        intro.dialog1 = NewDialog(Make("Dialog1", ui), move, text, uiAnim, true, "Where is this?", "The radio hums.");
        intro.dialog2 = NewDialog(Make("Dialog2", ui), move, text, uiAnim, true, "The room changed!", "Other stations, other rooms.");
        intro.UIAnim = uiAnim;
        intro.PlayerAnim = move.anim;
        intro.PessSpace = NewImage("PressSpace", ui);
        intro.radio = radio;

        NewKey("Key", "A", room.Dimensions[0].RoomRoot);
        NewDoor("Door", "A");
        Door elevator = NewDoor("Elevator", "B", "C");
        elevator.isElevator = true;
        elevator.leftDoor = Make("LeftDoor", elevator.gameObject);
        elevator.rightDoor = Make("RightDoor", elevator.gameObject);
        NewKey("KeyB", "B", room.Dimensions[2].RoomRoot);

        Safe safe = Solid("Safe", "Safe").AddComponent<Safe>();
        safe.code = "S";
        safe.dimension = 1;
        safe.SpawnPosition = new Vector3(0, 1, 0);
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        safe.contents = NewKey("KeyC", "C", prefabs).gameObject;
        NewKey("SafeKey", "S", room.Dimensions[1].RoomRoot);
        Cake cake = Make("Cake").AddComponent<Cake>();
        cake.safe = safe;
        cake.cake = Make("WholeCake", cake.gameObject);
        cake.lid = Make("Lid", cake.gameObject);
        cake.newCake = Make("NewCake", cake.gameObject);
        cake.eatenCake = Make("EatenCake", cake.gameObject);
        cake.Keyhole = Make("Keyhole", cake.gameObject);
        cake.lid.SetActive(false);
        cake.newCake.SetActive(false);
        cake.eatenCake.SetActive(false);

        PipeValve valve1 = Solid("Valve1", "Pressable", Make("Pipes", room.Dimensions[1].RoomRoot)).AddComponent<PipeValve>();
        PipeValveFreq valve2 = Make("Valve2").AddComponent<PipeValveFreq>();
        valve2.radio = radio;
        valve2.desiredFrequency = 50;
        PipeManager pipes = Make("PipeManager").AddComponent<PipeManager>();
        pipes.Valves = new PipeManager.Valve[] {
            new PipeManager.Valve { ValveScript = valve1, SteamPuffs = Make("Steam1") },
            new PipeManager.Valve { ValveScript = valve2, SteamPuffs = Make("Steam2") }
        };
        pipes.Valves[0].SteamPuffs.SetActive(false);
        pipes.Valves[1].SteamPuffs.SetActive(false);
        pipes.door = NewDoor("PipeDoor");

        TV tv = Make("TV").AddComponent<TV>();
        tv.spotlight = Make("Spotlight", tv.gameObject).AddComponent<Light>();
        tv.mat = new Material { name = "Screen" };
        tv.rad = radio;
        GameObject rat = Make("Rat");
        rat.AddComponent<Rigidbody>();
        rat.AddComponent<RatController>();
        GameObject roach = Make("Roach");
        roach.AddComponent<Rigidbody>();
        roach.AddComponent<RoachController>();
        Make("Ghost").AddComponent<Float>();
        GameObject plant = Make("Plant");
        plant.AddComponent<Animator>();
        plant.AddComponent<AnimationRandomOffsetter>();
        Solid("Spike", "Spike");
        Solid("Exit", "Untagged").AddComponent<NextLevel>().levelName = "Final";
    }

    static void Final()
    {
        GameObject player = Make("Player");
        playerMove move = player.AddComponent<playerMove>();
        move.anim = player.AddComponent<Animator>();
        move.enabled = false;
        GameObject canvas = Make("Canvas");
        FinalYes ending = Make("Ending").AddComponent<FinalYes>();
        ending.playerAnim = move.anim;
        ending.Canvas = canvas;
        Text text = Make("Text", canvas).AddComponent<Text>();
        ending.dialog1 = NewDialog(Make("Dialog", canvas), move, text, canvas.AddComponent<Animator>(), false, "Out at last.", "Thanks for playing.");
    }
}
