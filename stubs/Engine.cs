// Stand-in for the Unity player's loop, for the example program that plays the host: the live objects,
// Awake, Start, FixedUpdate, Update, coroutines and LateUpdate each frame of 1/60 s, scene loads at the
// end of the frame that asked, Resources, and the screen printed as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, Object[]> resources = new Dictionary<string, Object[]>();
        public static bool quit;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static string scene, next;
        static readonly List<Coroutine> cos = new List<Coroutine>();
        static int frame;

        // Puts a built or copied object and its children into the scene and wakes them.
        public static void Live(params GameObject[] roots)
        {
            foreach (var r in roots)
            {
                var all = Tree(r).ToList();
                live.AddRange(all);
                // Awake runs here at once for every script in the tree, inactive objects included.
                // Unity calls Awake only when the object is active in the hierarchy, and defers it
                // until activation otherwise.
                foreach (var b in all.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList()) Call(b, "Awake");
            }
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));
        }

        internal static GameObject Clone(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name + (parent == null ? "(Clone)" : "")) { tag = o.tag, active = o.active };
            c.comps = o.comps.Select(k => k.Copy()).ToList();
            foreach (var k in c.comps)
            {
                k.gameObject = c;
                if (k is MonoBehaviour b) b.started = false;
            }
            c.transform = c.GetComponent<Transform>();
            c.transform.children = new List<Transform>();
            c.transform.up = null;
            c.transform.parent = parent;
            foreach (var t in o.transform.children) Clone(t.gameObject, c.transform);
            return c;
        }

        internal static void Kill(GameObject g)
        {
            if (g.dead) return;
            g.transform.parent = null;
            foreach (var d in Tree(g).ToList())
            {
                d.dead = true;
                live.Remove(d);
            }
        }

        internal static void Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || b.gameObject.dead) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static Coroutine Run(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) cos.Add(c);
            return c;
        }

        static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
            c.frame = frame;
            c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }

        static List<MonoBehaviour> Scripts()
        {
            return live.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string method)
        {
            foreach (var b in Scripts()) if (b.started) Call(b, method);
        }

        static void Starts()
        {
            foreach (var b in Scripts()) if (!b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        // The host's input (contacts, button presses) comes after the physics step, before Update.
        public static void Frame(Action input)
        {
            frame++;
            Time.time += Time.deltaTime;
            Starts();
            // FixedUpdate runs exactly once per frame while timeScale is above zero. Unity runs it
            // as many times as its fixed timestep fits into the elapsed time.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Starts();
            input?.Invoke();
            Each("Update");
            foreach (var c in cos.ToList())
            {
                // A coroutine stops here only when its object is destroyed; Unity also stops it
                // when the object is deactivated.
                if (c.owner.gameObject.dead) cos.Remove(c);
                else if (c.frame < frame && Time.time >= c.until - 1e-6 && !Step(c)) cos.Remove(c);
            }
            Each("LateUpdate");
            Input.mouse = Input.escape = false;
            if (next != null) Load(next);
        }

        // Ends the scene: everything but what DontDestroyOnLoad kept goes, and the new scene is built.
        public static void Load(string name)
        {
            scene = name;
            next = null;
            foreach (var g in live.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
            Console.WriteLine("scene " + scene);
            scenes[scene]();
        }

        public static void Show()
        {
            Console.WriteLine("scene " + scene);
            foreach (var g in live.Where(g => g.activeInHierarchy)) Console.WriteLine(Line(g));
        }

        static string Line(GameObject g)
        {
            var t = g.transform;
            var s = $"{g.name} {g.tag} ({F(t.position.x)}, {F(t.position.y)}) {F((t.angle % 360 + 360) % 360)}°";
            foreach (var k in g.comps)
            {
                if (k is Text x && x.text != null) s += " \"" + x.text.Replace("\n", "\\n") + "\"";
                if (k is Animator a && a.ints.TryGetValue("STATE", out var n)) s += " STATE " + n;
                if (k is Rigidbody2D r) s += $" v ({F(r.velocity.x)}, {F(r.velocity.y)})";
                if (k is AudioSource u) s += (u.clip == null ? "" : " clip " + u.clip.name) + " vol " + F(u.volume) + (u.playing ? " playing" : "");
                if (k is SpriteRenderer p) s += $" color ({F(p.color.r)}, {F(p.color.g)}, {F(p.color.b)}, {F(p.color.a)})";
                if (k is Camera c) s += " size " + F(c.orthographicSize);
            }
            return t.localScale.x == 1 ? s : s + " scale " + F(t.localScale.x);
        }

        static string F(double f)
        {
            return (Math.Round(f, 3) + 0.0).ToString(CultureInfo.InvariantCulture);
        }
    }
}
