// Stand-in for Unity's UI Image: only the sprite and the colour that the game sets.
using UnityEngine;

namespace UnityEngine.UI {

    public class Image : MonoBehaviour {

        public Sprite sprite { get; set; }

        public Color32 color { get; set; }
    }
}
