/*
 *  Stand-in for the Unity engine and its ad service: only the members that the scripts and the
 *  example call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // An object used as a condition is true when it is there.
        public static implicit operator bool(Object o) => o is not null;

        // Copies a GameObject with its children and their components.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, this stub copies only GameObjects and keeps the original name, where
            // Unity adds "(Clone)". It also ignores the rotation argument, which Unity applies to
            // the copy.
            GameObject copia = Copia((GameObject)original, null);
            copia.transform.position = position;
            return copia;
        }

        static GameObject Copia(GameObject original, Transform pai)
        {
            var copia = new GameObject(original.name) { tag = original.tag, ativo = original.ativo };
            copia.transform.parent = pai;
            foreach (Component c in original.componentes.Skip(1))
                copia.componentes.Add(c.Copia(copia));
            foreach (Transform filho in original.transform.filhos)
                Copia(filho.gameObject, copia.transform);
            return copia;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<Transform> cena = new();
        internal readonly List<Component> componentes = new();
        public string tag;
        internal bool ativo = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            cena.Add(transform);
        }

        public Transform transform => (Transform)componentes[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => ativo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => ativo = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        // The object's own first, then its children in order, skipping inactive ones.
        public T[] GetComponentsInChildren<T>() =>
            Arvore(transform).Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<T>()).ToArray();

        static IEnumerable<GameObject> Arvore(Transform t) => t.filhos.SelectMany(Arvore).Prepend(t.gameObject);

        // Find and FindGameObject(s)WithTag see only objects active in the hierarchy.
        internal static IEnumerable<GameObject> Ativos() => cena.SelectMany(Arvore).Where(g => g.activeInHierarchy);
        public static GameObject Find(string name) => Ativos().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Any tag string works here, unlike Unity, which throws when the tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Ativos().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal Component Copia(GameObject dono)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = dono;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        bool iniciado;

        // The engine's frame: each (private) Start runs once, in the first frame in which its
        // object is active in the hierarchy.
        public static void RunFrame()
        {
            foreach (MonoBehaviour m in GameObject.Ativos().SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList()
                         .Where(m => !m.iniciado && m.gameObject.activeInHierarchy))
            {
                m.iniciado = true;
                // Only a non-public Start is called, and no Awake or Update, unlike Unity, which
                // calls Start whatever its access and runs the other messages too.
                m.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(m, null);
            }
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform pai;
        internal readonly List<Transform> filhos = new();
        public Vector3 position, localPosition, localScale;
        public Quaternion rotation;

        public Transform parent
        {
            get => pai;
            set
            {
                (pai?.filhos ?? GameObject.cena).Remove(this);
                pai = value;
                (pai?.filhos ?? GameObject.cena).Add(this);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored, so the texture has no pixels.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        internal Dictionary<string, Texture> texturas = new();
        public Material(string name) { this.name = name; }
        public void SetTexture(string name, Texture value) => texturas[name] = value;
        public Texture GetTexture(string name) => texturas.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = { };
        bool instanciados;

        // Hands out instanced copies of the shared materials, made on first use.
        public Material[] materials
        {
            get
            {
                if (!instanciados)
                    sharedMaterials = sharedMaterials.Select(m => new Material(m.name + " (Instance)") { texturas = new(m.texturas) }).ToArray();
                instanciados = true;
                return sharedMaterials;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    // Values are held for the run; nothing is written to disk.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> valores = new();
        public static void SetString(string key, string value) => valores[key] = value;
        public static void SetFloat(string key, float value) => valores[key] = value;
        public static void SetInt(string key, int value) => valores[key] = value;
        public static string GetString(string key) => valores.GetValueOrDefault(key) as string ?? "";
        public static float GetFloat(string key) => valores.GetValueOrDefault(key) is float f ? f : 0;
        public static int GetInt(string key) => valores.GetValueOrDefault(key) is int i ? i : 0;
        public static void Save() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class RawImage : Component { public Texture texture; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        static Scene ativa;

        public static Scene GetActiveScene() => ativa;

        // The scene's objects go; the next scene is not part of this project.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Objects go and the index changes at once, unlike Unity, which completes the load in
            // a later frame.
            GameObject.cena.Clear();
            ativa.buildIndex = sceneBuildIndex;
            Debug.Log("Scene " + sceneBuildIndex + " loaded");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        // No video plays: the callback gets this result, which the example sets.
        public static ShowResult NextResult = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(NextResult);
    }
}
