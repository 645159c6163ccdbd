using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

// One entry a set, read from a Resources xml: <levels><level/>...</levels>.
public class LevelsInfo {
	public List<LevelInfo> levels = new List<LevelInfo>();

	public LevelsInfo(string path) {
		TextAsset xmlAsset = Resources.Load(path) as TextAsset;
		foreach (XElement level in XDocument.Parse(xmlAsset.text).Root.Elements("level")) {
			levels.Add(new LevelInfo());
		}
	}
}

public class LevelInfo {
}
