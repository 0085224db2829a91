// Stand-in for the XMLInStream reader (a small fluent XML reader) the game parses its tables and language files
// with. The stream stands on an element, the root at first: List walks its direct children of a name, Content reads
// a child element's text, Attribute an attribute. A missing child or attribute is logged and gives null, so a
// chained call after it fails, as in the original reader.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

public class XMLInStream
{
	readonly XElement element;

	public XMLInStream(string input) : this(XDocument.Parse(input).Root) { }
	XMLInStream(XElement element) { this.element = element; }

	public XMLInStream List(string tag, Action<XMLInStream> callback)
	{
		foreach (var child in element.Elements(tag).ToList()) callback(new XMLInStream(child));
		return this;
	}

	public XMLInStream Content(string tag, out string value) => Read(element.Element(tag)?.Value, "element " + tag, out value);
	public XMLInStream Content(string tag, out int value) => Parse(Content(tag, out string s), s, out value);
	public XMLInStream Content(string tag, out float value) => Parse(Content(tag, out string s), s, out value);
	public XMLInStream Content(string tag, out bool value) => Parse(Content(tag, out string s), s, out value);

	public XMLInStream Attribute(string name, out string value) => Read(element.Attribute(name)?.Value, "attribute " + name, out value);
	public XMLInStream Attribute(string name, out int value) => Parse(Attribute(name, out string s), s, out value);
	public XMLInStream Attribute(string name, out float value) => Parse(Attribute(name, out string s), s, out value);
	public XMLInStream Attribute(string name, out bool value) => Parse(Attribute(name, out string s), s, out value);

	XMLInStream Read(string found, string what, out string value)
	{
		value = found?.Trim();
		if (found != null) return this;
		Debug.LogError("XMLInStream: no " + what + " in <" + element.Name + ">");
		return null;
	}

	static XMLInStream Parse(XMLInStream s, string text, out int value)
	{
		value = s == null ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		return s;
	}

	static XMLInStream Parse(XMLInStream s, string text, out float value)
	{
		value = s == null ? 0 : float.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
		return s;
	}

	static XMLInStream Parse(XMLInStream s, string text, out bool value)
	{
		value = s != null && bool.Parse(text);
		return s;
	}
}
