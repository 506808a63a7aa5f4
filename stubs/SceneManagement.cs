// A plain stand-in for Unity's scene manager: the start program lists the scene builders, as the build settings
// list scenes, and loading one destroys the current scene, builds the new one and wakes its scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects() => PlayerLoop.objects.Where(o => o.transform.parent == null && !o.kept).ToArray();
    }

    public static class SceneManager
    {
        public static readonly List<Action> scenesInBuild = new List<Action>();
        static readonly Scene active = new Scene();

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var root in active.GetRootGameObjects()) Object.Destroy(root);
            active.buildIndex = sceneBuildIndex;
            PlayerLoop.loading = true;
            try
            {
                scenesInBuild[sceneBuildIndex]();
            }
            finally
            {
                PlayerLoop.loading = false;
            }
            foreach (var o in PlayerLoop.objects.ToList()) if (o.activeInHierarchy) PlayerLoop.Activate(o);
        }
    }
}
