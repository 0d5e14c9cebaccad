// The host's part, as Unity would play it on a phone: builds each scene's objects and the prefabs as
// the scene files would, loads "loading", and turns the commands on standard input into taps, keys,
// button presses and contacts; after each command one frame of 1/60 s passes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Sixteen cat templates built once by Prefabs, and HM and IBM get this same array. They never
    /// go through Engine.Live, so they get no Awake or Update and FindGameObjectWithTag can't see
    /// them; only their Instantiate copies act.
    /// </summary>
    static GameObject[] cats = new GameObject[16];
    /// <summary>
    /// The music template is also never live, so HM's search for a BGMUSIC object finds only a copy
    /// made earlier.
    /// </summary>
    static GameObject music;

    /// <summary>
    /// Prefabs runs first because HM's Start reads the background folders it puts in
    /// Engine.resources. Each scene builder makes fresh objects when Engine.Load calls it, and Live
    /// wakes them with Awake. Start then waits for the next frame.
    /// </summary>
    static void Main()
    {
        Prefabs();
        Engine.scenes["loading"] = () => Engine.Live(Script<LM>().gameObject);
        Engine.scenes["cartoon"] = () => Engine.Live(Script<CM>().gameObject);
        Engine.scenes["home"] = () =>
        {
            var hm = Script<HM>();
            hm.C = cats;
            hm.bgmusic = music;
            Engine.Live(hm.gameObject);
        };
        Engine.scenes["itemB"] = ItemB;
        Engine.scenes["itemC"] = ItemC;
        Engine.scenes["menu"] = () =>
        {
            var mnm = Script<MNM>();
            Fill(mnm);
            // These six are reparented under me1 so that hiding me1 hides them too, since
            // activeInHierarchy follows the parent chain.
            foreach (var c in new Component[] { mnm.me1b1, mnm.me1b2, mnm.me1S1on, mnm.me1S1off, mnm.me1S2on, mnm.me1S2off }) c.transform.parent = mnm.me1.transform;
            mnm.bgmusic = music;
            Engine.Live(mnm.gameObject);
        };
        Engine.scenes["game"] = () =>
        {
            var hd = new GameObject("obstacle") { tag = "HD" };
            hd.AddComponent<hdCtrl>();
            hd.transform.position = new Vector3(-1.5f, 4, 0);
            var gm = Script<GM>();
            // The collision template stays out of the scene, and GM copies it while isCollg is
            // set; the obstacle, by contrast, is live from the start.
            gm.collgpf = Plain("collg");
            gm.collgpf.AddComponent<collgCtl>();
            Engine.Live(gm.gameObject, hd);
        };
        Engine.Load("loading");
        // Commands run until input ends or Application.Quit sets Engine.quit.
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }

    static void Do(string[] w)
    {
        if (w.Length == 0) return;
        // Every command advances at least one frame, show and unknown ones included. tap and back
        // set flags that Frame clears at its end, so they last one frame. The other inputs run
        // inside the first frame, after FixedUpdate and before Update.
        var frames = 1;
        Action input = null;
        switch (w[0])
        {
            case "show": Engine.Show(); break;
            case "click": input = () => Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 0); break;
            case "tap": Input.mouse = true; break;
            case "back": Input.escape = true; break;
            case "touch": input = () => Cat()?.SendMessage("OnCollisionEnter2D", new Collision2D()); break;
            case "leave": input = () => Cat()?.SendMessage("OnCollisionExit2D", new Collision2D()); break;
            case "hit":
                // The colliding object is made now, tagged with its own name, and never made live.
                // BroadcastMessage hands its Collider2D to the cat and to the cat's hd and pcrush
                // children.
                var o = new GameObject(w[1]) { tag = w[1] };
                input = () => Cat()?.BroadcastMessage("OnTriggerEnter2D", o.AddComponent<Collider2D>());
                break;
            // Seconds become frames: wait 0.2 gives 0.2 × 60 = 12 frames, and wait 0.001 rounds to
            // 0 and is raised to 1. The invariant culture keeps the dot as the decimal point.
            case "wait": frames = Math.Max(1, (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) * 60)); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
        // Clearing input in the increment limits it to the first frame.
        for (var i = 0; i < frames && !Engine.quit; i++, input = null) Engine.Frame(input);
    }

    static GameObject Cat()
    {
        // This is the first active CAT object in live order, or null, in which case touch, leave
        // and hit do nothing.
        return GameObject.FindGameObjectWithTag("CAT");
    }

    // A button: the public method of that name on the scene's script.
    static void Click(string name, int arg)
    {
        // The first script in live order that declares a public instance method of that name wins;
        // DeclaredOnly ignores inherited ones. Engine.Call passes arg only when the method takes a
        // parameter.
        var b = Engine.live.SelectMany(g => g.comps.OfType<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly) != null);
        if (b == null) Console.WriteLine("no button " + name);
        else Engine.Call(b, name, arg);
    }

    static T Script<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static GameObject Plain(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        return g;
    }

    // An object per UI field, named as the field, under the script's object.
    static void Fill(MonoBehaviour s)
    {
        // Only fields whose type is a Component get an object here. GameObject fields are left for
        // the caller, as ItemB does with bg.
        foreach (var f in s.GetType().GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
        {
            var c = Plain(f.Name, s.transform).AddComponent(f.FieldType);
            f.SetValue(s, c);
        }
    }

    static void Prefabs()
    {
        // Nine piece templates and one NB template, shared by all sixteen pcrush children.
        var ppf = Enumerable.Range(1, 9).Select(i => Plain("p" + i)).ToArray();
        var nb = Plain("NB");
        for (var i = 0; i < 16; i++)
        {
            var c = cats[i] = new GameObject("cat" + i) { tag = "CAT" };
            c.AddComponent<Animator>();
            c.AddComponent<Rigidbody2D>();
            c.AddComponent<AudioSource>();
            c.AddComponent<SpriteRenderer>();
            // The first eight cats get CatCtrl and CatHDcrushCtl, and the other eight get Cat3Ctrl
            // and CatHD3crush, so cats[10] takes the second pair.
            c.AddComponent(i < 8 ? typeof(CatCtrl) : typeof(Cat3Ctrl));
            var hd = Plain("hd", c.transform);
            hd.AddComponent<AudioSource>();
            hd.AddComponent(i < 8 ? typeof(CatHDcrushCtl) : typeof(CatHD3crush));
            var p = Plain("pcrush", c.transform);
            p.AddComponent<AudioSource>();
            var pc = p.AddComponent<CatPcrushCtl>();
            pc.ppf = ppf;
            pc.NBpf = nb;
        }
        music = new GameObject("bgmusic") { tag = "BGMUSIC" };
        music.AddComponent<AudioSource>();
        music.AddComponent<HMmusic>().bgmc = Enumerable.Range(0, 3).Select(i => new AudioClip("bgm" + i)).ToArray();
        var parts = new[] { typeof(bg1sky), typeof(bg2cloud), typeof(bg3forest1), typeof(bg4forest2), typeof(bg5ground), typeof(bg6building) };
        // Each folder gets the six layers in the order HM indexes them, sky at 0 through building
        // at 5. Names drop the type's first three letters, so bg4forest2 in folder bg2 becomes
        // bg2forest2.
        foreach (var folder in new[] { "bg1", "bg2" })
            Engine.resources[folder] = parts.Select(t =>
            {
                var g = Plain(folder + t.Name.Substring(3));
                g.AddComponent(t);
                return g;
            }).ToArray();
    }

    static void ItemB()
    {
        var ibm = Script<IBM>();
        Fill(ibm);
        // These eight start hidden, and the two texts below move under their panels so they hide
        // with them.
        foreach (var c in new Component[] { ibm.quit, ibm.GetItem, ibm.GetItemFail, ibm.saveItemFail2, ibm.BbuyB, ibm.CbuyB, ibm.BbuyT, ibm.CbuyT }) c.gameObject.SetActive(false);
        ibm.getitemtext.transform.parent = ibm.GetItem.transform;
        ibm.getitemfailtext.transform.parent = ibm.GetItemFail.transform;
        ibm.bg = new[] { Plain("bg0", ibm.transform), Plain("bg1", ibm.transform) };
        foreach (var g in ibm.bg) g.SetActive(false);
        ibm.C = cats;
        ibm.newbgmusic = music;
        ibm.nabieff = Plain("nabieff");
        Engine.Live(ibm.gameObject);
    }

    static void ItemC()
    {
        var im = Script<IM>();
        Fill(im);
        im.bgpf1 = Enumerable.Range(1, 5).Select(i => Plain("backdrop" + i)).ToArray();
        im.catpf = Enumerable.Range(0, 7).Select(i => Plain("icat" + i)).ToArray();
        im.cmpf = Enumerable.Range(0, 7).Select(i => Plain("cm" + i)).ToArray();
        // Both template sets carry ICMcatCtrl, so cm and cat copies are removed together.
        foreach (var g in im.catpf.Concat(im.cmpf)) g.AddComponent<ICMcatCtrl>();
        im.flypf = Plain("fly");
        im.shadowPrefab = Plain("shadow");
        im.shadowPrefab.AddComponent<effectCtrl>();
        var cam = Script<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        cam.gameObject.AddComponent<ICMcameraCtrl>();
        Engine.Live(im.gameObject, cam.gameObject);
    }
}
