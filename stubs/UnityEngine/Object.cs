// Stand-in for the Unity engine: Object, the base of every engine thing, with Instantiate and Destroy.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A copy named "name(Clone)" at position; a registered prefab is built afresh instead.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = source.build != null ? source.build() : Engine.Clone(source);
            copy.name = source.name + "(Clone)";
            Engine.Move(copy, position - copy.transform.position);
            return copy;
        }

        /// <summary>
        /// The object and its children go at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add((GameObject)obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }
}
