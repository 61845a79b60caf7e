// The host's part of the engine stand-in, the part Unity's player loop plays: the scene's objects,
// the lifecycle calls, the frame, coroutines, deferred destroys, scene loads and the wiring of the
// inspector references. The start and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int startFrame;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<GameObject> keptOnLoad = new HashSet<GameObject>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Assembly engineAssembly = typeof(EngineHost).Assembly;
        private static List<Component> building;
        private static string sceneToLoad;
        private static bool buildingPrefab;

        /// <summary>Set by Application.Quit(): the host's loop ends.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>The objects of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        #region Scenes

        /// <summary>Tells the host how to build a scene that SceneManager.LoadScene may ask for.</summary>
        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Builds a scene as Unity loads one: every object first, then each unset inspector reference
        /// is wired, then Awake and OnEnable run. Objects kept on load stay; the others go.
        /// </summary>
        public static void LoadScene(Action build)
        {
            DestroyAll(objects.Where(o => o.transform.parent == null && !keptOnLoad.Contains(o)).ToList());
            building = new List<Component>();
            try
            {
                build();
                foreach (GameObject go in objects.ToList())
                {
                    foreach (Component component in go.components.ToList())
                    {
                        Wire(component, true);
                    }
                }
            }
            finally
            {
                List<Component> created = building;
                building = null;
                foreach (MonoBehaviour mb in created.OfType<MonoBehaviour>())
                {
                    Wake(mb);
                }
            }
        }

        internal static void RequestScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            sceneToLoad = sceneName;
        }

        /// <summary>
        /// Makes a prefab: an object outside the scene, with these components and their references
        /// wired to new children. Only Instantiate brings it to life.
        /// </summary>
        public static GameObject Prefab(string prefabName, params Type[] componentTypes)
        {
            buildingPrefab = true;
            GameObject prefab;
            try
            {
                prefab = new GameObject(prefabName);
            }
            finally
            {
                buildingPrefab = false;
            }
            foreach (Type type in componentTypes)
            {
                prefab.Attach((Component)Activator.CreateInstance(type, true));
            }
            foreach (Component component in prefab.components.ToList())
            {
                Prepare(component);
                Wire(component, false);
            }
            return prefab;
        }

        /// <summary>
        /// Finds an object by name, or by a path of names such as "Shop/scrollRect". A name may end
        /// in #n for the n-th object of that name ("PremiumRow(Clone)#2"); the plain name is the first.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            // Every object is searched for the first name, inactive ones and children included;
            // Unity's GameObject.Find returns only active objects.
            foreach (GameObject candidate in Named(objects, names[0]))
            {
                GameObject current = candidate;
                for (int i = 1; i < names.Length && current != null; i++)
                {
                    current = Named(current.transform.children.Select(c => c.gameObject), names[i]).FirstOrDefault();
                }
                if (current != null)
                {
                    return current;
                }
            }
            return null;
        }

        private static IEnumerable<GameObject> Named(IEnumerable<GameObject> among, string name)
        {
            int mark = name.LastIndexOf('#');
            if (mark < 0 || !int.TryParse(name.Substring(mark + 1), out int n))
            {
                return among.Where(o => o.name == name);
            }
            return among.Where(o => o.name == name.Substring(0, mark)).Skip(n - 1).Take(1);
        }

        #endregion

        #region Frame

        /// <summary>
        /// One frame: time advances by the fixed step, then Start for the behaviours that have not
        /// started, Update, coroutine steps, the destroys asked for and a scene load.
        /// </summary>
        public static void RunFrame()
        {
            Time.Advance();
            List<MonoBehaviour> behaviours = Behaviours().ToList();
            foreach (MonoBehaviour mb in behaviours.Where(b => !b.started))
            {
                if (mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            // This loop calls Update alone; Unity also calls FixedUpdate and LateUpdate on
            // behaviours each frame, which this frame does not call.
            foreach (MonoBehaviour mb in behaviours.Where(b => b.started))
            {
                if (mb.isActiveAndEnabled && !mb.destroyed)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.startFrame == Time.frameCount)
                {
                    continue;
                }
                // A routine ends as soon as its behaviour is disabled, since isActiveAndEnabled
                // includes enabled; in Unity, disabling the behaviour leaves its coroutines
                // running, and only deactivating or destroying its object stops them.
                if (routine.owner.destroyed || !routine.owner.isActiveAndEnabled || !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            pressedKeys.Clear();
            foreach (Object obj in toDestroy.ToList())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string sceneName = sceneToLoad;
                sceneToLoad = null;
                LoadScene(scenes[sceneName]);
            }
        }

        /// <summary>Holds the key down for the next frame: Input.GetKeyDown(key) is true in it.</summary>
        public static void PressKey(KeyCode key)
        {
            pressedKeys.Add(key);
        }

        internal static bool IsPressed(KeyCode key)
        {
            return pressedKeys.Contains(key);
        }

        internal static void Quit()
        {
            if (QuitRequested)
            {
                return;
            }
            QuitRequested = true;
            foreach (MonoBehaviour mb in Behaviours().ToList())
            {
                Call(mb, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Ends the running game at once, as a closed process would, so that the next load starts a
        /// new run: every object goes, the frame count and time restart, PlayerPrefs are read again.
        /// </summary>
        public static void Reset()
        {
            keptOnLoad.Clear();
            DestroyAll(objects.Where(o => o.transform.parent == null).ToList());
            routines.Clear();
            toDestroy.Clear();
            pressedKeys.Clear();
            sceneToLoad = null;
            QuitRequested = false;
            Time.Restart();
            PlayerPrefs.Reload();
        }

        #endregion

        #region Objects

        internal static void Register(GameObject go)
        {
            if (buildingPrefab)
            {
                go.isPrefab = true;
            }
            else
            {
                objects.Add(go);
            }
        }

        internal static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        internal static void Created(Component component)
        {
            Prepare(component);
            if (component.gameObject.isPrefab)
            {
                return;
            }
            if (building != null)
            {
                building.Add(component);
            }
            else if (component is MonoBehaviour mb)
            {
                Wake(mb);
            }
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed)
            {
                return;
            }
            // Awake runs here even when the object is inactive, and activating the object later
            // calls no Awake; Unity holds Awake back until the object is first active.
            Call(mb, "Awake");
            if (mb.isActiveAndEnabled)
            {
                Call(mb, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                if (!active)
                {
                    routines.RemoveAll(r => r.owner == mb);
                }
                Call(mb, active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    ActivationChanged(child.gameObject, active);
                }
            }
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                // Any object, a child too, is accepted without a message, yet a load spares only
                // kept roots, so a kept child still goes with its root; Unity warns that
                // DontDestroyOnLoad works only for root objects.
                keptOnLoad.Add(go);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is object && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyAll(new List<GameObject> { go });
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb && mb.isActiveAndEnabled)
                {
                    Call(mb, "OnDisable");
                }
                if (component is MonoBehaviour destroyed)
                {
                    Call(destroyed, "OnDestroy");
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                routines.RemoveAll(r => r.owner == component);
            }
        }

        /// <summary>As a scene unloads: every behaviour is disabled first, then each is destroyed.</summary>
        private static void DestroyAll(List<GameObject> roots)
        {
            foreach (GameObject go in roots.Where(r => r.activeInHierarchy))
            {
                ActivationChanged(go, false);
            }
            foreach (GameObject go in roots)
            {
                DestroyTree(go);
                go.transform.SetParent(null);
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
            {
                // OnDestroy is called on each behaviour, even on objects that were never active;
                // Unity calls it only on objects that have been active.
                Call(mb, "OnDestroy");
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            keptOnLoad.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        #endregion

        #region Instantiate

        /// <summary>
        /// Copies the object's hierarchy with its components' serialized fields; references into the
        /// copied hierarchy point at the copy. The copies then wake.
        /// </summary>
        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<object, object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, from.GetType(), map);
                }
            }
            copy.transform.SetParent(parent);
            copy.name = source.name + "(Clone)";
            foreach (MonoBehaviour mb in copy.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Wake(mb);
            }
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            if (!source.activeSelf)
            {
                copy.SetActive(false);
            }
            map[source] = copy;
            Transform from = source.transform;
            Transform to = copy.transform;
            to.position = from.position;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            map[from] = to;
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in from.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(to);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in SerializedFields(type))
            {
                field.SetValue(to, CopyValue(field.GetValue(from), map));
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            if (value is IList list)
            {
                IList copy = value is Array array
                    ? Array.CreateInstance(array.GetType().GetElementType(), array.Length)
                    : (IList)Activator.CreateInstance(value.GetType());
                for (int i = 0; i < list.Count; i++)
                {
                    if (copy is Array)
                    {
                        copy[i] = CopyValue(list[i], map);
                    }
                    else
                    {
                        copy.Add(CopyValue(list[i], map));
                    }
                }
                return copy;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute)))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            return value;
        }

        #endregion

        #region Serialized fields and wiring

        /// <summary>The fields Unity serializes: public or [SerializeField], not static.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Any public or [SerializeField] field counts whatever its type; Unity also
                    // skips fields of types it cannot serialize, such as dictionaries or classes
                    // without [Serializable].
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly)
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>Sets a serialized field as the inspector does, private ones too.</summary>
        public static void SetSerialized(object target, string fieldName, object value)
        {
            SerializedFields(target.GetType()).First(f => f.Name == fieldName).SetValue(target, value);
        }

        /// <summary>
        /// As Unity's serializer leaves them: serialized strings, lists, arrays and serializable
        /// classes are never null.
        /// </summary>
        internal static void Prepare(object target)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                Type type = field.FieldType;
                if (field.GetValue(target) != null || typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type))
                {
                    continue;
                }
                if (type == typeof(string))
                {
                    field.SetValue(target, "");
                }
                else if (type.IsArray)
                {
                    field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsClass && !type.IsAbstract && (type.IsDefined(typeof(SerializableAttribute)) || typeof(IList).IsAssignableFrom(type)) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    object value = Activator.CreateInstance(type);
                    field.SetValue(target, value);
                    if (!(value is IList))
                    {
                        Prepare(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each unset reference of the component what a scene would hold: a GameObject field a
        /// new child; a field of one of the game's components the component of a root object of the
        /// scene when there is one (in scenes only), else, as for the engine's components, a new
        /// child with that component; a material field a new material.
        /// </summary>
        private static void Wire(Component component, bool inScene)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                Type type = field.FieldType;
                if (field.DeclaringType.Assembly == engineAssembly || (field.GetValue(component) is Object set && set != null))
                {
                    continue;
                }
                if (type == typeof(GameObject))
                {
                    field.SetValue(component, NewChild(component, field.Name));
                }
                else if (type == typeof(Material))
                {
                    field.SetValue(component, new Material { name = field.Name });
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    Component found = inScene && type.Assembly != engineAssembly
                        ? objects.Where(o => o.transform.parent == null).Select(o => o.components.FirstOrDefault(type.IsInstanceOfType)).FirstOrDefault(c => c != null)
                        : null;
                    if (found == null && !type.IsAbstract)
                    {
                        GameObject child = NewChild(component, field.Name);
                        found = typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
                        Wire(found, inScene);
                    }
                    field.SetValue(component, found);
                }
            }
        }

        private static GameObject NewChild(Component owner, string childName)
        {
            GameObject child = new GameObject(childName);
            child.transform.SetParent(owner.transform);
            return child;
        }

        #endregion

        #region Lifecycle and coroutines

        /// <summary>
        /// Calls a lifecycle method by name, private ones too, as Unity does. An exception is logged
        /// as an error and the game goes on.
        /// </summary>
        internal static void Call(MonoBehaviour mb, string methodName, params object[] args)
        {
            MethodInfo method = FindMethod(mb.GetType(), methodName);
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                // A method returning IEnumerator, such as a coroutine Start, only has its
                // enumerator made and dropped here, so its body does not run; Unity runs such a
                // Start as a coroutine.
                method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && !m.IsAbstract);
                }
                methods[(type, methodName)] = method;
            }
            return method;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            Routine routine = new Routine { owner = owner, startFrame = Time.frameCount };
            routine.stack.Push(enumerator);
            if (Step(routine))
            {
                routines.Add(routine);
            }
            return new Coroutine();
        }

        /// <summary>Runs the routine to its next yield; a yielded IEnumerator runs to its end first.</summary>
        private static bool Step(Routine routine)
        {
            while (routine.stack.Count > 0)
            {
                IEnumerator top = routine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    return false;
                }
                if (!more)
                {
                    routine.stack.Pop();
                }
                else if (top.Current is IEnumerator nested)
                {
                    routine.stack.Push(nested);
                }
                else
                {
                    // Every yielded value but an IEnumerator, null included, resumes the routine
                    // on the next frame; Unity times values such as WaitForSeconds or
                    // WaitForFixedUpdate in their own way.
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
