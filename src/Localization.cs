using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

// Words by key and language, read from a Resources xml: <word key="..." EN="..." RU="..."/>.
public class Localization {
	public enum Language { EN, RU }

	public static Localization instance = new Localization();
	public Language lang = Language.EN;
	private static Dictionary<string, XElement> words = new Dictionary<string, XElement>();

	public static void setDictionary(string path) {
		TextAsset xmlAsset = Resources.Load(path) as TextAsset;
		words.Clear();
		foreach (XElement word in XDocument.Parse(xmlAsset.text).Root.Elements("word")) {
			words[(string)word.Attribute("key")] = word;
		}
	}

	// The key itself when the dictionary has no word for it in lang.
	public string getWord(string key) {
		XElement word;
		if (words.TryGetValue(key, out word) && word.Attribute(lang.ToString()) != null) {
			return (string)word.Attribute(lang.ToString());
		}
		return key;
	}
}
