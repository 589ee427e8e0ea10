// Stand-in for Unity's UI: the members of Text, Button and Image that src/ uses.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}
