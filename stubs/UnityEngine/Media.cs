// Stand-in for the Unity engine (UnityEngine): animation, sound, text, GUI and materials, only the members that the
// game and the example call. Not Unity's code and no renderer or mixer: sounds are printed, texts and colours are kept.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		/// <summary>
		/// Does nothing here; Unity plays the named animation.
		/// </summary>
		public void Play (string animation) { }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play () { PlayOneShot(clip); }
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("Sound: " + clip.name + ", volume " + volume); }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class GUIStyle {
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public static class GUI {
		// True in the frame that the mouse button goes down inside the rect; GUI y runs down from the top.
		public static bool Button (Rect position, Texture image, GUIStyle style) {
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			// Unity's GUI.Button reports a click on release instead.
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor (string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component {
		public Material material;

		// Each renderer has a material of its own, as Unity's renderer.material gives.
		internal override Component Copy () {
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { name = material.name, color = material.color };
			return copy;
		}
	}
}
