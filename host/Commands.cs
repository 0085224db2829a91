// The host's typed commands: run frames or seconds, tap / touch / type into / slide / select a widget, swipe, show the
// screen, name the scene, press a key, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;

public class Commands
{
	readonly TextWriter output;
	int shownLoads;

	public Commands(TextWriter output)
	{
		this.output = output;
		Engine.Output = output.WriteLine;
	}

	/// <summary>Runs one command line; false when the run should end.</summary>
	public bool Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		try
		{
			switch (w[0])
			{
				case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "seconds": Frames((int)Math.Ceiling(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.frameStep)); break;
				case "live": Live(float.Parse(w[1], CultureInfo.InvariantCulture), w.Length > 2 ? w[2] : null, string.Join(" ", w.Skip(3))); break;
				case "tap": Tap(Widget(w[1])); break;
				case "touch":
					Input.Touch(At(Widget(w[1]), w.Length > 4 ? float.Parse(w[3], CultureInfo.InvariantCulture) : 0,
						w.Length > 4 ? float.Parse(w[4], CultureInfo.InvariantCulture) : 0), w.Length > 2 ? int.Parse(w[2]) : 1);
					Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
					break;
				case "type": ((iGUITextfield)Widget(w[1])).value = string.Join(" ", w.Skip(2)); break;
				case "slide":
					var slider = (iGUIIntHorizontalSlider)Widget(w[1]);
					slider.value = Math.Clamp(int.Parse(w[2]), slider.allowedMin, slider.allowedMax);
					Raise(slider, "_DragEnd");
					break;
				case "select":
					var list = (iGUIDropDownList)Widget(w[1]);
					list.selectedIndex = int.Parse(w[2]);
					Raise(list, "_ValueChange");
					break;
				case "swipe": Swipe(w[1]); break;
				case "ad": Ad(w[1], w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frames(1); break;
				case "screen": Screen(); break;
				case "show": foreach (var name in w.Skip(1)) Show(Widget(name)); break;
				case "scene": output.WriteLine($"scene {Engine.LoadedLevel} {Engine.LoadedLevelName}"); break;
				case "quit": return false;
				default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is InvalidCastException || ex is ArgumentException)
		{
			output.WriteLine("bad command: " + line.Trim() + " (" + ex.Message + ")");
		}
		return !Engine.QuitRequested;
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++)
		{
			Engine.Step();
			Report();
		}
	}

	/// <summary>Runs frames at the speed of the clock for up to S seconds, for play with another copy of the game; with a
	/// widget, until its text holds the given text.</summary>
	void Live(float seconds, string widget, string text)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		for (int i = 0; i * Time.frameStep < seconds && !Engine.QuitRequested; i++)
		{
			if (widget != null && Widget(widget).label.text.Contains(text)) return;
			Frames(1);
			int wait = (int)((i + 1) * Time.frameStep * 1000 - clock.ElapsedMilliseconds);
			if (wait > 0) System.Threading.Thread.Sleep(wait);
		}
		if (widget != null) output.WriteLine($"{widget} did not show \"{text}\" in {seconds} s");
	}

	/// <summary>Says when the scene has changed.</summary>
	public void Report()
	{
		if (Engine.Loads == shownLoads) return;
		shownLoads = Engine.Loads;
		output.WriteLine($"[scene {Engine.LoadedLevel} {Engine.LoadedLevelName}] (frame {Time.frameCount})");
	}

	static iGUIElement Widget(string name) =>
		iGUIBinder.Find(name) ?? throw new ArgumentException("no widget named " + name);

	/// <summary>A point of a widget in Unity's screen coordinates (y up): x and y from -1 to 1 (right, up) around its middle.</summary>
	static Vector2 At(iGUIElement e, float x, float y) =>
		new Vector2(e.rect.x + e.rect.width * (1 + x) / 2, UnityEngine.Screen.height - (e.rect.y + e.rect.height * (1 - y) / 2));

	/// <summary>The user and the ad on the screen: a click leaves the app for some seconds (an interstitial is
	/// closed on the way back); close shuts an interstitial.</summary>
	void Ad(string action, float seconds)
	{
		var ad = GoogleMobileAds.Api.Ad.Showing;
		if (ad == null) { output.WriteLine("no ad on the screen"); return; }
		if (action == "click")
		{
			ad.Click();
			Engine.Background(seconds);
			if (ad is GoogleMobileAds.Api.InterstitialAd) ad.Close();
		}
		else if (action == "close" && ad is GoogleMobileAds.Api.InterstitialAd) ad.Close();
		else output.WriteLine("ad click SECONDS | ad close");
	}

	/// <summary>What the swipe-gesture script does on a finished swipe: sends OnSwipe to the scene's scripts.</summary>
	void Swipe(string direction)
	{
		int i = Array.IndexOf(new[] { "right", "up", "left", "down" }, direction);
		if (i < 0) { output.WriteLine("swipe right|up|left|down"); return; }
		var info = new SwipeInfo { angle = i * 90f };
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			if (mb.isActiveAndEnabled) Engine.Call(mb, "OnSwipe", info);
		Frames(1);
	}

	void Tap(iGUIElement e)
	{
		if (!iGUIBinder.Tap(e)) output.WriteLine(e.variableName + " takes no input now");
	}

	void Raise(iGUIElement e, string suffix)
	{
		if (!iGUIBinder.Raise(e, suffix)) output.WriteLine(e.variableName + " takes no input now");
	}

	/// <summary>One widget's state.</summary>
	void Show(iGUIElement e)
	{
		string value = e is iGUIIntHorizontalSlider s ? $" value {s.value}" : e is iGUIProgressBar p ? $" value {p.value}"
			: e is iGUIDropDownList d ? $" selected {d.selectedIndex}" : e is iGUITextfield t ? $" value [{t.value}]" : "";
		output.WriteLine($"{e.variableName}: \"{e.label.text.Replace("\n", " / ")}\" {(iGUIBinder.Shown(e) ? "shown" : "hidden")}"
			+ (e.passive ? " passive" : "") + (e.opacity < 1 ? $" opacity {e.opacity:0.##}" : "") + value);
	}

	/// <summary>The enabled roots and containers, and the enabled widgets that show a text or are fading, of the
	/// scripts whose root window is shown.</summary>
	void Screen()
	{
		output.WriteLine($"-- scene {Engine.LoadedLevel} {Engine.LoadedLevelName}, frame {Time.frameCount}");
		foreach (var e in iGUIBinder.Elements.Where(iGUIBinder.Shown))
		{
			string text = e.label.text.Replace("\n", " / ");
			string state = (e.passive ? " (passive)" : "") + (e.opacity < 1 ? $" (opacity {e.opacity:0.##})" : "");
			if (e is iGUIRoot || e is iGUIContainer) output.WriteLine($"[{e.variableName}]{state}");
			else if (text.Length > 0) output.WriteLine($"  {e.variableName}: {text}{state}");
			else if (e is iGUITextfield t) output.WriteLine($"  {e.variableName}: [{t.value}]{state}");
			else if (state.Length > 0) output.WriteLine($"  {e.variableName}{state}");
		}
	}
}
