/*
 * Serializable pairing of a TextureName key with a Texture2D asset.
 */
using UnityEngine;

[System.Serializable]
public class TextureEntity{
public TextureName textureName;
public Texture2D Texture;
}
