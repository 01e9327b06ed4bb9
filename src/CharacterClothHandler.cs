/*
 * Swaps the player material's main texture when keys 0 to 3 are pressed, looking up the texture by
 * its enum name in the Textures list.
 */
using UnityEngine;

public class CharacterClothHandler : MonoBehaviour
{
	public TextureEntity[] Textures;
	[Header("Players Main Material")]
	public Material PlayerMaterial;
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			ChangeTexture(TextureName.NormalTexture);
		}
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			ChangeTexture(TextureName.WorkerTexture);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			ChangeTexture(TextureName.CopTexture);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			ChangeTexture(TextureName.ChaffeurUniform);
		}
	}

	public void ChangeTexture(TextureName name)
	{
		foreach (var item in Textures)
		{
			// Each match is applied in turn, so with duplicate names the last one wins, and a name
			// with no match leaves the texture unchanged.
			if (item.textureName == name)
			{
				PlayerMaterial.SetTexture("_MainTex", item.Texture);
			}
		}
	}
}
