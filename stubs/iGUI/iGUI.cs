// Stand-in for the iGUI GUI asset (namespace iGUI). Elements keep the state the game sets and reads back; nothing
// is drawn. iGUIBinder plays the part of iGUI's scene binding: every public iGUI field of a script, instance and
// static alike, gets an element named after the field, with its own rect on the screen; a tap on an element calls
// the script's <variableName>_ClickDown, _Click and _ClickUp handlers, as iGUI does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : UnityEngine.Object
	{
		public bool enabled = true;
		public bool passive;
		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public Color labelColor = Color.white;
		public float opacity = 1, scale = 1, rotation, dynamicFontSize;
		public Rect rect;
		public string variableName = "";
		public int layer;
		/// <summary>The script whose field holds this element; its handlers answer the element's events.</summary>
		public MonoBehaviour owner;

		public override string name { get => variableName; set => variableName = value; }
		public void setEnabled(bool value) => enabled = value;
		public void setOpacity(float value) => opacity = value;
		public void setScale(float value) => scale = value;
		public void setRotation(float value) => rotation = value;
		public void setDynamicFontSize(float value) => dynamicFontSize = value;
		public void setPosition(Vector2 position) => rect.position = position;
		public void setWidth(float value) => rect.width = value;
		public void setHeight(float value) => rect.height = value;
		public Rect getAbsoluteRect() => rect;
		public void moveTo(Rect from, Rect to, float delay, float time) => rect = to;
	}

	public class iGUIRoot : iGUIElement
	{
		public bool dynamicFontResizing;
	}
	public class iGUIContainer : iGUIElement { }
	public class iGUIWindow : iGUIElement { }
	public class iGUIButton : iGUIElement { }
	public class iGUILabel : iGUIElement { }

	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public ScaleMode scaleMode;
		readonly Dictionary<string, iGUITextureAnimation> animations = new Dictionary<string, iGUITextureAnimation>();
		public iGUITextureAnimation getTextureAnimation(string name) =>
			animations.TryGetValue(name, out var a) ? a : animations[name] = new iGUITextureAnimation { name = name };
	}

	public class iGUITextureAnimation : UnityEngine.Object
	{
		public bool isPlaying;
		public void playFromStart() => isPlaying = true;
		public void play() => isPlaying = true;
		public void stop() => isPlaying = false;
	}

	public class iGUIIntHorizontalSlider : iGUIElement
	{
		public int value, min, max = 1, allowedMin, allowedMax = 1;
		public void setValueSilent(int v) => value = v;
	}

	public class iGUIProgressBar : iGUIElement
	{
		public float value, max = 100;
		public Color color = Color.white;
	}

	public class iGUITextfield : iGUIElement
	{
		public string value = "";
		public bool focused;
		public void focus() => focused = true;
	}

	public class iGUIDropDownList : iGUIElement
	{
		public int selectedIndex;
		public GUIContent[] options = new GUIContent[0];
	}

	public class iGUIScrollView : iGUIElement
	{
		public iGUIElement[] allItems = new iGUIElement[0];
		public float verticalScrollPosition;
		public void setVerticalScrollPosition(float y) => verticalScrollPosition = y;
	}

	public class iGUISwitch : iGUIElement
	{
		public bool value;
	}

	public static class iGUIBinder
	{
		const int Columns = 32, CellW = 30, CellH = 20;

		/// <summary>The elements bound in the current scene, in binding order.</summary>
		public static readonly List<iGUIElement> Elements = new List<iGUIElement>();

		/// <summary>Gives each public iGUI field of the script (instance and static) its element.</summary>
		public static void Bind(MonoBehaviour script)
		{
			Elements.RemoveAll(e => !e.owner);
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
			foreach (var f in script.GetType().GetFields(flags).Where(f => typeof(iGUIElement).IsAssignableFrom(f.FieldType)))
			{
				var e = (iGUIElement)Activator.CreateInstance(f.FieldType);
				e.variableName = f.Name;
				e.owner = script;
				int k = Elements.Count;
				e.rect = new Rect(k % Columns * CellW, k / Columns * CellH, CellW - 2, CellH - 2);
				Elements.Add(e);
				f.SetValue(f.IsStatic ? null : script, e);
			}
		}

		/// <summary>The element of that name, one on a shown root first.</summary>
		public static iGUIElement Find(string variableName) =>
			Elements.Where(e => e.variableName == variableName && e.owner).OrderBy(e => RootShown(e)).LastOrDefault();

		/// <summary>Whether the script's root window is enabled (true for a script without one).</summary>
		public static bool RootShown(iGUIElement e) =>
			Elements.Where(r => r is iGUIRoot && r.owner == e.owner).All(r => r.enabled);

		/// <summary>Enabled, and on an enabled root.</summary>
		public static bool Shown(iGUIElement e) => e.enabled && e.owner && RootShown(e);

		/// <summary>A tap: the handlers that exist, when the element is enabled and not passive.</summary>
		public static bool Tap(iGUIElement e) => Raise(e, "_ClickDown", "_Click", "_ClickUp");

		/// <summary>Calls the owner's handlers named variableName + suffix; false when the element takes no input.</summary>
		public static bool Raise(iGUIElement e, params string[] suffixes)
		{
			if (!Shown(e) || e.passive) return false;
			foreach (var s in suffixes) Engine.Call(e.owner, e.variableName + s, e);
			return true;
		}
	}
}
