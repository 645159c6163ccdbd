/*
 * Loads a texture from Resources by path, giving null when nothing is found there or the asset is
 * not a texture.
 */
using UnityEngine;

public class MAssets {
	public static Texture getTexture(string path) {
		return Resources.Load(path) as Texture;
	}
}
