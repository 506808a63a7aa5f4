// A plain stand-in for Unity's UI image: it only holds the material it would be drawn with.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Material material { get; set; }
    }
}
