/*
 * Holds a path prefix for assets inside the Android package and a helper that adds an Animator by
 * type name. AddCompent returns null for a null object or for any other name.
 */
using UnityEngine;

namespace RENLETEC
{
    public class Tools
    {
        public Tools()
        {
        }

        public static readonly string LOCAL_ASSET_BASE_PATH = "jar:file://" + Application.dataPath.Replace("\\", "/") + "!/assets/";

        public static Object AddCompent(string type, GameObject ob)
        {
            if (ob != null)
            {
                if (type.Equals("Animator"))
                {
                    Debug.Log("AddCompent!!!" + type + "  ob:" + ob);
                    return ob.AddComponent<Animator>();
                }
            }
            return null;
        }
    }
}
